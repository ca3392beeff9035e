using UnityEngine;

/// <summary>
/// The hero as the skill buttons and the pet see it; hero.Hero_Sub forwards it to the hero's controller.
/// </summary>
public interface IHero : ICharacter
{
    HeroData heroData { get; }
    SkillHero SkillHero { get; }
    bool canControl { get; }
    Vector3 posStand { get; set; }
}
