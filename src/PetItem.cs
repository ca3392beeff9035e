/*
 * Drives one slot in the pet list. A null PetDatabase marks the slot closed and shows the lock.
 * Otherwise the slot shows the pet's icon and level, and the unlock flag sets the icon material's
 * _EffectAmount.
 */
using UnityEngine;
using TMPro;

public class PetItem : MonoBehaviour
{
    [SerializeField]
    GameObject lockObj, levelObj;

    [SerializeField]
    SpriteRenderer icon;

    [SerializeField]
    TextMeshPro levelText;

    [SerializeField]
    GameObject selectedObj;

    public bool open { get; set; }
    public PetDatabase petDatabase { get; set; }

    private void Awake()
    {
        // Every slot starts without a highlight; BoardPet_ShowPet.SelectPet turns it on for one
        // slot at a time.
        Selected(false);
    }

    public void Setup(PetDatabase petDatabase)
    {
        // open is true exactly when a database is passed, and SelectPet ignores slots where it is
        // false.
        SetState(petDatabase != null);
        if (open)
        {
            this.petDatabase = petDatabase;
            SetupIcon(petDatabase.icon);
            SetLevel(petDatabase.level);
            SetUnlock(petDatabase.isUnlock);
        }
    }

    void SetState(bool open)
    {
        this.open = open;
        lockObj.SetActive(!open);
        levelObj.SetActive(open);
    }

    void SetupIcon(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }

    void SetUnlock(bool unlock)
    {
        icon.material.SetFloat("_EffectAmount", unlock ? 0: 1);
    }

    void SetLevel(int level)
    {
        levelText.text = level.ToString();
    }

    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }

    internal void Reload()
    {
        // Re-reads icon, level and unlock state from the stored PetDatabase.
        Setup(petDatabase);
    }
}
