/*
 * Logs a message, then fires the UnityEvent wired up in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonCallEvent : MonoBehaviour {

    [SerializeField]
    private UnityEvent unityEvent;

    public void CallEvent() {
        Debug.Log("Call Event");
        unityEvent.Invoke();
    }
}
