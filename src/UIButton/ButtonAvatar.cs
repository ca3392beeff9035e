/*
 * Swaps the SpriteRenderer's sprite by index from a serialized array.
 */
using UnityEngine;
using DrawCollider2D;
namespace UIButton
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class ButtonAvatar : MonoBehaviour
    {
        SpriteRenderer spriteRenderer;
        [SerializeField] Sprite[] sprites;
        public void SetSprite(int index){
            // Clamps only from above: index 5 with three sprites uses sprite 2.
            index = Mathf.Min(index, sprites.Length - 1);
            // The renderer is fetched on the first call and then cached.
            if(!spriteRenderer){
                spriteRenderer = GetComponent<SpriteRenderer>();
            }
            spriteRenderer.sprite = sprites[index];
        }
    }
}
