/*
 * Keeps the wave-info panel beside a target every frame, placing it 4 units to whichever side
 * faces posCam.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_Follow : MonoBehaviour
    {
        [SerializeField] private Transform posCam;
        private Transform target;
        private Vector3 offset;
        public void Follow(Transform target)
        {
            this.target = target;
            Anchor();
        }
        private void Update()
        {
            Anchor();
        }

        private void Anchor()
        {
            if (target)
            {
                transform.position = GetPositionFollow(target.transform.position);
            }

        }
        private Vector3 GetPositionFollow(Vector3 posTarget)
        {
            // Example: a target at x 2 with posCam at x 5 gives offset +4, so the panel sits at x
            // 6. The y and z offsets stay 0.
            offset.x = posTarget.x < posCam.position.x ? 4 : -4;
            return posTarget + offset;
        }
    }
}
