/*
 * Exposes a hero through IHero by forwarding the range display, hero data, skills, voice and type
 * to the Hero_Control on the same object.
 */
using UnityEngine;

namespace hero
{
  public class Hero_Sub : Army_Sub, IHero
  {
    Hero_Control hero_Control;

    protected override void Awake()
    {
      base.Awake();
      hero_Control = GetComponent<Hero_Control>();
    }

    public void ShowRanger(bool show)
    {
      hero_Control.ShowRanger(show);
    }

    public HeroData heroData { get { return hero_Control.heroData; } }
    public SkillHero SkillHero { get { return hero_Control.SkillHero; } }
    public string soundVoice { get { return hero_Control.soundVoice; } }
    public TypeHero typeHero { get { return hero_Control.typeHero; } }
  }
}
