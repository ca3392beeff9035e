using UnityEngine;

/// <summary>
/// Clears the TrailRenderer's trail on disable when clearOnDisable is set. This needs a
/// TrailRenderer on the same object.
/// </summary>
public class TrailSetup : MonoBehaviour {
    private TrailRenderer trailRenderer; 
    [SerializeField]
    private bool clearOnDisable = true;

    void Awake() {
        trailRenderer = GetComponent<TrailRenderer>();
    }
    void OnDisable () {
        if (clearOnDisable)
            trailRenderer.Clear();
    }
}
