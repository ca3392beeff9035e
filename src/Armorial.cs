/*
 * Picks which prefab a sibling GameObjectRenderer shows from a serialized list, indexed by a level
 * clamped into the list's range.
 */
using UnityEngine;

public class Armorial : MonoBehaviour {
    [SerializeField]
    GameObject[] armorials;
    public GameObjectRenderer objectRenderer {
        get;
        private set;
    }
    void Awake() {
        objectRenderer = GetComponent<GameObjectRenderer>();
    }
    public int level {
        set {
            objectRenderer.prefabs = armorials[Mathf.Clamp(value, 0, armorials.Length - 1)];
        }
    }
}
