/*
 * Two stores. Typed Set/Get helpers go straight to PlayerPrefs. A static object dictionary is
 * loaded by a single DontDestroyOnLoad instance in Awake, then saved on quit, on focus changes and
 * on DeleteAll as Newtonsoft JSON, encrypted and written to a file under persistentDataPath.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonParse 
{
    public static T FromJson<T>(string json) {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }

    public static string ToJson(object obj) {

        return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
    }
}


public class SavePrefs : MonoBehaviour
{
    static SavePrefs Instance = null;
	/// <summary>
	/// LoadFromDisk replaces this whole dictionary, so values set before the first Awake are lost.
	/// </summary>
	static Dictionary<string, object> dictionary = new Dictionary<string, object>();
	
    void Awake() {
        // The first instance survives scene loads and does the saving; later copies, e.g. from
        // reloading the first scene, destroy their GameObject.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
            LoadFromDisk();
        }
        else Destroy(gameObject);
    }

	static string path {
		get { return Application.persistentDataPath + "/Prefs";}
	}

    /// <summary>
    /// Adds or overwrites in memory only; nothing reaches disk until SaveToDisk runs.
    /// </summary>
    public static void SetValue(string key, object value) {
        if (dictionary.ContainsKey(key))
        {
            dictionary[key] = value;
        }
        else dictionary.Add(key, value);
    }

    public static object GetValue(string key)
    {
        if (dictionary.ContainsKey(key))
        {
            return dictionary[key];
        }
        else
            return null;
    }

    /// <summary>
    /// The stored object must be exactly T. Values read back from disk come from Newtonsoft as
    /// long, double, string or JToken, so T has to match those.
    /// </summary>
    public static T GetValue<T>(string key)
    {
        if (dictionary.ContainsKey(key))
        {
            return (T)dictionary[key];
        }
        else
            return default(T);
    }
    public static T GetValue<T>(string key, T defaultValue)
    {
        if (dictionary.ContainsKey(key))
        {
            return (T)dictionary[key];
        }
        else
            return defaultValue;
    }

    /// <summary>
    /// These typed helpers use PlayerPrefs and never touch the dictionary or the file.
    /// </summary>
    public static void SetInt(string key,int value) {
        PlayerPrefs.SetInt(key, value);
	}
	public static void SetFloat(string key, float value) {
        PlayerPrefs.SetFloat(key, value);
    }
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static int GetInt(string key) { return GetInt(key, 0); }
    public static int GetInt(string key,int valueDefault)
    {
        return PlayerPrefs.GetInt(key, valueDefault);
    }
    public static float GetFloat(string key, float valueDefault)
    {
        return PlayerPrefs.GetFloat(key, valueDefault);
    }
    public static string GetString(string key, string valueDefault)
    {
        return PlayerPrefs.GetString(key, valueDefault);
    }

    /// <summary>
    /// Clears both stores and writes the emptied dictionary at once, so the file is reset too.
    /// </summary>
    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
        dictionary.Clear();
        SaveToDisk();
    }

    static string GetRawData()
    {
        return JsonParse.ToJson(dictionary);
    }

    static void SaveToDisk()
    {
        string data = GetRawData();
        // The encrypted text is written as ASCII bytes. LoadFromDisk reverses the steps: ASCII
        // decode, decrypt, then deserialize.
        data = Encrypt(data);
        byte[] dataBytes = System.Text.Encoding.ASCII.GetBytes(data);
        System.IO.File.WriteAllBytes(path, dataBytes);
    }

    static void LoadFromDisk()
    {
        // Without a file, e.g. on first run, the dictionary starts empty; a file that fails to
        // decrypt or parse throws during Awake.
        if (System.IO.File.Exists(path))
        {
            byte[] jsonByte = System.IO.File.ReadAllBytes(path);
            if (jsonByte != null)
            {
                dictionary = JsonParse.FromJson<Dictionary<string, object>>(Decrypt(System.Text.Encoding.ASCII.GetString(jsonByte)));
                return;
            }
        }
        dictionary = new Dictionary<string, object>();
    }

    private void OnApplicationQuit()
    {
        SaveToDisk();
    }

    /// <summary>
    /// Focus events fire both on gaining and on losing focus, so the file is rewritten each time.
    /// </summary>
    private void OnApplicationFocus()
    {
        SaveToDisk();
    }

    /// <summary>
    /// Encrypt and Decrypt pass the same passphrase constant to StringCipher, so a saved file reads
    /// back only with that same constant.
    /// </summary>
    static string Encrypt(string source) {
        return EncryptStringSample.StringCipher.Encrypt(source, "ENCRYPTION_PASSPHRASE");
    }

    static string Decrypt(string source)
    {
        return EncryptStringSample.StringCipher.Decrypt(source,"ENCRYPTION_PASSPHRASE");
    }
}
