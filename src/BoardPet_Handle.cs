/*
 * Handles actions on the selected pet: buying it with gems or an in-app product, using it in
 * battle, raising skill or pet level, resetting skills and opening a skill popup. Every change
 * ends in Reload, which asks BoardPet_Control to refresh the display and buttons, and then has the
 * pet item redraw itself.
 */
using UnityEngine;

public class BoardPet_Handle : MonoBehaviour
{
    private BoardPet_Control boardPet_Control;
    /// <summary>
    /// Set only by SelectPet(PetItem); the button methods rely on a pet having been selected first.
    /// </summary>
    private PetItem petItem;

    [SerializeField]
    private ButtonPet_SetAvatar buttonPet_SetAvatar;
    [SerializeField]
    private BoardShop boardShop;
    [SerializeField]
    private Flash iconFlash;

    [SerializeField]
    private PopupShowInfo_Skill popupShowInfo_Skill;

    #region cache
    private void Awake()
    {
        boardPet_Control = GetComponent<BoardPet_Control>();
    }
    #endregion

    #region PUBLIC

    /// <summary>
    /// std open when show pet
    /// </summary>
    public void SelectPet(PetItem petItem)
    {
        // Null items, closed items and reselecting the same pet are skipped, so the flash and
        // voice play only when the chosen open pet changes.
        if (petItem && petItem.open && this.petItem != petItem)
        {
            this.petItem = petItem;
            iconFlash.Force();
            AudioManager.PlaySoundStatic(petItem.petDatabase.voice);
        }
    }

    #region BUTTON
    /// <summary>
    /// Button buy pet
    /// </summary>
    public void UnlockPet()
    {
        if (!petItem.petDatabase.buyInApp)
        {
            int price = petItem.petDatabase.price;
            // Gems are checked against StaticData.Gems and spent through MenuManager.Gems. When
            // gems are short, the shop opens on its first tab instead.
            if (price <= StaticData.Gems)
            {
                MenuManager.Gems -= price;
                petItem.petDatabase.isUnlock = true;
                iconFlash.Force();
                SelectPet();
            }
            else
            {
                Menu_BoardManager.Instance.OpenBoardShop();
                boardShop.tabShop = 0;
            }
        }
        else
        {
            string id = petItem.petDatabase.productId;
            // The callback compares the returned id with this pet's id, so a purchase that reports
            // another product leaves the pet locked.
            MenuManager.BuyProduct(id, (productID) =>
            {
                if (productID == id)
                {
                    petItem.petDatabase.isUnlock = true;
                    iconFlash.Force();
                    SelectPet();
                }
            });
        }
    }

    private int countPointUpgradeSkillPet { get { return StaticData.GetPointUpgradeSkillPet(petItem.petDatabase.typePet); } }
    /// <summary>
    /// Button increase skill using point
    /// </summary>
    public void PlusLevelSkill(int skillIndex)
    {
        int levelSkill = petItem.petDatabase.GetLevelSkill(skillIndex);
        // A skill rises one step only when the pet is owned, the skill is below 12 and at least
        // one point remains. For example, 11 becomes 12, and after that further presses do
        // nothing.
        if (petItem.petDatabase.isUnlock && levelSkill < 12 && countPointUpgradeSkillPet > 0)
        {
            levelSkill++;
            petItem.petDatabase.SetLevelSkill(skillIndex, levelSkill);
            Reload();
        }
    }

    /// <summary>
    /// Use pet in game battle
    /// </summary>
    public void SelectPet()
    {
        petItem.petDatabase.isUsed = true;
        buttonPet_SetAvatar.Setup(petItem.petDatabase.icon);
        Reload();
    }

    /// <summary>
    /// Reset point upgrade skill
    /// </summary>
    public void ResetSkill()
    {
        // Skills use indices 1 to 3, as in ShowInfoSkill; each one goes back to level 0.
        petItem.petDatabase.SetLevelSkill(1, 0);
        petItem.petDatabase.SetLevelSkill(2, 0);
        petItem.petDatabase.SetLevelSkill(3, 0);
        Reload();
    }

    /// <summary>
    /// Upgrade pet level using gems
    /// </summary>
    public void UpgradeLevel()
    {
        // An upgrade needs all three conditions. On failure, missing gems open the shop even if
        // the pet is also locked. A locked pet with enough gems plays the fail sound. At level 12
        // with enough gems, nothing happens.
        bool isMax = petItem.petDatabase.level == 12;
        bool isEnoughGems = petItem.petDatabase.gemUpgrade <= StaticData.Gems;
        bool isOpen = petItem.petDatabase.isUnlock;
        if (!isMax && isEnoughGems && isOpen)
        {
            petItem.petDatabase.level++;
            MenuManager.Gems -= petItem.petDatabase.gemUpgrade;
            iconFlash.Force();
            Reload();
            AudioManager.PlaySoundStatic("BoardPet_UpgradePetSuccess");
        }
        else
        {
            if (!isEnoughGems)
            {
                Menu_BoardManager.Instance.OpenBoardShop();
                boardShop.tabShop = 0;
            }
            else if (!isOpen)
            {
                AudioManager.PlaySoundStatic("BoardPet_UpgradePetFail");
            }
        }
    }
    #endregion

    /// <summary>
    /// Show popup with description skill
    /// </summary>
    public void ShowInfoSkill(int skillIndex)
    {
        popupShowInfo_Skill.gameObject.SetActive(true);
        var pet = petItem.petDatabase;
        Sprite iconSkillLarge = null;
        // An index other than 1, 2 or 3 leaves the icon null. The arrow index is the skill index
        // minus one.
        if (skillIndex == 1)
        {
            iconSkillLarge = pet.iconLargeSkill1;
        }
        if (skillIndex == 2)
        {
            iconSkillLarge = pet.iconLargeSkill2;
        }
        if (skillIndex == 3)
        {
            iconSkillLarge = pet.iconLargeSkill3;
        }
        popupShowInfo_Skill.ShowInfo(pet.GetNameSkill(skillIndex),
            pet.GetDescribeSkill(skillIndex),
            null,
            iconSkillLarge,
            skillIndex - 1);
    }
    #endregion

    /// <summary>
    /// Display and buttons refresh before the item redraws itself.
    /// </summary>
    void Reload()
    {
        boardPet_Control.ShowPet(petItem);
        boardPet_Control.SetupUI(petItem);
        petItem.Reload();
    }
}
