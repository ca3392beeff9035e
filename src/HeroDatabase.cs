using UnityEngine;

/// <summary>
/// A hero's menu data (Resources "Heroes/...").
/// </summary>
public class HeroDatabase : ScriptableObject
{
    public hero.TypeHero typeHero;
    public Sprite iconHero;
}
