/*
 * One rune entry in the shop grid. It keeps its RuneData for the buy click and shows the rune's
 * details, the owned count in white and the gem price.
 */
using UnityEngine;
using TMPro;
using rune;

public class ItemRuneShop : MonoBehaviour 
{
	[SerializeField] private DetailRuneItem detailRuneItem;

	[SerializeField] private TextMeshPro ownText;
	[SerializeField] private TextMeshPro costText;

	private RuneData runeData;
	public RuneData RuneData
	{
		get
		{
			return runeData;
		}
	}

	public void Setup(RuneData runeData)
	{
		this.runeData = runeData;

		detailRuneItem.Setup (runeData);

		ownText.text = language.LanguageManager.GetText ("own") + " " + runeData.GetOwnRune ().ToString ().ForceColor (Color.white);
		costText.text = "<sprite=0>" + runeData.price.ToString ();
	}
}
