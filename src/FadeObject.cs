/*
 * Keeps a cached alpha and, when it changes, writes it into the SpriteRenderer color and
 * TextMeshPro face color of this object and every descendant, recursively.
 */
using UnityEngine;
using TMPro;

public class FadeObject : MonoBehaviour
{
    public float AlPha
    {
        get
        {
            return alpha;
        }
        set
        {
            // Unchanged values skip the hierarchy walk. The cache starts at 1, so a first
            // assignment of 1 touches nothing even if the renderers are not opaque.
            if (alpha != value)
            {
             
                SetAlpha(gameObject, value);
                alpha = value;
            }
        }
    }

    /// <summary>
    /// Each object may have either component, both or neither; only the alpha channel is replaced
    /// and RGB is kept.
    /// </summary>
    private void SetAlpha(GameObject target,float a)
    {
        SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
        if (sprite)
        {
            Color c = sprite.color;
            c.a = a;
            sprite.color = c;
        }

        TextMeshPro textMeshPro = target.GetComponent<TextMeshPro>();
        if (textMeshPro)
        {
            Color c = textMeshPro.faceColor;
            c.a = a;
            textMeshPro.faceColor = c;
        }


        for (int i = 0; i < target.transform.childCount; i++)
        {
            SetAlpha(target.transform.GetChild(i).gameObject, a);
        }
    }

    float alpha = 1;
}
