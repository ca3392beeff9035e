/// <summary>
/// The stats of a unit on the player's side. Setting Level loads that level's data through
/// SetDataWithLevel, which each kind of unit supplies.
/// </summary>
public class Army_Data : Character_Data
{
    private int level;

    public ArmyData armyData { get; set; }

    public override CharacterData characterData => armyData;

    /// <summary>
    /// The move speed of the level before any bonus.
    /// </summary>
    public float speedMoveMaster { get; set; }

    public int Level
    {
        get => level;
        set
        {
            level = value;
            SetDataWithLevel(value);
        }
    }

    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Starts a life; a subclass sets the level here, which loads the data.
    /// </summary>
    public virtual void Init()
    {
    }

    public virtual void SetDataWithLevel(int level)
    {
    }
}
