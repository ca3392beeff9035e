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

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    protected virtual bool canAction => army_Control.isLife() && !army_Control.hasOpponent && transform.position == army_Control.posStand;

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
