/*
 * Keeps a sibling ExpPlayer in step with stored level and experience by subscribing on Start,
 * which also runs Setup once, and unsubscribing on destroy.
 */
using UnityEngine;

public class ExpPlayerCatchEvent : MonoBehaviour {
    ExpPlayer expPlayer;
    void Awake() {
        expPlayer = GetComponent<ExpPlayer>();
    }
    void Start() {
        ExpPlayerStatic.AddEventOnChange(Setup);
    }
    void OnDestroy() {
        ExpPlayerStatic.RemoveEventOnChange(Setup);
    }
    void Setup() {
        expPlayer.Setup(StaticData.GetLevelPlayer(), StaticData.GetExpExtraPlayer());
    }
}
