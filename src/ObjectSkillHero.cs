/*
 * Drag object for a hero skill. Action converts its position from the UI camera into the main
 * camera's world space, moves there, passes that point to onAction and hides. Cancel hides it
 * without firing.
 */
using UnityEngine;

public class ObjectSkillHero : MonoBehaviour, IAddition
{
    private System.Action<Vector3> _onAction = null;
    public System.Action<Vector3> onAction { get { return _onAction; } set { _onAction = value; } }

    public void Action()
    {
        Camera cameraMain = CameraManager.GetCamera("main");
        Camera cameraUI = CameraManager.GetCamera("ui");

        // Maps the UI world position to screen pixels, then to main-camera world space, so the
        // skill lands under the same screen spot.
        Vector3 pos = cameraMain.ScreenToWorldPoint(cameraUI.WorldToScreenPoint(transform.position));
        transform.position = pos;
        if(onAction != null) onAction(pos);

        gameObject.SetActive(false);
    }

    public void OnDrag()
    {
        
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
