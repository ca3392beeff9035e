/*
 * World-space slider built from two BoxCollider2D objects. Each frame, a mouse press that lands on
 * the handle or background starts a drag, and the mouse position, projected onto one axis between
 * the background ends, becomes a value. The Value setter clamps it, snaps it to step, raises
 * onChange and moves the handle to match.
 */
using UnityEngine;

public class Slider : MonoBehaviour
{
    [Header("Object")]

    [SerializeField]
    private Camera cameraView;

    [SerializeField]
    private BoxCollider2D handleBox;
    [SerializeField]
    private BoxCollider2D backgroundBox;

    [SerializeField]
    private DirectionSlider directionSlider;

    [Header("Parameter")]

    [SerializeField]
    private bool showGizmos = true;

    /// <summary>
    /// Raised by every Value assignment, twice per dragged frame, even when the value is unchanged.
    /// </summary>
    public System.Action<float> onChange;

    public float maxValue = 1;
    public float minValue = 0;
    public float step = 0.1f;

    private float value;
    public float Value {
        get
        {
            return value;
        }

        set
        {
            // Clamped to minValue..maxValue, then snapped to the nearest multiple of step; e.g.
            // with step 0.1, 0.46 becomes 0.5.
            this.value = Mathf.Min(value, maxValue);
            this.value = Mathf.Max(this.value,minValue);

            this.value = Mathf.RoundToInt(this.value / step) * step;

            if (onChange != null) onChange(this.value);

            // Interpolates across the track on a 0..maxValue scale: value 0 gives minX and
            // maxValue gives maxX. Example: maxValue 1, value 0.25, minX -2, maxX 2 gives x =
            // (-1.5 + 0.5)/1 = -1. GetPositionHandle then replaces z.
            Vector3 p = new Vector3(minX * (maxValue - this.value) + maxX * (this.value), minY * (maxValue - this.value) + maxY * (this.value), startPosition.z)/maxValue;
            handleBox.transform.localPosition = GetPositionHandle(p);
        }
    }

    private Vector3 startPosition;

    private void Start()
    {
        // Rest position of the handle; the axis it doesn't slide along stays locked to this, so
        // setting Value before Start locks that axis to 0.
        startPosition = handleBox.transform.localPosition;

    }

    void Update()
    {
        Scroll();
    }

    bool holdHandle;

    Vector3 offset;

    void Scroll()
    {
        Vector3 mPos = cameraView.ScreenToWorldPoint(Input.mousePosition);

        // Only a press that starts on the handle or the background begins a drag, and the drag
        // lasts until release even if the pointer leaves the slider.
        if (Input.GetMouseButtonDown(0))
        {
            // The first hit must be a BoxCollider2D or nothing; any other collider type makes the
            // cast throw.
            BoxCollider2D col = (BoxCollider2D)GetCol();
            if (col == handleBox)
            {
                holdHandle = true;
                // Keeping the grab offset stops the handle from jumping so its center sits under
                // the cursor.
                offset = mPos - handleBox.transform.localPosition;
            }
            else if (col == backgroundBox) {
                holdHandle = true;
                //hack
                offset = transform.position;
            }
        }

        if (holdHandle)
        {
            // The pointer, minus the offset, is flattened onto the slide axis and then turned into
            // a value.
            mPos = mPos - offset;
            mPos = GetPositionHandle(mPos);
            float v = GetValueFromPosition(mPos);

            Value = Mathf.Min(v, maxValue);
            Value = Mathf.Max(v, 0);

        }

        if (Input.GetMouseButtonUp(0))
        {
            holdHandle = false;
        }
    }

    private Collider2D GetCol() {
        RaycastHit2D[] hit2D = new RaycastHit2D[1];
        Ray ray = cameraView.ScreenPointToRay(Input.mousePosition);
        // Casts a 2D ray up to 100 units from the camera ray's origin along its direction and
        // keeps only the first hit.
        if (Physics2D.RaycastNonAlloc(ray.origin, ray.direction, hit2D, 100) > 0)
        {
            return hit2D[0].collider;
        }
        return null;
    }

    private Vector3 GetPositionHandle(Vector3 position) {
        position.z = handleBox.transform.localPosition.z;
        // zendtal slides along x with y locked; every other DirectionSlider value slides along y
        // with x locked.
        if (directionSlider == DirectionSlider.zendtal)
        {
            position.y = startPosition.y;
        }
        else
        {
            position.x = startPosition.x;
        }
        return position;
    }
    private float GetValueFromPosition(Vector3 position)
    {
        float v=0;
        //v ranger :0..maxValue
        if (directionSlider == DirectionSlider.zendtal)
        {
            // Inverse of the setter's mapping: minX gives 0 and maxX gives maxValue. Example: x 0,
            // minX -2, maxX 2, maxValue 1 gives (0 + 2)/4 = 0.5. Points past the ends give
            // out-of-range values for the setter to clamp.
            v = ((position.x * maxValue - minX * maxValue) / (maxX - minX));
        }
        else
        {
            v = ((position.y * maxValue - minY * maxValue) / (maxY - minY));
        }
        return v;
    }

    //pivot in backgroud object
    private float minX {
        get {
            // Track ends are inset by half the handle size so the handle stays within the
            // background. Example: background width 4 at x 0 with handle width 1 gives minX -1.5
            // and maxX 1.5. Collider sizes are used without scale.
            return backgroundBox.transform.localPosition.x - backgroundBox.size.x / 2 + handleBox.size.x / 2;
        }
    }
    private float maxX
    {
        get
        {
            return backgroundBox.transform.localPosition.x + backgroundBox.size.x / 2 - handleBox.size.x / 2;
        }
    }
    private float minY
    {
        get
        {
            return backgroundBox.transform.localPosition.y - backgroundBox.size.y / 2 + handleBox.size.y / 2;
        }
    }
    private float maxY
    {
        get
        {
            return backgroundBox.transform.localPosition.y + backgroundBox.size.y / 2 - handleBox.size.y / 2;
        }
    }


    private void OnDrawGizmos()
    {
        if (!showGizmos) return;
        if (backgroundBox)
        {
            Gizmos.color = Color.yellow;
            // Gizmo sizes multiply collider size by local scale only, so parent scaling isn't
            // shown.
            Gizmos.DrawCube(backgroundBox.bounds.center, new Vector3(backgroundBox.size.x * backgroundBox.transform.localScale.x, backgroundBox.size.y * backgroundBox.transform.localScale.y, 1));
        }
        if (handleBox)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawCube(handleBox.bounds.center, new Vector3(handleBox.size.x * handleBox.transform.localScale.x, handleBox.size.y * handleBox.transform.localScale.y, 1));
        }
    }
}
