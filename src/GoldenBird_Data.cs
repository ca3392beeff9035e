/*
 * Gives each bird its own CharacterData copy, made in Init; characterData is null until then.
 */
using UnityEngine;

public class GoldenBird_Data : Character_Data
{

	[SerializeField]
	private CharacterData data;
	private CharacterData dataCopy;
	public override CharacterData characterData
    {
        get
        {
			return dataCopy;
        }
    }
	public void Init()
	{
		dataCopy = data.Clone();
	}
}
