/*
 * Gives each bird its own CharacterData copy, made in Init; characterData is null until then.
 */
using UnityEngine;

public class GoldenBird_Data : Character_Data
{

	[SerializeField]
	private CharacterData data;
	private CharacterData Data;
	public override CharacterData characterData
    {
        get
        {
			return Data;
        }
    }
	public void Init()
	{
		Data = data.Clone();
	}
}
