/*
 * On start, shows the in-use pet's icon when that pet is unlocked, loading its PetDatabase from
 * Resources by petUsed's string form.
 */
using UnityEngine;

public class ButtonPet_SetAvatar : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer icon;

    private void Start()
    {
        if (StaticData.IsUnlockPet(StaticData.petUsed))
        {
            PetDatabase petDatabase = Resources.Load<PetDatabase>(StaticData.petUsed.ToString());
            Setup(petDatabase.icon);
        }
    }

    public void Setup(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }
}
