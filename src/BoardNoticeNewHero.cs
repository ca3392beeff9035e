/*
 * Fills the new-hero notice from a HeroDatabase, copying its large icon, name and story into the
 * sprite and the two text fields.
 */
using TMPro;
using UnityEngine;

public class BoardNoticeNewHero : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro heroNameText;
    [SerializeField]
    private TextMeshPro describeText;

    #region PUBLIC
    public void Setup(HeroDatabase heroDatabase)
    {
        icon.sprite = heroDatabase.largeIconHero;
        heroNameText.text = heroDatabase.nameHero;
        describeText.text = heroDatabase.story;
    }
    #endregion
}
