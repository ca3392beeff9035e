using UnityEngine;

/// <summary>
/// Names what a projectile is ("arrow", "wizart...") for the enemies that resist some kinds.
/// </summary>
public class ObjectID : MonoBehaviour
{
    [SerializeField] private string id;

    public string Id => id;
}
