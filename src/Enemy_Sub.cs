/// <summary>
/// The enemy as IEnemy: forwards to its Enemy_Control.
/// </summary>
public class Enemy_Sub : Character_Sub, IEnemy
{
    private Enemy_Control enemy_Control;

    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }

    /// <summary>
    /// Called through IEnemy after placing and Init; onEndOfRoad runs once the enemy reaches the
    /// lane's last point.
    /// </summary>
    public void Move(TypeCharacterMove typeMove, int indexRoad, int indexLane, int indexPointStart, System.Action onEndOfRoad) => enemy_Control.Move(typeMove, indexRoad, indexLane, indexPointStart, onEndOfRoad);

    /// <summary>
    /// Read on each death to pay its costDie gold.
    /// </summary>
    public EnemyData enemyData => enemy_Control.enemyData;
}
