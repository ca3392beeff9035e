using System.Collections;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Every timeAction seconds a unit idling at its stand point plays one of its idle actions, then
/// idles again.
/// </summary>
public class Army_ActionIdle : MonoBehaviour
{
    [SerializeField, SpineAnimation] private string[] stateActions;
    [SerializeField, SpineAnimation] private string stateIdle;
    [SerializeField] private float timeAction = 6;

    private Army_Control army_Control;
    private Character_Animation character_Animation;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
        character_Animation = GetComponent<Character_Animation>();
    }

    /// <summary>
    /// Only a unit idling at its stand point, so no other clip (a teleport's end) is cut off.
    /// </summary>
    protected virtual bool canAction => army_Control.isLife() && !army_Control.hasOpponent && transform.position == army_Control.posStand && character_Animation.currentAnimation == stateIdle;

    private void OnEnable()
    {
        StartCoroutine(ActionControl());
    }

    private IEnumerator ActionControl()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeAction);
            if (!canAction) continue;
            army_Control.CallAnimation(stateActions[Random.Range(0, stateActions.Length)], false);
            army_Control.AddAnimation(stateIdle, true);
        }
    }
}
