/*
 * Serves as the single entry point for the wave-info panel. Awake finds the board, item-list and
 * follow components on the same object, and the sizing, content and target calls are passed to
 * them. Active shows or hides the whole panel.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_Control : MonoBehaviour
    {
        private InfoWave_SetupBoard infoWave_SetupBoard;
        private InfoWave_SetupInfo infoWave_SetupInfo;
        private InfoWave_Follow infoWave_Follow;

        private void Awake()
        {
            infoWave_SetupBoard = GetComponent<InfoWave_SetupBoard>();
            infoWave_SetupInfo = GetComponent<InfoWave_SetupInfo>();
            infoWave_Follow = GetComponent<InfoWave_Follow>();
        }

        public void SetSize(int x, int y)
        {
            infoWave_SetupBoard.SetSize(x, y);
        }
        public void SetUpInfo(InfoItemEmemyInWave[] infos)
        {
            infoWave_SetupInfo.SetUpInfo(infos);
        }

        public void FollowTarget(Transform target)
        {
            infoWave_Follow.Follow(target);
        }

        public void Active(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
