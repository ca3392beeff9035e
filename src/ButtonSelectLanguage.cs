/*
 * Holds the language a button stands for; it shows sprite 1 when selected and sprite 0 otherwise.
 */
using language;
using UnityEngine;
using UnityEngine.UI;

public class ButtonSelectLanguage : MonoBehaviour
{
    public Language language;
    [SerializeField]
    private UIButton.ButtonAvatar buttonAvatar;

    #region PUBLIC
    public void Select(bool select)
    {
        buttonAvatar.SetSprite(select ? 1 : 0);
    }
    #endregion
}
