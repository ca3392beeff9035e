using pet;
using UnityEngine;

/// <summary>
/// A pet's menu data (Resources "Pets/&lt;TypePet&gt;", also found as "&lt;TypePet&gt;"). Its saved state is
/// a view over StaticData, so the pet board, the pet button and the profile read one value. Skills
/// are indexed 1..3.
/// </summary>
public class PetDatabase : ScriptableObject
{
    public TypePet typePet;
    public Sprite icon, iconAvatar, iconSkill1, iconSkill2, iconSkill3, iconLargeSkill1, iconLargeSkill2, iconLargeSkill3;
    public string petName;
    /// <summary>
    /// The clip played when the pet is picked.
    /// </summary>
    public string voice;
    public int price;
    public bool buyInApp;
    public string productId;
    [SerializeField] private int priceUpgrade;
    [SerializeField] private string[] nameSkills, describeSkills;

    public bool isUnlock
    {
        get { return StaticData.IsUnlockPet(typePet); }
        set { StaticData.SetUnlockPet(typePet, value); }
    }

    /// <summary>
    /// One pet is in use: making this one used replaces the other.
    /// </summary>
    public bool isUsed
    {
        get { return StaticData.petUsed == typePet; }
        set { if (value) StaticData.petUsed = typePet; }
    }

    public int level
    {
        get { return StaticData.GetLevelPet(typePet); }
        set { StaticData.SetLevelPet(typePet, value); }
    }

    /// <summary>
    /// The gems a level costs, less the VIP discount: 150 is 135 from VIP2.
    /// </summary>
    public int gemUpgrade
    {
        get { return Mathf.RoundToInt(priceUpgrade * (1 - Vip.vipCurrent.reducePriceUpgradePet / 100)); }
    }

    public int GetLevelSkill(int skill) { return StaticData.GetLevelSkillPet(typePet, skill); }
    public void SetLevelSkill(int skill, int level) { StaticData.SetLevelSkillPet(typePet, skill, level); }
    public string GetNameSkill(int skill) { return nameSkills[skill - 1]; }
    public string GetDescribeSkill(int skill) { return describeSkills[skill - 1]; }
}
