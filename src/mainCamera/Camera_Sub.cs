/*
 * Shakes the camera by putting it at a random offset of up to 0.1 on x and y each frame, then
 * returns it to the position recorded in Awake.
 */
using System.Collections;
using UnityEngine;

namespace mainCamera
{
    /// <summary>
    /// The battle's main camera: Vibrate shakes it for some seconds around its resting point.
    /// </summary>
    public class Camera_Sub : MonoBehaviour
    {
        public static Camera_Sub Instance;
        private Vector3 posRest;
        private Coroutine vibrate;

        private void Awake()
        {
            Instance = this;
            posRest = transform.position;
        }

        public void Vibrate(float seconds)
        {
            // Stopping the running shake first keeps two coroutines from moving the camera at
            // once.
            if (vibrate != null) StopCoroutine(vibrate);
            vibrate = StartCoroutine(VibrateControl(seconds));
        }

        private IEnumerator VibrateControl(float seconds)
        {
            for (float t = 0; t < seconds; t += Time.deltaTime)
            {
                transform.position = posRest + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
                yield return null;
            }
            // Without this reset, the last random offset would remain.
            transform.position = posRest;
        }
    }
}
