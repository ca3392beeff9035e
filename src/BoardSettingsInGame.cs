/*
 * In-game settings board. Replay and back-to-map each ask for confirmation and then call the
 * gameplay controller. Sound and music toggles work as 0 or 1 volumes shown on mute icons, and
 * Contact opens a prefilled feedback mail.
 */
using UnityEngine;
using language;

public class BoardSettingsInGame : MonoBehaviour 
{
	[SerializeField] private BoardConfirm boardConfirm;

	[SerializeField] private GameObject muteSound;
	[SerializeField] private GameObject muteMusic;

	// *********************************************************************************

	public void Replay()
	{
		boardConfirm.Confirm (LanguageManager.GetText ("replayRequest"), () => 
			{
				// gamePlay_Control() is an extension method on this component. It is passed to
				// Confirm as the accept action.
				this.gamePlay_Control ().Replay ();
			},null);
	}
	public void BackToMap()
	{
		boardConfirm.Confirm (LanguageManager.GetText ("homeRequest"), () => 
			{
				this.gamePlay_Control ().BackToMap ();
			},null);
	}

	// sound 

	private void Start()
	{
		// Runs the setters with the stored state, so the mute icons are right when the board
		// starts.
		EnabledSound = EnabledSound;
		EnabledMusic = EnabledMusic;
	}

	private bool EnabledSound
	{
		get
		{
			// Exactly 1 means on; any other volume counts as off.
			return (AudioManager.VolumeSound == 1f);
		}
		set
		{
			AudioManager.VolumeSound = value ? 1 : 0;
			muteSound.SetActive (!value);
		}
	}
	public void ChangeSound()
	{
		EnabledSound = !EnabledSound;
	}

	private bool EnabledMusic
	{
		get
		{
			return (AudioManager.VolumeMusic == 1f);
		}
		set
		{
			AudioManager.VolumeMusic = value ? 1 : 0;
			muteMusic.SetActive (!value);
		}
	}
	public void ChangeMusic()
	{
		EnabledMusic = !EnabledMusic;
	}

	// contact

	public void Contact()
	{
		// Opens the platform mail client with a fixed subject.
		Application.OpenURL ("mailto:feedback@studio.example?subject=King of defense frontier feed back");
	}

	// *********************************************************************************

	public void TakeAndShareScreenShot()
	{
		
	}
}
