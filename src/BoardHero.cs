using System.Linq;
using UnityEngine;

/// <summary>
/// The hero board: the hero list, the skill info of the hero picked in it, and the notice of a hero
/// unlocked since the last visit.
/// </summary>
public class BoardHero : MonoBehaviour
{
    [SerializeField] private HeroItem[] heroItems;
    [SerializeField] private PopupShowInfo_Skill_HasIntrinsic popupShowInfo_Skill;
    [SerializeField] private BoardNoticeNewHero boardNoticeNewHero;
    private HeroItem heroItemSelected;

    /// <summary>
    /// Fills the slots in TypeHero order (slots past the heroes stay empty). A hero unlocked and not
    /// announced yet is announced, one a visit; the hero in use is no news.
    /// </summary>
    public void RunCache()
    {
        HeroDatabase[] heroDatabases = Resources.LoadAll<HeroDatabase>("Heroes").OrderBy(x => x.typeHero).ToArray();
        for (int i = 0; i < heroItems.Length; i++) heroItems[i].Setup(i < heroDatabases.Length ? heroDatabases[i] : null);
        HeroDatabase newHero = heroDatabases.FirstOrDefault(x => x.typeHero != StaticData.heroUsed && StaticData.IsUnlockHero(x.typeHero) && SavePrefs.GetInt("NoticeNewHero" + x.typeHero, 0) == 0);
        if (newHero)
        {
            SavePrefs.SetInt("NoticeNewHero" + newHero.typeHero, 1);
            boardNoticeNewHero.gameObject.SetActive(true);
            boardNoticeNewHero.Setup(newHero);
        }
    }

    /// <summary>
    /// Picks the hero in use.
    /// </summary>
    public void OnOpenBoard()
    {
        SelectHero(heroItems.First(x => x.Active && x.heroDatabase.typeHero == StaticData.heroUsed));
    }

    /// <summary>
    /// An empty slot is ignored.
    /// </summary>
    public void SelectHero(HeroItem heroItem)
    {
        if (heroItem.Active)
        {
            if (heroItemSelected) heroItemSelected.Selected(false);
            heroItem.Selected(true);
            heroItemSelected = heroItem;
        }
    }

    /// <summary>
    /// Skill 0..2 of the picked hero: its texts and what it adds at its level. The intrinsic opens
    /// past skill level 13, as the heroes' intrinsics do in battle.
    /// </summary>
    public void ShowInfoSkill(int skillIndex)
    {
        HeroDatabase hero = heroItemSelected.heroDatabase;
        int levelSkill = StaticData.GetLevelSkillHero(hero.typeHero, skillIndex);
        popupShowInfo_Skill.gameObject.SetActive(true);
        popupShowInfo_Skill.ShowInfo(hero.nameSkills[skillIndex], hero.describeSkills[skillIndex], hero.describeIntrinsics[skillIndex], levelSkill > 13,
            "+" + PropertySkillHero.GetPropertySkill(hero.typeHero, skillIndex, levelSkill), hero.iconLargeSkills[skillIndex], skillIndex);
    }
}
