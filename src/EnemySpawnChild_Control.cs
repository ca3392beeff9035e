/// <summary>
/// Enemy control that starts the spawn timer on Init, keeps the enemy from moving while a spawn is
/// in progress, and stops the spawn timer when the enemy dies.
/// </summary>
public class EnemySpawnChild_Control : Enemy_Control {

    private Enemy_SpawnChild enemy_SpawnChild;

    protected override void Awake() {
        base.Awake();
        enemy_SpawnChild = GetComponent<Enemy_SpawnChild>();
    }

    public override void Init() {
        base.Init();
        enemy_SpawnChild.Init();
    }

    public bool isActionSpawn {
        get {
            return enemy_SpawnChild.IsAction;
        }
    }

    public override bool canMove {
        get {
            return base.canMove && !isActionSpawn;
        }
    }

    public override void Die() {
        base.Die();
        enemy_SpawnChild.ResetParam();
    }
}
