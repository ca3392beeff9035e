/*
 * Forwards map selection to the BoardSelectMap_Setup on the same GameObject and reads the selected
 * map back from it.
 */
using UnityEngine;

public class BoardSelectMap_Control : MonoBehaviour 
{
	private BoardSelectMap_Setup boardSelectMap_Setup;

	// *********************************************************************************

	private void Awake()
	{
		// Cached in Awake so it is ready before any UI call; GetComponent gives null if no Setup
		// sits on this object.
		boardSelectMap_Setup = GetComponent<BoardSelectMap_Setup> ();
	}

	// *********************************************************************************

	public void SelectMap(int map)
	{
		// set Setup

		boardSelectMap_Setup.Setup(map);
	}

	public int GetMap()
	{
		return boardSelectMap_Setup.map;
	}
}
