/// <summary>
/// A hero's battle stats at a level (Resources "&lt;TypeHero&gt;/Level&lt;n&gt;"): besides the unit's, how long
/// each skill lasts and reloads, how many charges it holds, and the time a dead hero takes to
/// revive.
/// </summary>
public class HeroData : ArmyData
{
    public float timeSkill1, timeSkill2;
    public float timeReloadSkill1, timeReloadSkill2;
    public int countMaxSkill1 = 1, countMaxSkill2 = 1;
    public float timeReborn;
}
