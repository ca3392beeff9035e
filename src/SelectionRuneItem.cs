/*
 * One row in the rune board drop-down. It keeps its 1-based board number for PopupSelectRuneBoard
 * and shows it as a localized label.
 */
using UnityEngine;
using TMPro;

public class SelectionRuneItem : MonoBehaviour 
{
	private int boardRuneIndex;
	public int BoardRuneIndex
	{
		get
		{
			return boardRuneIndex;
		}
	}

	[SerializeField] private TextMeshPro nameText;

	public void Setup(int boardRuneIndex)
	{
		this.boardRuneIndex = boardRuneIndex;

		// set name

		nameText.text = language.LanguageManager.GetText ("boardRune") + " " + boardRuneIndex.ToString ();
	}
}
