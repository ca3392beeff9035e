/*
 * Pairs each renderer with the sprite at the same index, so one index names a national icon both
 * on this board and in StaticData.iconIndex; any index outside the sprites array falls back to
 * iconDefault.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardNational : MonoBehaviour
{
    [SerializeField]
    Sprite[] sprites;

    [SerializeField]
    SpriteRenderer[] spriteRenderers;

    [SerializeField]
    Sprite iconDefault;

    public void RunCache()
    {
        Setup();
    }

    void Setup()
    {
        // sprites must hold at least as many entries as spriteRenderers, or the indexing throws.
        for (int a = 0; a < spriteRenderers.Length; a++)
        {
            spriteRenderers[a].sprite = sprites[a];
        }
    }

    public Sprite GetIcon(int iconIndex)
    {
        if(iconIndex <= -1 || iconIndex >= sprites.Length)
        {
            return iconDefault;
        }
        return sprites[iconIndex];
    }

    public int GetIndex(SpriteRenderer spriteRenderer)
    {
        // Gives -1 for a renderer not in the array, which GetIcon then maps to iconDefault.
        return new List<SpriteRenderer>(spriteRenderers).FindIndex(x => x == spriteRenderer);
    }
}
