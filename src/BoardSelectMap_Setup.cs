using UnityEngine;
using TMPro;
using UIButton;
using language;

/// <summary>
/// Shows one map's preview, title, level locks and stars, and writes the chosen map and level into
/// GameSetup.
/// </summary>
public class BoardSelectMap_Setup : MonoBehaviour 
{
	public int map { get; private set; }

	[SerializeField] private SpriteRenderer mapPreview;
	[SerializeField] private GameObject[] lockLevels;
	[SerializeField] private TextMeshPro titleText;
	[SerializeField] private TextMeshPro descriptionText;

	private Animator animatorDescription;

	private MapDatabase mapDatabase;

	// *********************************************************************************

	private void Awake()
	{
		animatorDescription = descriptionText.GetComponent<Animator>();
	}

	/// <summary>
	/// Loads the Resources asset "Map" plus the number, e.g. map 3 loads "Map3". Reassigning level
	/// to itself runs the setter for the new map, refreshing stars, buttons and GameSetup.level.
	/// </summary>
	public void Setup(int map)
	{
		// save map

		this.map = map;

		// load all data about map

		mapDatabase = Resources.Load<MapDatabase>("Map" + map.ToString());

		// setup mapDatabase

		mapPreview.sprite = mapDatabase.mapPreview;
		titleText.text = map.ToString() + ". " + mapDatabase.nameMap;

		// set lock

		for (int i = 0; i < lockLevels.Length; i++) 
		{
			// Level 1 (index 0) is never locked. Level i + 1 shows a lock while level i has no
			// stars, the same rule the level setter uses.
			lockLevels [i].SetActive (i != 0 && StaticData.GetStarOfMap (map, i)==0);
		}

		// *

		level = level;

		// change gameMode GameSetup

		GameSetup.gameMode = GameMode.normal;

		// save map GameSetup

		GameSetup.map = map;
	}

	[SerializeField] private GameObject[] starLevel;
	[SerializeField] private ButtonAvatar[] iconButtonSelectLevel;

	/// <summary>
	/// Get returns the saved level for the map. Set takes effect only when that level is unlocked;
	/// otherwise the saved level and GameSetup stay unchanged and only a message plays.
	/// </summary>
	public int level 
	{
		get
		{
			return StaticData.GetLevelMap (map);
		}
		set
		{
			// first level always active
			// another level active if level previos is actived

			if (value == 1 || StaticData.GetStarOfMap (map, value - 1) != 0) 
			{
				// active the star

				for (int i = 0; i < starLevel.Length; i++) 
				{
					starLevel [i].SetActive (i == (value - 1));
				}

				// set active and sprite buttonSelectLevel

				for (int i = 0; i < iconButtonSelectLevel.Length; i++) 
				{
					iconButtonSelectLevel [i].SetSprite (i == (value - 1) ? 1 : 0);
				}

				// value is 1-based and must be within starLevel's length.
				starLevel [value - 1].GetComponent<BoardSelectMap_StarSetup> ().Setup (value, map);

				// change level GameSetup as level selected

				GameSetup.level = value;

				// save level in scriptable

				StaticData.SetLevelMap (map, value);

				// *

				descriptionText.text = mapDatabase.description;

				AudioManager.PlaySoundStatic ("BoardSelectMap_ClickChooseLevel");
			} 
			else 
			{
				// show text

				string levelUnlock = "";
				// Only levels 2 and 3 have a mode name for the unlock message.
				if (value == 2) levelUnlock = "normal";
				if (value == 3) levelUnlock = "hard";
				// The localized message marks the mode name with "@", which is replaced by the
				// name in lower case.
				descriptionText.text = language.LanguageManager.GetText ("requestUnlockMode").Replace("@", language.LanguageManager.GetText(levelUnlock).ToLower());

				// animator

				animatorDescription.Play("LiftOut");

				AudioManager.PlaySoundStatic ("BoardSelectMap_ClickChooseLevelLock");
			}
		}
	}
}
