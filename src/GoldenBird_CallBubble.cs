/*
 * Shows a speech bubble when the bird's bubble Spine event fires and hides it when the awake
 * animation completes.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class GoldenBird_CallBubble : MonoBehaviour
{


	[SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateAwake;

	[SerializeField]
    [SpineEvent("", "", true, false)]
    private string eventBubble;

	[SerializeField] private GameObject bubble;

	private GoldenBird_Control goldenBird_Control;

    private void Awake()
    {
        goldenBird_Control = GetComponent<GoldenBird_Control>();
    }

    private void Start()
    {
		goldenBird_Control.AddEvent(OnEvent);
		goldenBird_Control.AddEventComplete(OnComplete);
	}

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
		// The event name alone is checked, so any animation carrying it shows the bubble.
		if(e.Data.Name == eventBubble) {
			bubble.SetActive(true);

		}
    }
	private void OnComplete(TrackEntry trackEntry)
    {
		// Completion is the only place the bubble is hidden.
		if(trackEntry.Animation.Name == stateAwake) {
			bubble.SetActive(false);
		}
    }


}
