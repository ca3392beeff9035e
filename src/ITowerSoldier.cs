/// <summary>
/// A barracks: its soldiers' stats by level and the plot they guard.
/// </summary>
public interface ITowerSoldier
{
    ArmyData GetDataSoldierWithLevel(int level);
    ITowerLand iTowerLand { get; }
}
