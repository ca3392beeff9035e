using UnityEngine;

/// <summary>
/// What a weapon is ("arrow", "wizart", ...), for enemies that resist some kinds.
/// </summary>
public class ObjectID : MonoBehaviour
{
    [SerializeField] private string id;

    public string Id => id;
}
