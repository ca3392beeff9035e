using UnityEngine;
using UIButton;
using language;

public class BoardShop : MonoBehaviour 
{
	[SerializeField] private GameObject[] allTabShop;
	[SerializeField] private ButtonAvatar[] buttonTabShops;

	// end is center icon screen
	// use show icon gems or items flying to center screen
	[SerializeField] private Transform end;

	// save current icon gems or items when buy
	// use show effect icon gems or items
	[SerializeField] private Sprite icon;

	private void Start ()
	{
		
	}

	/// <summary>
	/// Caches every tab that has an ITab, then opens tab 0.
	/// </summary>
	public void RuneCache()
	{
		for (int i = 0; i < allTabShop.Length; i++) 
		{
			ITab itab = allTabShop [i].GetComponent<ITab>();
			if (itab != null) 
			{
				itab.RunCache ();
			}
		}

		tabShop = 0;
	}

	/// <summary>
	/// Zero-based, unlike the rune settings tabs. Tab 2 is ignored while runes are locked, keeping
	/// the current tab. buttonTabShops must be at least as long as allTabShop.
	/// </summary>
	public int tabShop
	{
		set
		{
			// check locked

			if (value == 2 && !(Menu_BoardManager.Instance.IsOpenRune ())) 
			{
				return;
			}


			// *

			for (int i = 0; i < allTabShop.Length; i++) 
			{
				allTabShop[i].SetActive (i == value);

				buttonTabShops [i].SetSprite (i == value ? 1 : 0);

				if (i == value) 
				{
					ITab itab = allTabShop [i].GetComponent<ITab>();
					if (itab != null) 
					{
						itab.OnOpenTab();
					}
				}
			}
		}
	}

	/// <summary>
	/// An id means an in-app purchase; no id means a rewarded video. The callback compares ids so
	/// only the matching product pays out.
	/// </summary>
	public void BuyGems(ItemGemsShop itemGemsShop)
	{
		// use iap

		if (itemGemsShop.id != null) 
		{
			MenuManager.BuyProduct (itemGemsShop.id, (id) => 
				{
					if (id == itemGemsShop.id) 
					{
						// show effect tac icon gems to center screen

						BE.BonusEffect.ShowStatic(itemGemsShop.Center, end, icon, null);

						// sound 

						AudioManager.PlaySoundStatic("BoardShop_BuyGems");

						// plus gems

						MenuManager.Gems += itemGemsShop.Bonus;

						// plus exp

						ExpPlayerStatic.AddExp(itemGemsShop.BonusVipCoin);
					}
				});
		} 
		else 
		{
			// The video reward grants gems only, with no exp and no sound.
			WatchAds.WatchRewardVideo (() => 
				{
					// show effect tac icon gems to center screen

					BE.BonusEffect.ShowStatic(itemGemsShop.Center, end, icon, null);

					// plus gems

					MenuManager.Gems += itemGemsShop.Bonus;
				});
		}
	}

	public void BuyItems(ItemItemsShop itemItemsShop)
	{
		// Buys only with enough gems. The ownItem setter updates both the display and itemData.
		if (MenuManager.Gems >= itemItemsShop.cost) 
		{
			// minus gems

			MenuManager.Gems -= itemItemsShop.cost;

			// plus item 

			itemItemsShop.ownItem += 1;

			// sound 

			AudioManager.PlaySoundStatic("BoardShop_BuyItem");
		} 
		else 
		{
			AudioManager.PlaySoundStatic("BoardShop_BuyItemFail");
		}
	}
}
