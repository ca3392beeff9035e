using UnityEngine;

/// <summary>
/// A hero's battle stats at a level (Resources "&lt;TypeHero&gt;/Level&lt;n&gt;"); the menu only loads it.
/// </summary>
public class HeroData : ScriptableObject
{
}
