/*
 * Shows the player's experience as text, a progress bar and the armorial of the current level.
 */
using UnityEngine;
using TMPro;

public class ExpPlayer : MonoBehaviour {
    [SerializeField]
    GameObject progressBar;
    [SerializeField]
    TextMeshPro countExpText;
    [SerializeField]
    Armorial armorial;
    public void Setup(int level, int expExtra) {
        int expNextLevel = StaticData.GetExpForLevelPlayer(level);
        if (countExpText != null)
            countExpText.text = "<sprite=1> " + expExtra.ToString() + "/" + expNextLevel.ToString();
        // Bar width is the fraction of the level done, clamped to 0..1: 30 of 60 gives an x scale
        // of 0.5.
        progressBar.transform.localScale = new Vector3(Mathf.Clamp01(expExtra * 1f / expNextLevel), 1, 1);
        armorial.level = level;
    }
}
