/*
 * Sets the pet board buttons from the selected pet's state; a null or closed item leaves the board
 * unchanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardPet_SetupUI : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    private GameObject buttonBuy;
    [SerializeField]
    private GameObject buttonSelect;
    [SerializeField]
    private GameObject buttonResetSkill;
    [SerializeField]
    private GameObject selected;
    [SerializeField]
    private TextMeshPro priceText;
    [SerializeField]
    private SpriteRenderer iconButtonUpgradeLevelPet;
    [SerializeField]
    private GameObject iconGemsBuyPet;
    #endregion

    #region PUBLIC
    public void SelectPet(PetItem petItem)
    {
        if (petItem && petItem.open)
        {
            Setup(petItem.petDatabase);
        }
    }
    #endregion

    #region INTERNAL
    /// <summary>
    /// Buy shows until the pet is owned and reset shows once it is owned. An owned pet shows either
    /// the select button or the selected mark, depending on isUsed. The upgrade text reads Max
    /// level at 12, otherwise it shows the cost. _EffectAmount is 0 for an owned pet and 1
    /// otherwise, and in-app pets hide the gem icon.
    /// </summary>
    private void Setup(PetDatabase petDatabase)
    {
        bool isBought = petDatabase.isUnlock;
        bool isSelected = petDatabase.isUsed;
        bool isMax = petDatabase.level == 12;

        buttonBuy.SetActive(!isBought);
        buttonResetSkill.SetActive(isBought);
        buttonSelect.SetActive(isBought && !isSelected);
        selected.SetActive(isBought && isSelected);
        priceText.text = isMax ? "Max level" : language.LanguageManager.GetText("upgrade") + " - <sprite=0>" + petDatabase.gemUpgrade;
        iconButtonUpgradeLevelPet.material.SetFloat("_EffectAmount", isBought ? 0 : 1);
        iconGemsBuyPet.SetActive(!petDatabase.buyInApp);
    }
    #endregion
}
