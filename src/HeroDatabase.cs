using UnityEngine;

/// <summary>
/// A hero's menu data (Resources "Heroes/&lt;TypeHero&gt;", also found as "&lt;TypeHero&gt;"). Skills are
/// indexed 0..2, as the heroes' skill levels are.
/// </summary>
public class HeroDatabase : ScriptableObject
{
    public hero.TypeHero typeHero;
    public Sprite iconHero, iconHeroInShop, largeIconHero;
    public string nameHero, story;
    public string[] nameSkills, describeSkills, describeIntrinsics;
    public Sprite[] iconLargeSkills;
    /// <summary>
    /// What a skill button drags onto the map (none: the skill is cast at once).
    /// </summary>
    public GameObject objSkill1, objSkill2;
}
