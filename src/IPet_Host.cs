using UnityEngine;

/// <summary>
/// A pet that follows a hero (its host).
/// </summary>
public interface IPet_Host
{
    void Sethost(GameObject host);
}
