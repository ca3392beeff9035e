/*
 * Backs the main-menu settings board. The sound and music toggles store a volume of 0 or 1 in
 * AudioManager and show it on mute icons. Other buttons open the language, feedback and profile
 * boards, and ask for confirmation before opening store links. A social login runs behind a
 * processing overlay.
 */
using UnityEngine;
using language;

public class BoardSettings : MonoBehaviour 
{
	[SerializeField] private BoardConfirm boardConfirm;

	[SerializeField] private GameObject muteSound;
	[SerializeField] private GameObject muteMusic;

	[SerializeField] private Board boardProccessing;
	[SerializeField] private BoardProfile boardProfile;
	[SerializeField] private GameObject boardLanguage;
	[SerializeField] private GameObject boardNoticeFeedback;

	// sound 

	private void Start()
	{
		// Self-assignment reads the stored volume and runs the setter, so the mute icons match it
		// when the board starts.
		EnabledSound = EnabledSound;
		EnabledMusic = EnabledMusic;
	}

	private bool EnabledSound
	{
		get
		{
			// Only exactly 1 counts as enabled. A partial volume reads as off, so the next toggle
			// sets it to 1.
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

	public void GoToFacebook()
	{
		// Does nothing when there is no FacebookScript instance or the user is already logged in.
		if (FacebookScript.Instance && !FacebookScript.Instance.IsLoggedIn()) 
		{
			// The login call is passed to the processing board's Open. OnLoginFb closes that board
			// whatever the result.
			boardProccessing.Open (() => 
				{
					FacebookScript.Instance.LogIn(OnLoginFb);
				});
		}
	}

	private void OnLoginFb(bool success)
	{
		// close proccessing

		boardProccessing.Close();

		if (success) 
		{
			Debug.Log ("Success");
		}
	}

	public void GoToBackup()
	{
		boardProfile.ShowBoard ();
		AudioManager.PlaySoundStatic ("BoardTower_SoundBoard");
	}

	public void GoToMoregame()
	{
		boardConfirm.Confirm (GetText("moregameRequest"), () => 
			{
				Application.OpenURL (StaticData.linkMoreGame);
			}, null);
	}

	public void GoToLanguage()
	{
		boardLanguage.SetActive (true);
	}

	public void Rate()
	{
		boardConfirm.Confirm (GetText("rateRequest"), () => 
			{
				Application.OpenURL (StaticData.linkGame);
			}, null);
	}

	public void Contact()
	{
		boardNoticeFeedback.SetActive (true);
	}

	// *********************************************************************************

	private string GetText(string key)
	{
		return language.LanguageManager.GetText (key);
	}
}
