/*
 * Base for a hero skill component. Action shows the skill effect for timeSkill and fires
 * onUseSkill. ResetParam hides the effect and clears the in-use flag. GetValueOfSkill reads this
 * hero's property for a skill at the hero's current level of that skill.
 */
using System;
using Spine;
using UnityEngine;

namespace hero
{
  public class Hero_Skill : MonoBehaviour
  {
    [SerializeField] GameObject effSkill;
    /// <summary>
    /// Read through IsUseSkill by Hero_Control to block moving, attacking and idle actions.
    /// </summary>
    protected bool isUseSkill;
    protected Hero_Control hero_Control;
    public bool IsUseSkill { get { return isUseSkill; } }

    protected virtual void Awake()
    {
      hero_Control = GetComponent<Hero_Control>();
    }

    protected virtual void Start()
    {
    }

    public Action onUseSkill { get; set; }

    public virtual void Action(Vector3 position, float timeSkill)
    {
      effSkill.SetActive(true);
      effSkill.GetComponent<Effect>().Life(timeSkill);
      if (onUseSkill != null) { onUseSkill.Invoke(); }
    }

    public virtual void ResetParam()
    {
      effSkill.SetActive(false);
      isUseSkill = false;
    }

    protected float GetValueOfSkill(int skillIndex)
    {
      return PropertySkillHero.GetPropertySkill(hero_Control.typeHero, skillIndex, hero_Control.GetLevelSkill(skillIndex));
    }
  }
}
