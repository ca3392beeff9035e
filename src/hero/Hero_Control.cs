/*
 * Hero control built on Army_Control that fronts Hero_Data and the range display for the other
 * hero components. Init sets the range circle from armyData and starts the looping idle animation.
 * Die also resets both skills. Movement is blocked while a skill is in use.
 */
using hero;
using UnityEngine;

namespace hero
{
  public class Hero_Control : Army_Control
  {
    Character_ShowRanger hero_Display;
    Hero_Data hero_Data;

    protected override void Awake()
    {
      base.Awake();
      hero_Display = GetComponent<Character_ShowRanger>();
      hero_Data = GetComponent<Hero_Data>();
    }

    public override void Init()
    {
      base.Init();
      hero_Display.SetRanger(armyData.ranger);
      CallAnimation(hero_Data.stateInit, true);
    }

    public override void Die()
    {
      base.Die();
      hero_Data.ResetParam();
    }

    public void ShowRanger(bool show)
    {
      hero_Display.ShowRanger(show);
    }

    public override bool canMove { get { return base.canMove && !IsUseSkill; } }
    /// <summary>
    /// True while either of the two skills is active. Hero_Attack, Hero_IdleAction and canMove all
    /// check it.
    /// </summary>
    public bool IsUseSkill { get { return hero_Data.SkillHero.hero_Skill1.IsUseSkill || hero_Data.SkillHero.hero_Skill2.IsUseSkill; } }
    public HeroData heroData { get { return (HeroData)armyData; } }
    public SkillHero SkillHero { get { return hero_Data.SkillHero; } }
    public string soundVoice { get { return hero_Data.soundVoice; } }

    public int GetLevelSkill(int skillIndex)
    {
      return hero_Data.GetLevelSkill(skillIndex);
    }

    internal TypeHero typeHero { get { return hero_Data.TypeHero; } }

    public rune.RuneData RuneData { get { return hero_Data.RuneData; } }
  }
}
