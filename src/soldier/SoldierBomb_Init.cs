/*
 * Spawns a soldier at a point. It starts the init animation, waits for the end of the frame, and
 * then initialises the soldier at the given level, places it, shows a spawn effect and starts its
 * limited lifetime. That lifetime comes from SoldierGirlDefense_Life, which must be on the same
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace soldier
{
    public class SoldierBomb_Init : MonoBehaviour
    {
        [SerializeField, SpineAnimation] private string stateInit;
        private Soldier_Control soldier_Control;
        private SoldierGirlDefense_Life soldierGirlDefense_Life;
        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
            soldierGirlDefense_Life = GetComponent<SoldierGirlDefense_Life>();
        }

        public void Init(Vector3 pos, int levelInit)
        {
            StartCoroutine(InitControl(pos, levelInit));
        }

        private IEnumerator InitControl(Vector3 pos, int levelInit)
        {
            // z takes the y value, so depth order follows height on screen.
            pos.z = pos.y;
            soldier_Control.CallAnimation(stateInit, true);
            yield return new WaitForEndOfFrame();
            soldier_Control.Init();
            // Setting Level after Init also refills health and applies the matching skin through
            // Soldier_Control.
            soldier_Control.Level = levelInit;
            transform.position = pos;
            soldier_Control.posStand = pos;
            GameObject effInit = CallEffect.Call(12);
            effInit.SetActive(true);
            effInit.transform.position = pos + new Vector3(0, 0, -0.1f);
            soldierGirlDefense_Life.CountLife();
        }
    }
}
