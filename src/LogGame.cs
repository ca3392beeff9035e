/*
 * Refreshes an FPS readout about once a second from the unscaled time of that single frame; e.g.
 * 0.016s shows "FPS 62".
 */
using UnityEngine;
using TMPro;

public class LogGame : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro textMesh;
    private float t;
    private void Update()
    {
        if (t < 1)
        {
            t += Time.deltaTime;
            return;
        }
        t = 0;
        textMesh.text = "FPS " + (int)(1 / Time.unscaledDeltaTime);
    }
}
