/*
 * Fills the panel with one pooled icon-and-count item for each enemy entry in the wave, laid out
 * five to a row.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace showInfoWave
{
    public class InfoWave_SetupInfo : MonoBehaviour
    {
        [SerializeField] private GameObject itemInfoSource;
        [SerializeField] private Transform allItemInfo;
        private List<GameObject> listItemInfo = new List<GameObject>();

        public void SetUpInfo(InfoItemEmemyInWave[] infos)
        {
            // Every existing item is hidden first, so items left over from a longer earlier wave
            // stay hidden.
            for (int i = 0; i < listItemInfo.Count; i++)
            {
                listItemInfo[i].SetActive(false);
            }
            for (int i = 0; i < infos.Length; i++)
            {
                var itemInfo = StaticFunc.PoolingObj(listItemInfo, itemInfoSource);
                itemInfo.SetActive(true);
                itemInfo.transform.SetParent(allItemInfo);
                itemInfo.GetComponent<ItemInfoEnemy>().Setup(infos[i].count, infos[i].icon);
                // Integer division picks the row and the remainder picks the column, so entry 7
                // goes to column 2 at y -0.7.
                itemInfo.transform.localPosition = new Vector3(i % 5, -i / 5 * 0.7f, 0);
            }

        }
    }
    public class InfoItemEmemyInWave
    {
        public int count;
        public Sprite icon;


    }
}
