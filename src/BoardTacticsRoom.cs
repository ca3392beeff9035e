using UnityEngine;

/// <summary>
/// The tactics board of a map. Its comments come with the tactics issue; for now it only opens.
/// </summary>
public class BoardTacticsRoom : MonoBehaviour
{
    public void LoadComment(GameMode mode, int map)
    {
        gameObject.SetActive(true);
    }
}
