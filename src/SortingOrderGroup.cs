/*
 * Applies one sortingOrder to every Renderer on this object and all its descendants, at Start and
 * whenever OrderLayer is set.
 */
using UnityEngine;

public class SortingOrderGroup : MonoBehaviour
{
    public int orderLayer;
    public int OrderLayer {
        get {
            return orderLayer;
        }
        set {
            orderLayer = value;
            SetLayer(transform, value);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Assigning the field through the property pushes the inspector value down the hierarchy.
        OrderLayer = orderLayer;
    }

    private void SetLayer(Transform target,int orderLayer) {
        // Objects without a Renderer are skipped, but their children are still visited.
        if (target.GetComponent<Renderer>()) {
            target.GetComponent<Renderer>().sortingOrder = orderLayer;
        }

        for (int i = 0; i < target.childCount; i++)
        {
            SetLayer(target.GetChild(i), orderLayer);
        }
    }
}
