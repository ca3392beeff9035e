// Stands in for the NativeShare plugin: a share is printed to the start program's console.
using UnityEngine;

public static class NativeShare
{
    public static void Share(string body, string filePath = null, string url = null, string subject = "", string mimeType = "text/html", bool chooser = false, string chooserText = "Select sharing app")
    {
        Engine.Print("share: " + body + " | file=" + filePath + " | url=" + url + " | subject=" + subject + " | type=" + mimeType);
    }
}
