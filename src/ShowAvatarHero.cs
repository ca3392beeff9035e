/*
 * On Start, shows the avatar of the HeroDatabase loaded from Resources under the name of
 * StaticData.heroUsed; Setup can replace the sprite later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAvatarHero : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;

    private void Start()
    {
        Setup(UnityEngine.Resources.Load<HeroDatabase>(StaticData.heroUsed.ToString()).iconHero);
    }

    #region PUBLIC
    public void Setup(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }
    #endregion
}
