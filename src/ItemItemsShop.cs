/*
 * Shop entry for a gem-priced item backed by an ItemData asset. It shows the icon, name, cost and
 * owned count. A gems-change listener switches an effect on the buy button's material depending on
 * whether the item is affordable. Writing ownItem updates both the label and the asset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using language;

public class ItemItemsShop : MonoBehaviour 
{
	[Header ("Source:")]
	[SerializeField] private ItemData itemData;

	[Header ("Objects:")]
	[SerializeField] private SpriteRenderer icon;
	[SerializeField] private TextMeshPro titleText;
	[SerializeField] private TextMeshPro costText;
	[SerializeField] private TextMeshPro ownText;
	[SerializeField] private Renderer iconButtonBuy;

	[SerializeField] private BoardNotice boardShowInfoItem;

	// *********************************************************************************

	private void Start()
	{
		// listen gems change and setup item

		MenuManager.AddEventOnChangeGems (SetState);
		// Setup fills the labels once at start; the listener handles later gem changes.
		Setup ();
	}

	private void Setup()
	{
		icon.sprite = itemData.icon;
		titleText.text = itemData.itemName;

		// The cost setter only refreshes the label; the stored cost stays in itemData.
		cost = itemData.cost;
		ownItem = itemData.ownItem;
	}

	public int ownItem
	{
		get
		{
			return itemData.ownItem;
		}
		set
		{
			ownText.text = LanguageManager.GetText("own") + "\n<size=7>" + value.ToString() + "</size>";
			itemData.ownItem = value;
		}
	}

	public int cost
	{
		get
		{
			return itemData.cost;
		}
		set
		{
			costText.text = value.ToString();
		}
	}

	private void SetState(int gems)
	{
		// Sets _EffectAmount to 1 when gems fall short and 0 when affordable. For example, 40 gems
		// against a cost of 50 gives 1.
		iconButtonBuy.material.SetFloat ("_EffectAmount", gems >= cost ? 0 : 1);
	}

	public void ShowInfo()
	{
		boardShowInfoItem.ShowInfo (itemData.describe, 1f);
	}
}
