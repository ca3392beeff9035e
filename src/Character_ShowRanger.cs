using UnityEngine;

/// <summary>
/// The range circle around a unit: ranger is its radius.
/// </summary>
public class Character_ShowRanger : MonoBehaviour
{
    [SerializeField] private GameObject circle;

    public void SetRanger(float ranger)
    {
        circle.transform.localScale = new Vector3(ranger * 2, ranger * 2, 1);
    }

    public void ShowRanger(bool show)
    {
        circle.SetActive(show);
    }
}
