using System.Collections.Generic;
using Firebase.Database;
using TMPro;
using UnityEngine;

/// <summary>
/// The tactics board of a map: the players' comments on it from "TacticsRoom/&lt;mode&gt;/Map&lt;n&gt;"
/// (each {"name", "comment"}), a line each.
/// </summary>
public class BoardTacticsRoom : MonoBehaviour
{
    [SerializeField] private TextMeshPro commentsText;

    /// <summary>
    /// Offline or with no comments the board stays empty.
    /// </summary>
    public void LoadComment(GameMode mode, int map)
    {
        gameObject.SetActive(true);
        commentsText.text = "";
        FirebaseDatabaseManager.Instance.DownloadDatabse("TacticsRoom/" + mode + "/Map" + map, (DataSnapshot dataSnapshot) =>
        {
            if (dataSnapshot == null) return;
            foreach (DataSnapshot comment in dataSnapshot.Children)
            {
                var entry = (Dictionary<string, object>)comment.Value;
                commentsText.text += entry["name"] + ": " + entry["comment"] + "\n";
            }
        });
    }
}
