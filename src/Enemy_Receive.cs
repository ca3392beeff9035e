/// <summary>
/// An enemy's hit intake, with its controller at hand for subclasses.
/// </summary>
public class Enemy_Receive : Character_Receive
{
    protected Enemy_Control enemy_Control;

    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }
}
