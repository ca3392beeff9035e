/*
 * Opens the privacy policy page; both methods open the same address.
 */
using UnityEngine;

public class Privacy : MonoBehaviour {

	public void OpenLink1()
	{
		Application.OpenURL("https://privacy.example/privacy-policy/");
	}

	public void OpenLink2()
	{
		Application.OpenURL("https://privacy.example/privacy-policy/");
	}
}
