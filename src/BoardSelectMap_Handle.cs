/*
 * Handles the map board's buttons: PlayGame loads the GamePlay scene, and Comment opens the
 * tactics room comments for the selected map in normal mode.
 */
using UnityEngine;

public class BoardSelectMap_Handle : MonoBehaviour 
{
	private BoardSelectMap_Control boardSelectMap_Control;

	[SerializeField] private BoardTacticsRoom boardTacticsRoom;

	// *********************************************************************************

	private void Awake()
	{
		boardSelectMap_Control = GetComponent<BoardSelectMap_Control> ();
	}

	// *********************************************************************************

	public void PlayGame()
	{
		// load gameplay

		LoadingManager.LoadScene("GamePlay");
	}
	/// <summary>
	/// Read through the sibling Control on every access, so it follows the latest SelectMap call.
	/// </summary>
	int map
	{
		get
		{
			return boardSelectMap_Control.GetMap ();
		}
	}
	public void Comment()
	{
		boardTacticsRoom.LoadComment (GameMode.normal, map);
	}
}
