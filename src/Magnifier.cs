/*
 * Enlarges and shifts the body while held, and resets it on any left-button release.
 */
using UnityEngine;

public class Magnifier : MonoBehaviour 
{
	[SerializeField] private Transform body;

	public void OnHold()
	{
		body.transform.localScale = Vector3.one * 1.7f;
		body.transform.localPosition = new Vector3 (1f, -1.75f, 0f);
	}

	private void OnUp()
	{
		body.transform.localScale = Vector3.one;
		body.transform.localPosition = Vector3.zero;
	}

	private void Update()
	{
		// Polled every frame, so a release anywhere on screen restores the body.
		if (Input.GetMouseButtonUp (0)) 
		{
			OnUp ();
		}
	}
}
