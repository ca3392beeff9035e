/*
 * Shows the player's national icon and name from StaticData; BoardProfile calls Setup again after
 * a rename or icon change.
 */
using TMPro;
using UnityEngine;

public class ProfileDisplay : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer icon;

    [SerializeField]
    TextMeshPro nameText;

    [SerializeField]
    BoardNational boardNational;

    private void Start()
    {
        Setup();
    }

    public void Setup()
    {
        // An unset or out-of-range iconIndex, including -1, shows the default icon.
        icon.sprite = boardNational.GetIcon(StaticData.iconIndex);
        nameText.text = StaticData.playerName;
    }
}
