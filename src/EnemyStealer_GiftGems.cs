/*
 * Gem reward that shows "+amount" on its label and adds that many gems to the saved total when
 * triggered.
 */
using UnityEngine;
using TMPro;
public class EnemyStealer_GiftGems : MonoBehaviour, IEnemyStealer_Gift
{

	[SerializeField]
	private int gems = 10;
	[SerializeField] private TextMeshPro gemsText;

    private void Start()
    {
        // The label is set once in Start, so changing gems later does not update it.
        gemsText.text = "+" + gems.ToString();
    }

    public void BonusAction()
	{
		StaticData.Gems += gems;
	}
}
