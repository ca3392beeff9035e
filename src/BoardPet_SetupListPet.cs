/*
 * Loads every PetDatabase asset from Resources, sorts the assets by typePet and pairs them by
 * index with the serialized PetItem slots; slots beyond the loaded data get null. The used-pet
 * lookup walks the same order and returns the first slot whose data is flagged as used, or null.
 */
using System.Linq;
using UnityEngine;

public class BoardPet_SetupListPet : MonoBehaviour
{
    [SerializeField]
    private PetItem[] petItems;
    private PetDatabase[] petDatabases;

    #region PUBLIC

    public void RunCache()
    {
        LoadData();
        Setup();
    }

    #endregion

    #region INTERNAL

    /// <summary>
    /// Load database pet from resouce
    /// </summary>
    private void LoadData()
    {
        // Sorting fixes the slot order, because slot i always shows database i.
        petDatabases = UnityEngine.Resources.LoadAll<PetDatabase>("").OrderBy(x => x.typePet).ToArray();
    }


    public PetItem petItemUsed
    {
        get
        {
            for (var i = 0; i < petItems.Length; i++)
            {
                if (i < petDatabases.Length && petDatabases[i].isUsed)
                {
                    return petItems[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Setup state pet item example pet thumbnail and number level skill
    /// </summary>
    private void Setup()
    {
        for (var i = 0; i < petItems.Length; i++)
        {
            if (i < petDatabases.Length)
            {
                petItems[i].Setup(petDatabases[i]);
                continue;
            }
            petItems[i].Setup(null);
        }
    }
    #endregion
}
