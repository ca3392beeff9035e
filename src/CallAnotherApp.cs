/*
 * Launches an installed Android app by package id through JNI calls to the current activity's
 * PackageManager. It falls back to opening the given URL when the lookup throws or finds no launch
 * intent, then releases the Java references.
 */
using UnityEngine;

public class CallAnotherApp : MonoBehaviour
{
	public static void OpenApp(string packageId, string url)
	{
		bool errCatch = false;
		AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject manager = activity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject launchIntent = null;
		try
		{
			launchIntent = manager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageId);
		}
		catch
		{
			errCatch = true;
		}

		if (errCatch || launchIntent == null) Application.OpenURL(url);
		else activity.Call("startActivity", launchIntent);

		classPlayer.Dispose();
		activity.Dispose();
		manager.Dispose();
		if (launchIntent != null) launchIntent.Dispose();
	}

}
