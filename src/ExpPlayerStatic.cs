/*
 * Holds a static change event for player experience and level; each mutator writes through
 * StaticData and then notifies every subscriber.
 */
using UnityEngine;

public class ExpPlayerStatic : MonoBehaviour {
    static System.Action onChange;
    public static void AddEventOnChange(System.Action action) {
        // Runs the new subscriber once right away so it starts from the current stored values.
        action();
        onChange += action;
    }
    public static void RemoveEventOnChange(System.Action action) {
        onChange -= action;
    }
    public static void AddExp(int exp) {
        StaticData.SetExpExtraPlayer(StaticData.GetExpExtraPlayer() + exp);
        InvokeOnChange();
    }
    public static void AddLevel() {
        StaticData.SetLevelPlayer(StaticData.GetLevelPlayer() + 1);
        InvokeOnChange();
    }
    public static void SetLevel(int level) {
        StaticData.SetLevelPlayer(level);
        InvokeOnChange();
    }
    static void InvokeOnChange() {
        if (onChange != null) {
            onChange();
        }
    }
}
