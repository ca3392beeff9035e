/*
 * Routes button events to UnityEvents listed per event type, gated by an optional rules delegate.
 * Releasing the configured key also fires every listed UnityEvent, but only when the collider
 * found at the object's position is this button's own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
namespace UIButton
{
    [RequireComponent(typeof(Collider2D))]
    public class ButtonEvent : MonoBehaviour,IButtonEvent
    {
        [SerializeField] KeyCode keyCode;
        [SerializeField] List<PackEventButton> listPackEventButton = new List<PackEventButton>();
        /// <summary>
        /// A multicast Func&lt;bool&gt; returns only the last handler's result when invoked, so
        /// when several handlers are added with +=, the last one decides.
        /// </summary>
        public Func<bool> rules = null; 

        Collider2D col;

        public void OnEvent(TypeEvent typeEvent)
        {
            // The rules check runs once, and only packs whose typeEvent matches are invoked.
            if(rules == null || rules())
                for(int i=0; i<listPackEventButton.Count; i++){
                    if(typeEvent == listPackEventButton[i].typeEvent){
                        listPackEventButton[i].onEvent.Invoke();
                    }
                }
        }
        public void AddPackEvent(PackEventButton pack){
            // The duplicate check is by reference, since PackEventButton defines no Equals, so a
            // pack built by the overload below always passes it.
            if(!listPackEventButton.Contains(pack)){
                listPackEventButton.Add(pack);
            }
        }
        public void AddPackEvent(TypeEvent typeEvent, UnityEvent onEvent){
            PackEventButton pack = new PackEventButton(typeEvent, onEvent);
            AddPackEvent(pack);
        }

        void Start()
        {
            // HasBoxAhead compares against this cached collider.
            col = GetComponent<Collider2D>();
        }

        void Update()
        {
            if(Input.GetKeyUp(keyCode)){
                if(!HasBoxAhead()){
                    if(rules == null || rules())
                        for(int i=0; i<listPackEventButton.Count; i++){
                            listPackEventButton[i].onEvent.Invoke();
                        }
                }
            }
        }
        
        bool HasBoxAhead(){
            // True when StaticFunc.GetObjAtPosition returns any collider other than this button's
            // own.
            return StaticFunc.GetObjAtPosition<Collider2D>(transform.position) != col;
        }
    }
    [Serializable]
    public class PackEventButton{
        public TypeEvent typeEvent;
        public UnityEvent onEvent;
        public PackEventButton(TypeEvent typeEvent, UnityEvent onEvent)
        {
            this.typeEvent = typeEvent;
            this.onEvent = onEvent;
        }
    }
}
