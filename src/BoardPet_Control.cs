/*
 * Coordinates the pet board by routing a pet selection to three sibling components on the same
 * object. RunCache must run first: it finds those components and builds the pet list that
 * OnOpenBoard reads the used pet from. SelectPet runs the action handler, then the display, then
 * the button state.
 */
using pet;
using UnityEngine;

public class BoardPet_Control : MonoBehaviour
{
    private BoardPet_SetupListPet boardPet_SetupListPet;
    private BoardPet_ShowPet boardPet_ShowPet;
    private BoardPet_SetupUI boardPet_SetupUI;
    private BoardPet_Handle boardPet_Handle;

    #region PUBLIC

    /// <summary>
    /// Until this runs, all four component references are null.
    /// </summary>
    public void RunCache()
    {
        boardPet_SetupListPet = GetComponent<BoardPet_SetupListPet>();
        boardPet_ShowPet = GetComponent<BoardPet_ShowPet>();
        boardPet_SetupUI = GetComponent<BoardPet_SetupUI>();
        boardPet_Handle = GetComponent<BoardPet_Handle>();

        boardPet_SetupListPet.RunCache();
    }

    public void OnOpenBoard()
    {
        SelectPet(boardPet_SetupListPet.petItemUsed);
    }

    /// <summary>
    /// Trigger onclick item pet
    /// </summary>
    public void SelectPet(PetItem petItem)
    {
        boardPet_Handle.SelectPet(petItem);
        ShowPet(petItem);
        SetupUI(petItem);
    }

    /// <summary>
    /// Handle change ui whene click pet
    /// </summary>
    public void SetupUI(PetItem petItem)
    {
        boardPet_SetupUI.SelectPet(petItem);
    }

    /// <summary>
    /// Handle change info and animation with pet selected
    /// </summary>
    public void ShowPet(PetItem petItem)
    {
        boardPet_ShowPet.SelectPet(petItem);
    }

    #endregion

}
