/*
 * In Awake, records the camera's initial orthographic size for the anchoring scripts and adjusts
 * the size so the design aspect width_height stays visible.
 */
using UnityEngine;

public class MultiScreenCamera : MonoBehaviour
{
    [Header("Aspect ratio:")]
    public Vector2 width_height;

    [SerializeField]
    private bool fixedSize;

    [SerializeField]
    private bool anchorHorizoltal;

    [HideInInspector]
    public Camera cam;
    [HideInInspector]
    public float sizeInit;

    private void Awake()
    {
        GetParam();
        Anchor();
    }

    private void GetParam()
    {
        cam = GetComponent<Camera>();
        sizeInit = cam.orthographicSize;
    }

    private void Anchor() {
        // Same ratio as MultiScreenBG. Above 1 the screen is narrower than the design, so the size
        // grows by r1 to keep the design width on screen.
        float r1 = ((width_height.x / width_height.y) * Screen.height * 1) / Screen.width;
        // anchorHorizoltal also applies the scaling when r1 < 1, which shrinks the view; fixedSize
        // turns scaling off in both cases.
        if (r1 > 1||anchorHorizoltal) {
            if (!fixedSize)
            {
                cam.orthographicSize = sizeInit * r1;
            }
        }
    }
}
