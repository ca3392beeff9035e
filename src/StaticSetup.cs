/// <summary>
/// Shared tuning constants for tower height and how many towers may combine.
/// </summary>
public class StaticSetup {
    public static float towerHeight = 0.35f;
    public static int maxCountCombineTower = 2;
}
