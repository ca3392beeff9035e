/// <summary>
/// Enemy control that starts the tower-locking loop on Init, blocks movement and attacks while the
/// lock animation plays, and clears the lock flag when the enemy is destroyed so a reused instance
/// starts clean.
/// </summary>
public class EnemyLockTower_Control : Enemy_Control {

    private Enemy_LockTower enemy_LockTower;

    protected override void Awake() {
        base.Awake();
        enemy_LockTower = GetComponent<Enemy_LockTower>();
    }

    public override void Init() {
        base.Init();
        enemy_LockTower.Init();
    }

    public override bool canAttack {
        get {
            return base.canAttack && !enemy_LockTower.IsAction;
        }
    }

    public override bool canMove {
        get {
            return base.canMove && !enemy_LockTower.IsAction;
        }
    }

	public override void DestroyCharacter()
	{
        base.DestroyCharacter();
        enemy_LockTower.ResetParam();
	}
}
