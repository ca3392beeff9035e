using UnityEngine;

/// <summary>
/// A pet's menu data (Resources "Pets/...").
/// </summary>
public class PetDatabase : ScriptableObject
{
    public pet.TypePet typePet;
    public Sprite icon;
}
