/*
 * Scales a background once at Start so it covers the screen when the device aspect differs from
 * the design aspect on MultiScreenCamera.
 */
using UnityEngine;

public class MultiScreenBG : MonoBehaviour
{
    [SerializeField]
    private MultiScreenCamera cameraMul;

    private Vector3 scale;
    private Vector2 width_height
    {
        get
        {
            return cameraMul.width_height;
        }
    }

    private void Awake()
    {
        GetParam();
    }
    void Start()
    {
        Anchor();
    }

    private void GetParam()
    {
        scale = transform.localScale;
    }

    private void Anchor() {
        // r1 is design aspect over screen aspect. A 16:9 design on a 4:3 screen gives 1.78/1.33 ≈
        // 1.33, which raises the height; a wider screen gives r1 < 1, and dividing by it enlarges
        // the width.
        float r1 = ((width_height.x/ width_height.y ) * Screen.height * 1) / Screen.width;
        Vector3 s = scale;
        if (r1 > 1)
        {
            s.y *= r1;
        }
        else {
            s.x /= r1;
        }
        transform.localScale = s;
    }
}
