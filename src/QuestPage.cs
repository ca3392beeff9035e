/*
 * Lists the unclaimed quests loaded from one Resources folder, numbered from 1 upward. It also
 * records whether any of them can be claimed, for BoardQuest's badge.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestPage : MonoBehaviour
{
    [SerializeField] private string path;
    [SerializeField] private Transform listItemObj;
    [SerializeField] private GameObject itemQuestSource;
    [SerializeField] GameObject content;
    [SerializeField] GameObject noticeObj;
    [SerializeField] BoardQuest boardQuest;
    QuestData[] q;
    /// <summary>
    /// Loaded once, then sorted by the number left after removing Quest from each asset name, so
    /// Quest10 follows Quest2. A name containing other text makes int.Parse throw.
    /// </summary>
    QuestData[] questDatas
    {
        get
        {
            if (q == null)
            {
                q = Resources.LoadAll<QuestData>(path);
                List<QuestData> l = new List<QuestData>(q);
                l.Sort((x, y) => int.Parse(x.name.Replace("Quest", "")).CompareTo(int.Parse(y.name.Replace("Quest", ""))));
                q = l.ToArray();
            }   
            return q;
        }
    }
    private List<GameObject> listItemQuest = new List<GameObject>();
    bool hasClaim;
    public bool HasClaim
    {
        get
        {
            return hasClaim;
        }
    }
    public void Setup()
    {
        QuestData[] datas = questDatas;
        for (int i = 0; i < listItemQuest.Count; i++)
        {
            listItemQuest[i].SetActive(false);
        }

        hasClaim = false;
        int count = 0;
        for (int i = 0; i < datas.Length; i ++)
        {
            if (!datas[i].claim)
            {
                count++;
                GameObject obj = StaticFunc.PoolingObj(listItemQuest, itemQuestSource);
                obj.SetActive(true);
                obj.transform.SetParent(listItemObj);
                // Rows are 2 units apart in placement order, so the third unclaimed quest sits at
                // y = -4.
                obj.transform.localPosition = new Vector3(0, (count - 1) * -2, 0);
                ItemQuest itemQuest = obj.GetComponent<ItemQuest>();
                // After a claim, the rebuilt list drops that quest and renumbers the rest, and the
                // board's badge is recomputed.
                itemQuest.Setup(count, datas[i], () => 
                {
                    Setup();
                    boardQuest.ShowNotice();
                });

                hasClaim = hasClaim || itemQuest.CanClaim;
            }
        }
        Vector3 scale = content.transform.localScale;
        // Background height grows with the row count but never drops below 14: 5 rows give 10 /
        // 0.64 + 1 = 16.625, and its y then becomes 4.5 - 0.32 * 16.625 = -0.82.
        scale.y = count * 2 / 0.64f + 1;
        scale.y = Mathf.Max(scale.y, 14);
        content.transform.localScale = scale;
        Vector3 pos = content.transform.localPosition;
        pos.y = 4.5f - (0.32f * content.transform.localScale.y);
        content.transform.localPosition = pos;
        noticeObj.SetActive(hasClaim);
    }
}
