using System;

public interface IEnemy : ICharacter
{
    /// <summary>
    /// Walks lane indexLane of road indexRoad from point indexPointStart; onEndOfRoad runs at its end.
    /// </summary>
    void Move(TypeCharacterMove typeMove, int indexRoad, int indexLane, int indexPointStart, Action onEndOfRoad);
    EnemyData enemyData { get; }
}
