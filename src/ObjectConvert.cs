using UnityEngine;

public class ObjectConvert
{
    /// <summary>
    /// convert object to byte array
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static byte[] ObjectToByteArray(object obj)
    {
        // Only a Texture2D is encoded, as PNG; any other object, or null, returns null.
        if (obj is Texture2D)
        {
            return ((Texture2D)obj).EncodeToPNG();
        }
        return null;
    }
    /// <summary>
    /// returns the default value of T
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="arrBytes"></param>
    /// <returns></returns>
    public static T ByteArrayToObject<T>(byte[] arrBytes)
    {
        return default(T);
    }
}
