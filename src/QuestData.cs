using UnityEngine;

/// <summary>
/// A quest: an asset "Quest&lt;n&gt;" in the folder its QuestPage loads.
/// </summary>
public class QuestData : ScriptableObject
{
    public enum Progress { mapsWon, stars }

    public string questName;
    public Progress progress;
    public int max;
    public int bonus;

    /// <summary>
    /// The count so far from the saved progress, never above max.
    /// </summary>
    public int Getcurrent()
    {
        int current = progress == Progress.mapsWon ? StaticData.mapCurrent - 1
            : StaticData.GetStars(1) + StaticData.GetStars(2) + StaticData.GetStars(3);
        return Mathf.Min(current, max);
    }

    /// <summary>
    /// Saved under the asset's name, so a claimed quest stays claimed.
    /// </summary>
    public bool claim
    {
        get { return SavePrefs.GetInt("ClaimQuest" + name, 0) == 1; }
        set { SavePrefs.SetInt("ClaimQuest" + name, value ? 1 : 0); }
    }
}
