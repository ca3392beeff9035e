/*
 * Rune loadout tab. It groups every RuneData from Resources by type and fills each RuneBox with
 * the rune claiming its index. Depending on the selected box, it switches among three sub-tabs: a
 * summary of equipped properties, unused owned runes of one type, or one rune's details. Adding a
 * rune fills the selected empty box, posts a notice coloured by type and moves selection to the
 * next open empty box. RunCache must run first, because the other methods read runeDatas and
 * bagRunes.
 */
using System.Collections.Generic;
using UnityEngine;
using rune;
using language;

public class SettingsRune : MonoBehaviour, ITab {

	[SerializeField] private GameObject[] allTabRunes;
	/// <summary>
	/// Sub-tabs are numbered from 1 and map to array index value-1: 1 is the summary, 2 the rune
	/// list, 3 the details.
	/// </summary>
	public int tab {
		set {
			for (int i = 0; i < allTabRunes.Length; i++) 
			{
				allTabRunes [i].SetActive (i == (value - 1));
			}
		}
	}

	private RuneData[] runeDatas;
	/// <summary>
	/// Runes keyed by type. A type with no RuneData gets no key.
	/// </summary>
	private Dictionary<RuneType, List<RuneData>> bagRunes = new Dictionary<RuneType, List<RuneData>>();
	[SerializeField] private PopupSelectRuneBoard popupSelectRuneBoard;

	public void RunCache()
	{
		LoadRune ();
		OnOpenTab ();
	}

	private void LoadRune ()
	{
		// all items in folder Resources

		runeDatas = Resources.LoadAll<RuneData> ("");

		// create bag rune

		for (int i = 0; i < runeDatas.Length; i++) 
		{
			// The list is created when the first rune of each type is met.
			if (!(bagRunes.ContainsKey (runeDatas [i].typeRune))) 
			{
				bagRunes.Add (runeDatas[i].typeRune, new List<RuneData> ());
			}
			bagRunes [runeDatas[i].typeRune].Add (runeDatas[i]);
		}
	}

	// *********************************************************************************

	[SerializeField] private RuneBox[] runeBoxes;
	/// <summary>
	/// The highlighted box, or null when none is selected.
	/// </summary>
	private RuneBox runeBoxSelected;
	/// <summary>
	/// Reapplies the stored board through the popup, which refreshes the boxes, the title and the
	/// summary.
	/// </summary>
	public void OnOpenTab ()
	{
		// get state rune in board will be active

		popupSelectRuneBoard.SelectRuneBoard(GameSetup.boardRuneIndex);
	}

	private void SetRuneToBoard()
	{
		// set rune data to box

		for (int i = 0; i < runeBoxes.Length; i++) 
		{
			// Each box takes the first rune of its type whose indexes include the box's runeIndex,
			// or null if none does, which leaves the box empty.
			runeBoxes [i].runeData = bagRunes [runeBoxes [i].runeType].Find (x => x.ContainsRunesIndex (runeBoxes [i].runeIndex));
		}
	}

	public void UnSelectRuneBox()
	{
		SelectRuneBox (null);
	}
	/// <summary>
	/// Keeps at most one box highlighted by clearing the old one before marking the new one.
	/// </summary>
	public void SelectRuneBox(RuneBox runeBox)
	{
		// Deselect runeBox selected

		if (runeBoxSelected != null) 
		{
			runeBoxSelected.Selected (false);
		}

		// select runeBox param

		if (runeBox != null) 
		{
			runeBox.Selected (true);
		}

		// * 

		runeBoxSelected = runeBox;

		// * 

		if (runeBox != null) 
		{
			// A locked box stays selected but changes no sub-tab. An open empty box lists runes of
			// its type, and a filled box shows that rune's details. A null selection shows the
			// summary.
			if (runeBox.Open) 
			{
				if (runeBox.runeData == null) 
				{
					ShowRunes (runeBox.runeType);
				} 
				else 
				{
					ShowInfoRune (runeBox.runeData);
				}
			}
		} 
		else 
		{
			ShowAllProperties ();
		}
	}

	public void AddRune(RuneItem runeItem)
	{
		// add rune to runeBoxSelected

		if (runeBoxSelected.runeData == null) 
		{
			// Only an empty box takes the rune. If it is filled, the search for the next box still
			// runs.
			runeBoxSelected.AddRune (runeItem.runeData);

			// add notice

			if (runeItem.runeData.typeRune == RuneType.attack) 
			{
				// Notice colour follows rune type: attack red, skill purple, defense green.
				noticeStack_Red.PushNotice (runeItem.runeData.GetDescribe ());
			} 
			if(runeItem.runeData.typeRune == RuneType.skill)
			{
				noticeStack_Purple.PushNotice (runeItem.runeData.GetDescribe ());
			}
			if(runeItem.runeData.typeRune == RuneType.defense)
			{
				noticeStack_Green.PushNotice (runeItem.runeData.GetDescribe ());
			}
		}

		// select runeBox empty corresponding

		List<RuneBox> listBox = new List<RuneBox> (runeBoxes);
		// Sorted by runeIndex, so the search below meets lower indexes first.
		listBox.Sort(delegate (RuneBox x, RuneBox y) {return x.runeIndex.CompareTo(y.runeIndex);});

		RuneBox runeBoxCompatible = null;

		RuneType begin = runeItem.runeData.typeRune;
		int count = System.Enum.GetValues(typeof(RuneType)).Length;
		bool resetBegin = false;

		// Searches the added rune's type first, then every type from RuneType.attack upward by
		// enum value until the value count. The rune's own type is therefore checked twice.
		while (runeBoxCompatible == null && (int)begin < count) 
		{
			// Box indexes 1 to 10 are tried in order; the first open, empty box of the current
			// type wins.
			for (int runeIndex = 1; runeIndex < 11 && runeBoxCompatible == null; runeIndex++) {
				runeBoxCompatible = listBox.Find (x => x.runeIndex == runeIndex && x.runeData == null && x.Open && x.runeType == begin);
			}
			if (!resetBegin) 
			{
				resetBegin = true; // check first case
				begin = RuneType.attack; // restart begin
			} 
			else 
			{
				begin++; // next type
			}
		}
		// If no box fits, selection becomes null and the summary tab opens.
		SelectRuneBox (runeBoxCompatible);

		AudioManager.PlaySoundStatic ("BoardRune_SelectRune");
	}

	/// <summary>
	/// Empties the selected box and lists its type's runes, then reselects it. An open box that is
	/// now empty lists the runes again.
	/// </summary>
	public void RemoveRune()
	{
		// remove runeData in runeBoxSelected

		runeBoxSelected.RemoveRune ();

		// show runes

		ShowRunes (runeBoxSelected.runeType);

		// re select runeBoxSelected

		SelectRuneBox (runeBoxSelected);
	}

	[SerializeField] private NoticeStack noticeStack_Red;
	[SerializeField] private NoticeStack noticeStack_Purple;
	[SerializeField] private NoticeStack noticeStack_Green;

	// *********************************************************************************

	[SerializeField] private GameObject runeItemSource;
	[SerializeField] private Transform listRuneParent;
	[SerializeField] private GameObject content;
	[SerializeField] private GameObject notice;
	private List<GameObject> listRune = new List<GameObject> ();
	
	public void ShowRunes(RuneType runeType)
	{
		// change tab

		tab = 2;

		// inactive

		for (int i = 0; i < listRune.Count; i++) 
		{
			listRune [i].SetActive (false);	
		}

		// space

		float space = 0;

		// *

		for (int i = 0; i < bagRunes[runeType].Count; i++) 
		{
			RuneData runeData = bagRunes[runeType][i];
			// Only spare copies are listed: owning 3 with 2 used gives one entry with count 1.
			int rune_Notuse = runeData.GetOwnRune () - runeData.GetUsedRune ();
			if (rune_Notuse > 0) 
			{
				GameObject obj = StaticFunc.PoolingObj (listRune, runeItemSource);
				obj.SetActive (true);

				// set parent 

				obj.transform.SetParent (listRuneParent);

				// setup pos

				obj.transform.localPosition = new Vector3 (0f, -space * 2f, 0f);

				// setup data

				obj.GetComponent<RuneItem> ().Setup (runeData, rune_Notuse);

				// use space

				space++;
			}
		}

		// set active notice

		notice.SetActive(space == 0);

		// scale list

		Vector3 scale = content.transform.localScale;
		// Each row takes 2 units. 4 rows give 4*2/0.64+1 = 13.5, raised to the minimum of 14. The
		// next lines keep y + 0.32·scale at 3.
		scale.y = space * 2f / 0.64f + 1f;
		scale.y = Mathf.Max (scale.y, 14f);
		content.transform.localScale = scale;
		Vector3 pos = content.transform.localPosition;
		pos.y = 3 - 0.32f * content.transform.localScale.y;
		content.transform.localPosition = pos;
	}

	// *********************************************************************************

	[SerializeField] private DetailRuneItem detailRuneItem;

	public void ShowInfoRune(RuneData runeData)
	{
		tab = 3;
		detailRuneItem.Setup (runeData);
	}

	// *********************************************************************************

	[SerializeField] private DetailAllRune detailAllRune;

	public void ShowAllProperties()
	{
		tab = 1;
		// A temporary RuneData gets one Add per used copy of each rune, so a rune used twice is
		// added twice. It is passed to the summary and then destroyed.
		RuneData runeData = ScriptableObject.CreateInstance<RuneData> ();
		for (int i = 0; i < runeDatas.Length; i++) 
		{
			for (int j = 0, count = runeDatas [i].GetUsedRune (); j < count; j++) 
			{
				runeData.Add (runeDatas [i]);
			}
		}
		detailAllRune.Setup (runeData);
		Destroy (runeData);
	}

	public void Clear()
	{
		for (int i = 0; i < runeDatas.Length; i++) 
		{
			// Calls RemoveRune once for each rune with used copies, then refills the boxes and
			// clears the selection.
			if (runeDatas[i].GetUsedRune() > 0) 
			{
				runeDatas [i].RemoveRune ();
			}
		}
		SetRuneToBoard ();
		UnSelectRuneBox ();
	}

	// *********************************************************************************

	public void SelectBoardRune (int boardRuneIndex)
	{
		// The index is stored in GameSetup first, then the boxes are refilled and the selection is
		// cleared, which opens the summary.
		GameSetup.boardRuneIndex = boardRuneIndex;
		SetRuneToBoard ();
		UnSelectRuneBox ();
	}
}
