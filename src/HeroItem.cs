/*
 * Shows one hero slot. For a non-null database, Setup shows the shop icon and saved level, sets
 * the owned state and loads the level-one HeroData. The Active setter then shows or hides the icon
 * and level depending on whether a database was given.
 */
using TMPro;
using UnityEngine;

public class HeroItem : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro levelText;
    [SerializeField]
    private GameObject levelObj;

    private bool isBoughtHero;
    private bool active;

    [SerializeField]
    private GameObject selectedObj;

    private void Awake()
    {
        Selected(false);
    }

    #region PUBLIC
    public HeroDatabase heroDatabase { get; set; }
    public void Setup(HeroDatabase heroDatabase)
    {
        this.heroDatabase = heroDatabase;
        if (heroDatabase)
        {
            icon.sprite = heroDatabase.iconHeroInShop;
            levelText.text = StaticData.GetLevelHero(heroDatabase.typeHero).ToString();
            IsBoughtHero = StaticData.IsUnlockHero(heroDatabase.typeHero);
            LoadDataHero();
        }
        // Unity's bool conversion turns a null database into false, which hides the slot.
        Active = heroDatabase;
    }
    public HeroData HeroData { get; private set; }
    private void LoadDataHero()
    {
        // Loaded from the path made of the hero type followed by /Level1.
        HeroData = UnityEngine.Resources.Load<HeroData>(heroDatabase.typeHero + "/Level1");
    }
    public bool IsBoughtHero
    {
        get
        {
            return isBoughtHero;
        }
        set
        {
            // _EffectAmount is 0 for an owned hero and 1 otherwise.
            icon.material.SetFloat("_EffectAmount", value ? 0 : 1);
            isBoughtHero = value;
        }
    }
    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            icon.enabled = value;
            levelObj.SetActive(value);
            active = value;
        }
    }

    #region HANDLE CHANGE UI
    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }
    #endregion

    #endregion
}
