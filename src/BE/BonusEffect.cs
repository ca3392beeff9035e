/*
 * Flies an icon from a fixed start point to a target transform in half a second, following the
 * target if it moves, then removes itself and runs the optional callback; ShowStatic builds the
 * whole object.
 */
using System;
using UnityEngine;

namespace BE
{
    /// <summary>
    /// An icon that flies from one place to another, then runs a callback.
    /// </summary>
    public class BonusEffect : MonoBehaviour
    {
        const float duration = 0.5f;
        private Vector3 from;
        private Transform to;
        private Action onArrive;
        private float time;

        /// <summary>
        /// onArrive may be null.
        /// </summary>
        public static void ShowStatic(Transform from, Transform to, Sprite icon, Action onArrive)
        {
            GameObject obj = new GameObject("BonusEffect");
            obj.transform.position = from.position;
            obj.AddComponent<SpriteRenderer>().sprite = icon;
            BonusEffect effect = obj.AddComponent<BonusEffect>();
            effect.from = from.position;
            effect.to = to;
            effect.onArrive = onArrive;
        }

        private void Update()
        {
            // Unscaled time keeps it flying while the game's time scale is 0.
            time += Time.unscaledDeltaTime;
            transform.position = Vector3.Lerp(from, to.position, time / duration);
            if (time >= duration)
            {
                // Destroy waits until the frame ends, so the callback below still runs here.
                Destroy(gameObject);
                onArrive?.Invoke();
            }
        }
    }
}
