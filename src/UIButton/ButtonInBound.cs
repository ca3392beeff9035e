/*
 * Adds a rule to the sibling ButtonEvent so that it fires only while this object's position lies
 * strictly inside the bounds of the given SpriteRenderer.
 */
using UnityEngine;

namespace UIButton
{
    public class ButtonInBound : MonoBehaviour
    {
        [SerializeField] SpriteRenderer boundRenderer;
        void Awake()
        {
            GetComponent<ButtonEvent>().rules += InBound;
        }
        bool InBound(){
            Bounds bound = boundRenderer.bounds;
            Vector3 pos = transform.position;
            // The comparisons are strict, so a position exactly on an edge counts as outside.
            return (pos.x > bound.center.x - bound.extents.x && 
                    pos.x < bound.center.x + bound.extents.x) &&
                    (pos.y > bound.center.y - bound.extents.y && 
                    pos.y < bound.center.y + bound.extents.y);
        }
    }
}
