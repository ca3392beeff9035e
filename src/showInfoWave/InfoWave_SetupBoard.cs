/*
 * Sizes the panel background to a grid of cells, each offsetX by offsetY. Example: 5 by 2 cells
 * with offsets 1 and 0.7 give a size of 5 by 1.4.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_SetupBoard : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer boardSpriteRenderer;
        [SerializeField] private float offsetX, offsetY;

        public void SetSize(int x, int y)
        {
            boardSpriteRenderer.size = new Vector2(x * offsetX, y * offsetY);
        }
    }
}
