/*
 * Drop-down for choosing one of StaticData.countBoardRune rune boards. ShowSelection toggles a
 * pooled list of SelectionRuneItem rows numbered from 1. Picking a row makes SettingsRune switch
 * boards, updates the title and closes the list.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PopupSelectRuneBoard : MonoBehaviour 
{
	[SerializeField] private SettingsRune settingsRune;
	[SerializeField] private TextMeshPro nameBoardRune;
	[SerializeField] private GameObject selectionRuneItemSource;
	[SerializeField] private Transform listSelectionRuneParent;
	[SerializeField] private GameObject content;

	private List<GameObject> listSelectionRune = new List<GameObject> ();

	/// <summary>
	/// Open state used by ShowSelection to toggle. The show and close paths also set it directly,
	/// so a close from a row pick keeps the toggle in step.
	/// </summary>
	private bool show;

	public void SelectRuneBoard(int boardRuneIndex)
	{
		// SettingsRune refills its rune boxes and clears its selection before the title changes.
		settingsRune.SelectBoardRune (boardRuneIndex);

		// set name 

		nameBoardRune.text = language.LanguageManager.GetText ("boardRune") + " " + boardRuneIndex.ToString ();

		CloseAllSelection ();
	}
	public void SelectRuneBoard(SelectionRuneItem selectionRuneItem)
	{
		SelectRuneBoard (selectionRuneItem.BoardRuneIndex);
	}
	public void ShowSelection()
	{
		show = !show;
		if (show) 
		{
			ShowAllSelection ();
		} 
		else 
		{
			CloseAllSelection ();
		}
	}
	private void ShowAllSelection()
	{
		show = true;
		content.SetActive (true);

		// inactive

		for (int i = 0; i < listSelectionRune.Count; i++) 
		{
			// All pooled rows are hidden first, so rows left over from a larger count stay hidden.
			listSelectionRune [i].SetActive (false);	
		}

		float distance = 1f;
		int count = StaticData.countBoardRune;
		for (int i = 0; i < count; i++) 
		{
			GameObject obj = StaticFunc.PoolingObj (listSelectionRune, selectionRuneItemSource);
			obj.SetActive (true);
			obj.transform.SetParent (listSelectionRuneParent);
			// Rows stack downward 1 unit apart, starting at y 0.
			obj.transform.localPosition = new Vector3 (0f, -distance * i, 0f);

			// Board numbers start at 1, matching the title text.
			obj.GetComponent<SelectionRuneItem>().Setup (i + 1);
		}

		// scale content to fit all items

		Vector3 scale = content.transform.localScale;
		// With 3 boards, scale.y = 3/0.64+2 ≈ 6.69, and y becomes 5 - 0.32*6.69 ≈ 2.86, which
		// keeps y + 0.32·scale at 5.
		scale.y = count * distance / 0.64f + 2f;
		content.transform.localScale = scale;
		Vector3 pos = content.transform.localPosition;
		pos.y = 5 - 0.32f * content.transform.localScale.y;
		content.transform.localPosition = pos;
	}

	public void CloseAllSelection()
	{
		show = false;
		content.SetActive (false);

		for (int i = 0; i < listSelectionRune.Count; i++) 
		{
			listSelectionRune [i].SetActive (false);	
		}
	}
}
