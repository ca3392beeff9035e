/*
 * Puts the sprite named spriteName from a SpriteAtlas on this object's SpriteRenderer at Start;
 * other code can swap it by name later through GetSprite.
 */
using UnityEngine;
using UnityEngine.U2D;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAtlasReader : MonoBehaviour
{

    [SerializeField]
    private SpriteAtlas spriteAtlas;
    [SerializeField]
    private string spriteName;

    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    // Use this for initialization
    void Start()
    {

        GetSprite(spriteName);
    }

    public void GetSprite(string spriteName)
    {
        // SpriteAtlas.GetSprite returns a clone of the sprite, or null for an unknown name, which
        // leaves the renderer blank.
        spriteRenderer.sprite = spriteAtlas.GetSprite(spriteName);
    }

}
