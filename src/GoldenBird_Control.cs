/*
 * Control for the stone bird. Awake gathers its companion components, and Init runs them in order:
 * clone the data, set full health, subscribe the wake-up to wave calls, register the bird on the
 * map, and size the range indicator.
 */
using UnityEngine;

public class GoldenBird_Control : Character_Control {

    private GoldenBird_Activation goldenBird_Activation;
	private GoldenBird_Action goldenBird_Action;
	private GoldenBird_Data goldenBird_Data;
	private Character_ShowRanger character_ShowRanger;

	protected override void Awake()
    {
        base.Awake();
        goldenBird_Activation =  GetComponent<GoldenBird_Activation>();
		goldenBird_Action = GetComponent<GoldenBird_Action>();
		goldenBird_Data = GetComponent<GoldenBird_Data>();
		character_ShowRanger = GetComponent<Character_ShowRanger>();
	}
   public override void Init()
   {
		base.Init();
		// GoldenBird_Data returns no data until Init clones it, so this runs before health and
		// range are read.
		goldenBird_Data.Init();
		Hp = MaxHp;
		goldenBird_Action.Init();
		goldenBird_Activation.Init();
		character_ShowRanger.SetRanger(characterData.ranger);
	}
	/// <summary>
	/// Lets callers toggle the range indicator sized in Init.
	/// </summary>
	public void ShowRanger(bool show)
	{
		character_ShowRanger.ShowRanger(show);
	}

}
