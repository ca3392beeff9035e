/// <summary>
/// A tower on a plot. LevelExtra1 and LevelExtra2 are the levels of its two extra upgrades.
/// </summary>
public interface ITower
{
    tower.TypeTower TypeTower { get; }
    int Level { get; set; }
    int LevelExtra1 { get; set; }
    int LevelExtra2 { get; set; }
}
