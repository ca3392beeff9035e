/*
 * Shop entry for a gem pack. It shows the gem and VIP coin amounts as TextMeshPro sprite-tagged
 * labels, and exposes both bonuses, the effect start point and a purchase id.
 */
using UnityEngine;
using TMPro;

public class ItemGemsShop : MonoBehaviour 
{
	[SerializeField] private int bonus;
	public int Bonus { get { return bonus; } }

	[SerializeField] private int bonusVipCoin;
	public int BonusVipCoin { get { return bonusVipCoin; } }

	[SerializeField] private TextMeshPro bonusText;
	[SerializeField] private TextMeshPro bonusCoinText;

	private void Start()
	{
		bonusText.text = "<sprite=0> " + Bonus.ToString();
		// The coin label is optional and is skipped when unassigned.
		if (bonusCoinText) 
		{
			bonusCoinText.text = "<sprite=1> " + BonusVipCoin.ToString();	
		}
	}

	public Transform Center { get { return center; } }

	[SerializeField] private Transform center;

	// id to buy use iap if isn't watch video ads

	public string id 
	{
		get
		{
			// The id comes from a ShowPriceItem on the same object. Without one it is null, and
			// BoardShop then treats the pack as a rewarded-video pack.
			if (GetComponent<ShowPriceItem> ()) 
			{
				return GetComponent<ShowPriceItem> ().id;
			}
			return null;
		}
	}
}
