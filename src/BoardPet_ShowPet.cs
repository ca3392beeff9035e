/*
 * Fills the pet detail panel for the pet picked from the list. Selecting an open PetItem moves the
 * highlight off the previous item, then copies avatar, name, level, price and three skill rows
 * from its PetDatabase. Each skill row shows one node per skill level and picks its upgrade button
 * sprite from the unlock flag, the pet type's upgrade points and a level cap of 12.
 */
using UnityEngine;
using TMPro;

public class BoardPet_ShowPet : MonoBehaviour
{
    PetItem petItemSelected;

    [SerializeField]
    SpriteRenderer iconAvatar;

    [SerializeField]
    SpriteRenderer iconSkill1, iconSkill2, iconSkill3;

    [SerializeField]
    TextMeshPro nameText, levelText, priceText;

    [SerializeField]
    GameObject[] nodes1, nodes2, nodes3;

    [SerializeField]
    UIButton.ButtonAvatar buttonUpgradeSkill1, buttonUpgradeSkill2, buttonUpgradeSkill3;

    [SerializeField]
    TextMeshPro nameTextSkill1, nameTextSkill2, nameTextSkill3;

    [SerializeField]
    TextMeshPro pointUpgradeSkillText;

    public void SelectPet(PetItem petItem)
    {
        // A null or locked item is ignored, so the current highlight and panel stay as they were.
        if (petItem && petItem.open)
        {
            if (petItemSelected)
            {
                petItemSelected.Selected(false);
            }
            petItem.Selected(true);
            // Must be assigned before ShowPet, because the skill rows and
            // countPointUpgradeSkillPet read petItemSelected.
            petItemSelected = petItem;

            ShowPet(petItem.petDatabase);
        }
    }

    void ShowPet(PetDatabase petDatabase)
    {
        ShowIconAvatar(petDatabase.iconAvatar);
        ShowName(petDatabase.petName);
        ShowLevel(petDatabase.level);
        // Coin pets show their numeric price. In-app pets take their price string from Purchaser.
        // When Purchaser.Instance is absent, the price text keeps whatever the previous pet
        // showed.
        if (!petDatabase.buyInApp)
        {
            ShowPrice(petDatabase.price.ToString());
        }
        else if (Purchaser.Instance)
        {
            ShowPrice(Purchaser.Instance.GetPriceString(petDatabase.productId));
        }
        ShowSkill(petDatabase);
    }

    void ShowIconAvatar(Sprite iconSpr)
    {
        iconAvatar.sprite = iconSpr;
    }

    void ShowIconSkill1(Sprite iconSpr)
    {
        iconSkill1.sprite = iconSpr;
    }

    void ShowIconSkill2(Sprite iconSpr)
    {
        iconSkill2.sprite = iconSpr;
    }

    void ShowIconSkill3(Sprite iconSpr)
    {
        iconSkill3.sprite = iconSpr;
    }

    void ShowName(string petName)
    {
        nameText.text = petName;
    }

    void ShowLevel(int level)
    {
        levelText.text = level.ToString();
    }

    void ShowPrice(string price)
    {
        priceText.text = price;
    }

    void ShowSkill(PetDatabase petDatabase)
    {
        ShowIconSkill1(petDatabase.iconSkill1);
        ShowIconSkill2(petDatabase.iconSkill2);
        ShowIconSkill3(petDatabase.iconSkill3);

        // GetLevelSkill and GetNameSkill take slot numbers 1 to 3, not zero-based indexes.
        ShowSkill1(petDatabase.GetLevelSkill(1));
        ShowSkill2(petDatabase.GetLevelSkill(2));
        ShowSkill3(petDatabase.GetLevelSkill(3));

        ShowNameSkill1(petDatabase.GetNameSkill(1));
        ShowNameSkill2(petDatabase.GetNameSkill(2));
        ShowNameSkill3(petDatabase.GetNameSkill(3));

        ShowPointUpgradeSkill();
    }

    void ShowSkill1(int levelSkill)
    {
        for (int a = 0; a < nodes1.Length; a++)
        {
            // Node a is shown when a < levelSkill; for example, level 3 shows nodes 0, 1 and 2 and
            // hides the rest.
            nodes1[a].SetActive(a < levelSkill);
        }
        // Sprite 0 requires all three conditions: pet unlocked, at least one upgrade point, skill
        // below 12. For example, a level 12 skill always gets sprite 1.
        buttonUpgradeSkill1.SetSprite(petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1);
    }

    void ShowSkill2(int levelSkill)
    {
        for (int a = 0; a < nodes2.Length; a++)
        {
            nodes2[a].SetActive(a < levelSkill);
        }
        buttonUpgradeSkill2.SetSprite(petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1);
    }

    void ShowSkill3(int levelSkill)
    {
        for (int a = 0; a < nodes3.Length; a++)
        {
            nodes3[a].SetActive(a < levelSkill);
        }
        buttonUpgradeSkill3.SetSprite(petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1);
    }

    void ShowNameSkill1(string nameSkill)
    {
        nameTextSkill1.text = nameSkill;
    }

    void ShowNameSkill2(string nameSkill)
    {
        nameTextSkill2.text = nameSkill;
    }

    void ShowNameSkill3(string nameSkill)
    {
        nameTextSkill3.text = nameSkill;
    }

    /// <summary>
    /// Read anew on every access from StaticData for the selected pet's type, so it needs a
    /// selected pet and reflects points spent elsewhere.
    /// </summary>
    int countPointUpgradeSkillPet
    {
        get
        {
            return StaticData.GetPointUpgradeSkillPet(petItemSelected.petDatabase.typePet);
        }
    }

    void ShowPointUpgradeSkill()
    {
        pointUpgradeSkillText.text = countPointUpgradeSkillPet.ToString();
    }
}
