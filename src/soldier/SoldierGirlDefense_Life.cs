/*
 * Gives a summoned soldier a fixed 40-second lifetime with a shrinking bar. If the soldier is
 * still alive when time runs out, it is removed with an effect. The countdown ends early, without
 * the effect, once the soldier is no longer alive, and StopCountLife cancels it from outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace soldier
{
    public class SoldierGirlDefense_Life : MonoBehaviour
    {
        [SerializeField] private GameObject lifeObj;
        private Soldier_Control soldier_Control;
        private float timeLife
        {
            get
            {
                return 40;
            }
        }
        private Coroutine countLife;

        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public void CountLife()
        {
            // The handle is kept so StopCountLife can stop this run.
            countLife = StartCoroutine(CountLifeControl());
        }

        public void StopCountLife()
        {
            if (countLife != null) StopCoroutine(countLife);
        }

        private IEnumerator CountLifeControl()
        {
            float t = timeLife;
            while (t > 0)
            {
                if (!soldier_Control.isLife())
                {
                    break;
                }
                // The bar's x scale runs from 1 down toward 0; after 30 of the 40 seconds it is
                // 0.25.
                lifeObj.transform.localScale = new Vector3(t / timeLife, 1, 1);
                t -= Time.deltaTime;
                yield return null;
            }
            // The loop also ends when the soldier dies, so this check makes sure only a soldier
            // that outlives the timer is removed here.
            if (soldier_Control.isLife())
            {
                var effDie = CallEffect.Call(12);
                effDie.SetActive(true);
                effDie.transform.position = transform.position + new Vector3(0,0,-0.1f);
                soldier_Control.DestroyCharacter();
            }
            
        }
    }
}
