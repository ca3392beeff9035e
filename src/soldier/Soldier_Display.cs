/*
 * Drives a soldier's visuals: the selection marker, the level skin with a one-off effect, and a
 * timed shield effect. The shield uses a flag plus Invoke, so repeated calls extend one effect
 * instead of stacking several. ResetParam ends the shield early.
 */
using Spine.Unity;
using UnityEngine;

namespace soldier
{
    public class Soldier_Display : MonoBehaviour
    {
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        /// <summary>
        /// Indexed by level minus one, so level 1 uses skins[0], and levels must stay between 1 and
        /// skins.Length.
        /// </summary>
        [SerializeField, SpineSkin] private string[] skins;
        [SerializeField] private GameObject selectedObj;

        private void Awake()
        {
            Selected(false);
        }

        public void Selected(bool selected)
        {
            selectedObj.SetActive(selected);
        }

        public void SetSkin(int level)
        {
            GameObject flagObj = CallEffect.Call(3);
            flagObj.SetActive(true);
            flagObj.transform.SetParent(transform);
            // The effect is parented to the soldier and placed 0.1 in front on z, so it moves with
            // the soldier and draws over it.
            flagObj.transform.position = transform.position + new Vector3(0, 0, -0.1f);
            skeletonAnimation.Skeleton.SetSkin(skins[level - 1]);
        }

        private bool isHellFire;
        private GameObject effShieldHellFire;
        public void CallShieldHellFire(float time)
        {
            // Only the first call spawns the effect; later calls restart the timer. Example: a 5 s
            // call made 3 s into a 4 s shield ends it at 8 s.
            if (!isHellFire)
            {
                effShieldHellFire = CallEffect.Call(19);
                effShieldHellFire.SetActive(true);
                effShieldHellFire.transform.SetParent(transform);
                effShieldHellFire.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                isHellFire = true;
            }
            CancelInvoke("EndHellFire");
            Invoke("EndHellFire", time);
        }

        private void EndHellFire()
        {
            isHellFire = false;
            effShieldHellFire.SetActive(false);
            // Detaching the effect stops it from following this soldier once it is hidden.
            effShieldHellFire.transform.SetParent(null);
        }

        public void ResetParam()
        {
            if (isHellFire)
            {
                // The pending timer is cancelled first so it cannot fire later and hide a shield
                // started after this reset.
                CancelInvoke("EndHellFire");
                EndHellFire();
            }
        }
    }

}
