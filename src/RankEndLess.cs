using System.Collections.Generic;
using Firebase.Database;
using TMPro;
using UIButton;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The endless-mode ranking: the best scores under "RankEndLess/&lt;playerId&gt;" ({"name", "score"}),
/// highest first, a row each; a row opens that player's profile.
/// </summary>
public class RankEndLess : MonoBehaviour
{
    [SerializeField] private int limited = 10;
    [SerializeField] private GameObject rowSource;
    [SerializeField] private Transform rowParent;
    [SerializeField] private BoardProfileOther boardProfileOther;

    public void Init()
    {
        FirebaseDatabaseManager.Instance.DownloadDatabseQuery("RankEndLess", "score", limited, Setup);
    }

    /// <summary>
    /// The query lists the best last; offline (null) the list stays empty.
    /// </summary>
    void Setup(DataSnapshot dataSnapshot)
    {
        if (dataSnapshot == null) return;
        List<DataSnapshot> players = new List<DataSnapshot>(dataSnapshot.Children);
        players.Reverse();
        for (int i = 0; i < players.Count; i++)
        {
            GameObject row = Instantiate(rowSource, rowParent);
            row.name = "Rank" + (i + 1);
            row.transform.localPosition = new Vector3(0, -0.8f * i, 0);
            var player = (Dictionary<string, object>)players[i].Value;
            row.GetComponent<TextMeshPro>().text = (i + 1) + ". " + player["name"] + " " + player["score"];
            string playerId = players[i].Key;
            UnityEvent onTap = new UnityEvent();
            onTap.AddListener(() => boardProfileOther.ShowProfile(playerId));
            row.GetComponent<ButtonEvent>().AddPackEvent(TypeEvent.upOver, onTap);
        }
    }
}
