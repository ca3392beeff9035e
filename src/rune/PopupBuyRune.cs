using TMPro;
using UnityEngine;

namespace rune
{
    /// <summary>
    /// Buys one copy of a rune with gems, then refreshes the rune shop.
    /// </summary>
    public class PopupBuyRune : MonoBehaviour
    {
        [SerializeField] private DetailRuneItem detailRuneItem;
        [SerializeField] private TextMeshPro costText;
        [SerializeField] private BoardShop_TabRune tabRune;

        private RuneData runeData;

        public void Setup(RuneData runeData)
        {
            this.runeData = runeData;
            detailRuneItem.Setup(runeData);
            costText.text = "<sprite=0>" + runeData.price;
        }

        /// <summary>
        /// With too few gems only the fail sound plays and the popup stays.
        /// </summary>
        public void Buy()
        {
            if (MenuManager.Gems >= runeData.price)
            {
                MenuManager.Gems -= runeData.price;
                StaticData.SetOwnRune(runeData.name, runeData.GetOwnRune() + 1);
                AudioManager.PlaySoundStatic("BoardShop_BuyItem");
                tabRune.Setup();
                gameObject.SetActive(false);
            }
            else
            {
                AudioManager.PlaySoundStatic("BoardShop_BuyItemFail");
            }
        }
    }
}
