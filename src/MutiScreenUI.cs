/*
 * At Start, moves an object so it keeps its design-time gap to one vertical and one horizontal
 * screen edge after MultiScreenCamera has resized the view.
 */
using UnityEngine;

public class MutiScreenUI : MonoBehaviour
{
    [SerializeField]
    private MultiScreenCamera cameraMul;

    public enum AnchorType {
        top,bot,left,right
    }

    [SerializeField]
    private AnchorType anchorTypeVertical;

    [SerializeField]
    private AnchorType anchorTypeHorizoltal;


    void Start()
    {
        Anchor();
    }

    /// <summary>
    /// Depends on MultiScreenCamera.Awake having stored sizeInit and changed the size; this holds
    /// because Start runs after the scene's Awakes. Picking left or right for the vertical setting,
    /// or top or bot for the horizontal one, leaves that axis unmoved.
    /// </summary>
    private void Anchor() {
        float d = 0;
        Vector3 p = transform.position;
        if (anchorTypeVertical == AnchorType.top)
        {
            // d is the gap to the design top edge (camera y + sizeInit), reapplied below the
            // current top edge. Example: camera at 0, size 5 growing to 6, object at 4 gives d = 1
            // and a new y of 5.
            d = cameraMul.transform.position.y + cameraMul.sizeInit - p.y;
            p.y = cameraMul.transform.position.y+cameraMul.cam.orthographicSize-d;
            transform.position = p;
        }
        else if (anchorTypeVertical == AnchorType.bot)
        {
            d = cameraMul.transform.position.y - cameraMul.sizeInit - p.y;
            p.y = cameraMul.transform.position.y - cameraMul.cam.orthographicSize - d;
            transform.position = p;
        }

        // r1 (real aspect) and r2 (design aspect) turn half-heights into half-widths for the
        // current and the design view.
        float r1 = Screen.width*1f / Screen.height;
        float r2 = cameraMul.width_height.x / cameraMul.width_height.y;
        if (anchorTypeHorizoltal == AnchorType.right) {
            // Gap to the design right edge (r2 * sizeInit), reapplied from the current right edge
            // (r1 * current size).
            d = cameraMul.transform.position.x + r2 * cameraMul.sizeInit - p.x;
            p.x = cameraMul.transform.position.x + r1 * cameraMul.cam.orthographicSize - d;
            transform.position = p;
        }
        else if (anchorTypeHorizoltal == AnchorType.left)
        {
            d = cameraMul.transform.position.x - r2 * cameraMul.sizeInit - p.x;
            p.x = cameraMul.transform.position.x - r1 * cameraMul.cam.orthographicSize - d;
            transform.position = p;
        }
    }
}
