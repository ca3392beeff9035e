using UnityEngine;

/// <summary>
/// A slot that GetObject drags an item out of (a tower of the build bar, a hero skill, hell fire).
/// </summary>
public interface IAdditionManager
{
    bool CanGet();
    void Select();
    GameObject CreateItem();
    void ResetParam();
    float zItemMove { get; }
    Camera cameraMoveObj { get; }
}
