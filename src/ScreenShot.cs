/*
 * Captures the whole screen into a Texture2D after rendering, through a temporary GameObject that
 * runs the capture coroutine and destroys itself after handing the texture to the callback.
 */
using System.Collections;
using System;
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
    private static GameObject g;
    public static void TakeScreenShot(Action<Texture2D> callBack)
    {
        // Only one capture runs at a time; a request made while one is pending is dropped and its
        // callback never runs.
        if (!g)
        {
            g = new GameObject("ScreenShot");
            g.AddComponent<ScreenShot>().GetScreen(callBack);
        }
    }

    void GetScreen(Action<Texture2D> callBack)
    {
        StartCoroutine(GetScreenIE(callBack));
    }

    IEnumerator GetScreenIE(Action<Texture2D> callBack)
    {
        // Waiting for the end of the frame lets ReadPixels see the finished image.
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        // The texture isn't destroyed here; the callback receives it.
        texture.Apply();
        callBack.Invoke(texture);
        Destroy(g);
    }
}
