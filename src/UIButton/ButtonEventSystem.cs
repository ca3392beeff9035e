/*
 * Turns left-mouse input into button events. Each frame it raycasts from the registered cameras,
 * remembers the collider hit on press, and sends down, upOverStay, upOver, up and exit to every
 * IButtonEvent component on that collider. Cameras are kept sorted by descending depth, so the
 * topmost camera is tried first and also supplies world positions. Instance is set in Awake, and
 * AddCamera does nothing before that.
 */
using System.Collections.Generic;
using UnityEngine;
namespace UIButton
{
    public class ButtonEventSystem : MonoBehaviour
    {
        public static ButtonEventSystem Instance;
        void Awake()
        {
            Instance = this;
        }
        [SerializeField] List<Camera> listCamera = new List<Camera>();

        void Update()
        {
            GetEvent();
        }
        /// <summary>
        /// Static entry point for other components; it is ignored while Instance is unset.
        /// </summary>
        public static void AddCamera(Camera camera){
            if(Instance)
                Instance.AddCameraToList(camera);
        }
        public void AddCameraToList(Camera camera){
            if(!listCamera.Contains(camera)){
                listCamera.Add(camera);
            }
            // Sorts on every add, and negating the comparison gives descending depth: depths 0, 5,
            // 2 become 5, 2, 0.
            listCamera.Sort((x, y) => -x.depth.CompareTo(y.depth));
        }
        /// <summary>
        /// Uses the first, highest-depth camera, so at least one camera must be registered.
        /// </summary>
        Vector3 mousePos => listCamera[0].ScreenToWorldPoint(Input.mousePosition);

        Collider2D colSave;
        Vector3 downPos;
        bool isHold = false;
        /// <summary>
        /// Lets exit fire only once per press.
        /// </summary>
        bool isExit;
        /// <summary>
        /// Gates upOverStay and stays true only while the pointer keeps within 0.5 world units of
        /// the press point.
        /// </summary>
        bool isUpStay;
        void GetEvent(){
            // A press resets all per-press flags and saves the hit collider even when it has no
            // IButtonEvent.
            if(Down()){
                isHold = true;
                isExit = true;
                isUpStay = true;
                downPos = mousePos;
                Collider2D col = GetCol();
                colSave = col;
                if(col && col.GetComponent<IButtonEvent>() != null){
                    foreach(var buttonEvent in col.GetComponents<IButtonEvent>()){
                        buttonEvent.OnEvent(TypeEvent.down);
                    }
                }
            }
            // On release, upOver and then upOverStay (short presses only) go out only if the
            // pointer is still over the pressed collider, and up goes to the pressed collider
            // after them.
            if(Up()) {
                isHold = false;
                if(colSave != null){
                    Collider2D col = GetCol();
                    if(colSave == col && col.GetComponent<IButtonEvent>() != null){
                        foreach(var buttonEvent in colSave.GetComponents<IButtonEvent>()){
                            buttonEvent.OnEvent(TypeEvent.upOver);
                        }
                        if(isUpStay)
                            foreach(var buttonEvent in colSave.GetComponents<IButtonEvent>()){
                                buttonEvent.OnEvent(TypeEvent.upOverStay);
                            }
                    }

                    if(colSave.GetComponent<IButtonEvent>() != null){
                        foreach(var buttonEvent in colSave.GetComponents<IButtonEvent>()){
                            buttonEvent.OnEvent(TypeEvent.up);
                        }
                    }
                    colSave = null;
                }
                
            }
            // Runs from the press frame up to the release frame but not on it, because Up clears
            // isHold first.
            if(Hold()){
                if(colSave != null){
                    Collider2D col = GetCol();
                    if(isExit && col != colSave){
                        foreach(var buttonEvent in colSave.GetComponents<IButtonEvent>()){
                            buttonEvent.OnEvent(TypeEvent.exit);
                        }
                        isExit = false;
                    }
                }
                // Once the pointer has moved more than 0.5 units, upOverStay stays cancelled for
                // the rest of the press, even if the pointer comes back.
                if(Vector3.Distance(downPos, mousePos) > 0.5f){
                    isUpStay = false;
                }
            }
        }
        Collider2D GetCol(){
            // Cameras are tried in depth order, and the first 2D raycast hit wins.
            for(int i=0; i<listCamera.Count; i++){
                Ray ray = listCamera[i].ScreenPointToRay(Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
                if(hit.collider){
                    return hit.collider;
                }
            }
            return null;
        }
        bool Down(){
            return Input.GetMouseButtonDown(0);
        }
        bool Up(){
            return Input.GetMouseButtonUp(0);
        }
        bool Hold(){
            return isHold;
        }
        /// <summary>
        /// Ends the hold when focus is gained or lost, while colSave stays as it is.
        /// </summary>
        void OnApplicationFocus() {
            isHold = false;
        }
    }
}
