/*
 * Rune tab of the shop. RunCache loads every RuneData from Resources, sorted by rune type.
 * Choosing a level lays out pooled ItemRuneShop entries for that level in a four-column grid and
 * resizes the background to fit. Level buttons turn white for the chosen level and grey otherwise.
 * Clicking an entry opens the buy popup for that rune. RunCache must run before OnOpenTab, because
 * Setup reads runeDatas.
 */
using System.Collections.Generic;
using UnityEngine;
using rune;

public class BoardShop_TabRune : MonoBehaviour, ITab
{
	private RuneData[] runeDatas;
	[SerializeField] private SpriteRenderer[] iconButtonLevel;
	private int levelRune;
	[SerializeField] private GameObject runeItemSource;
	[SerializeField] private Transform listRuneParent;
	[SerializeField] private GameObject content;
	[SerializeField] private GameObject bg;

	/// <summary>
	/// Filter list read by IsSameRune. Nothing in this class adds to it, so while it is empty every
	/// rune passes.
	/// </summary>
	private List<string> property = new List<string> ();
	private List<GameObject> listRune = new List<GameObject> ();
	[SerializeField] private PopupBuyRune popupBuyRune;

	public void OnOpenTab()
	{
		LevelRune = 1;
	}

	public void RunCache()
	{
		LoadRune ();

		LevelRune = 1;
	}

	// *********************************************************************************

	private void LoadRune ()
	{
		// all items in folder Resources

		runeDatas = Resources.LoadAll<RuneData> ("");

		// sort

		List<RuneData> listRune = new List<RuneData> (runeDatas);
		// List.Sort is not stable, so runes of the same type may come out in any order among
		// themselves.
		listRune.Sort(delegate (RuneData x, RuneData y) {return x.typeRune.CompareTo(y.typeRune);});

		runeDatas = listRune.ToArray();
	}

	public int LevelRune
	{
		get
		{
			return levelRune;
		}
		set
		{
			levelRune = value;

			// setup

			Setup();

			// color icon button

			for (int i = 0; i < iconButtonLevel.Length; i++) 
			{
				// With level 1, index 0 is white and the others are half grey.
				iconButtonLevel [i].color = i == (value - 1) ? Color.white : new Color (0.5f, 0.5f, 0.5f, 1f);	
			}
		}
	}

	public void Setup()
	{
		// all to inactive

		for (int i = 0; i < listRune.Count; i++) 
		{
			listRune [i].SetActive (false);	
		}
			
		Vector2 distance = new Vector2 (5f, 6f);
		int count = 4; // count item in a row

		int index = 0;

		for (int i = 0; i < runeDatas.Length; i++) 
		{
			var runeData = runeDatas [i];

			if (runeData.levelRun == levelRune && IsSameRune (runeData)) 
			{
				GameObject obj = StaticFunc.PoolingObj (listRune, runeItemSource);
				obj.SetActive (true);
				obj.transform.SetParent (listRuneParent);
				obj.transform.localScale = Vector3.one;
				// Grid is filled row by row. Index 5 with 4 per row gives column 1, row 1, so
				// position (5, -6).
				obj.transform.localPosition = new Vector3 ((index % count) * distance.x, -distance.y * (index / count), 0f);

				obj.GetComponent<ItemRuneShop> ().Setup (runeData);

				index++;
			}
		}

		// scale

		Vector3 scale = content.transform.localScale;
		// Integer division counts full rows plus one. 5 items give 5/4+1 = 2 rows, so scale.y =
		// 6*2/0.64+1 = 19.75. It is never smaller than the bg height.
		scale.y = distance.y * (index / count + 1) / 0.64f + 1f;
		scale.y = Mathf.Max (scale.y, bg.transform.localScale.y);
		content.transform.localScale = scale;
		Vector3 posList = content.transform.localPosition;
		// Half of 0.64 per scale unit is subtracted, so y + 0.32·scale stays at 4.5 whatever the
		// height.
		posList.y = 4.5f - 0.32f * content.transform.localScale.y;
		content.transform.localPosition = posList;
	}

	public bool IsSameRune(RuneData runeData)
	{
		List<string> listProperty = runeData.GetListProperty();
		for (int i = 0; i < property.Count; i++) 
		{
			if (!(listProperty.Contains (property [i]))) 
			{
				return false;
			}
		}
		return true;
	}

	public void ClickBuy(ItemRuneShop itemRuneShop)
	{
		popupBuyRune.gameObject.SetActive (true);
		popupBuyRune.Setup (itemRuneShop.RuneData);
	}
}
