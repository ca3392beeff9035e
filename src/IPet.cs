using UnityEngine;

/// <summary>
/// A pet on the map; pet.Pet_Sub forwards it to the pet's controller.
/// </summary>
public interface IPet : ICharacter
{
    Vector3 posStand { get; set; }
}
