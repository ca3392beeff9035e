/*
 * Initializes a map unit through its Character_Control and loops its idle animation; Init depends
 * on Awake having already looked up the controller.
 */
using UnityEngine;
using Spine.Unity;

public class CharacterInMap_Init : MonoBehaviour
{
    [SerializeField, SpineAnimation] private string stateIdle;

    private Character_Control character_Control;


    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    public virtual void Init()
    {
        character_Control.Init();
        character_Control.CallAnimation(stateIdle, true);
    }
}
