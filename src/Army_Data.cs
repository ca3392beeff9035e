using UnityEngine;

/// <summary>
/// The stats of a unit on the player's side. Setting Level loads that level's data through
/// SetDataWithLevel, which each kind of unit supplies.
/// </summary>
public class Army_Data : Character_Data
{
    [SerializeField] protected ArmyData[] data;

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
    /// Starts a life at the level set (at least 1) when the unit has its own data by level; a
    /// subclass may set the level here instead, which loads the data.
    /// </summary>
    public virtual void Init()
    {
        if (data != null && data.Length > 0) Level = Mathf.Max(level, 1);
    }

    /// <summary>
    /// The level's own copy of data (the last one above them).
    /// </summary>
    public virtual void SetDataWithLevel(int level)
    {
        armyData = (ArmyData)data[Mathf.Min(level, data.Length) - 1].Clone();
        speedMoveMaster = armyData.speedMove;
    }
}
