/// <summary>
/// A kill-enemy quest flag; its button calls BoardQuestKillEnemies.SelectMap. Not a child of the
/// road, so CreatePoint does not count it.
/// </summary>
public class TargetMap_QuestKillEnemies : TargetMap_Control
{
    /// <summary>
    /// The quest opens once the map is won, i.e. the player has gone past it.
    /// </summary>
    public override bool open { get { return MapIndex < StaticData.mapCurrent; } }
}
