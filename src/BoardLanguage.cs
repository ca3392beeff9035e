/*
 * Shows which language is active and switches it after confirmation. On start the current
 * LanguageManager language is marked on the buttons. Picking a different button asks boardConfirm
 * first; only when that is confirmed is the new language stored, the buttons re-highlighted and
 * the scene reloaded.
 */
using language;
using UnityEngine;
using UnityEngine.UI;

public class BoardLanguage : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    private BoardConfirm boardConfirm;
    [SerializeField]
    private ButtonSelectLanguage[] buttonSelectLanguages;
    #endregion

    private void Start()
    {
        ChangeLanguage(LanguageManager.language);
    }

    #region PUBLIC
    public void SelectLanguage(ButtonSelectLanguage buttonSelectLanguage)
    {
        language.Language languageSelected = buttonSelectLanguage.language;
        // Picking the language that is already active does nothing, so no confirm dialog opens.
        if (LanguageManager.language != languageSelected)
        {
            boardConfirm.Confirm(languageSelected.ToString(),
                () =>
                {
                    ChangeLanguage(languageSelected);
                    LoadingManager.ReloadScene();
                });
        }
    }
    #endregion

    #region INTERNAL
    private void ChangeLanguage(Language language)
    {
        LanguageManager.language = language;
        for (int i = 0; i < buttonSelectLanguages.Length; i++)
        {
            buttonSelectLanguages[i].Select(buttonSelectLanguages[i].language == language);
        }
    }
    #endregion
}
