/*
 * Pet control on Army_Control. Init plays the pet's idle through Pet_OnInit and sets the range
 * circle from armyData. The voice and UI accessors pass through to Pet_Data.
 */
namespace pet
{
  public class Pet_Control : Army_Control
  {
    Pet_OnInit pet_OnInit;
    Pet_Data pet_Data;
    Character_ShowRanger character_ShowRanger;

    protected override void Awake()
    {
      base.Awake();
      pet_Data = GetComponent<Pet_Data>();
      pet_OnInit = GetComponent<Pet_OnInit>();
      character_ShowRanger = GetComponent<Character_ShowRanger>();
    }

    public override void Init()
    {
      base.Init();
      pet_OnInit.Init();
      character_ShowRanger.SetRanger(armyData.ranger);
    }

    public void ShowRanger(bool show)
    {
      character_ShowRanger.ShowRanger(show);
    }

    public string voice { get { return pet_Data.voice; } }
    /// <summary>
    /// Stored on Pet_Data; this property only forwards get and set.
    /// </summary>
    public PetUI_Control petUI_Control
    {
      get { return pet_Data.petUI_Control; }
      set { pet_Data.petUI_Control = value; }
    }
  }
}
