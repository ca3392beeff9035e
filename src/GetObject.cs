/*
 * Drags an item out of a slot (IAdditionManager: a tower of the build bar, a hero skill, hell
 * fire). A press on a slot that can be taken selects it and takes its item; the item follows the
 * pointer through the slot's camera at the slot's depth, and on release it acts where it is (an
 * IAddition), then the slot's selection ends. A slot whose item is none stays selected.
 */
using UnityEngine;

public class GetObject : MonoBehaviour
{
    public static GetObject Instance;

    /// <summary>
    /// The camera the slots are seen through.
    /// </summary>
    [SerializeField] private Camera cameraView;

    private IAdditionManager manager;
    private GameObject item;

    /// <summary>
    /// The slot in use; choosing another ends the selection of the one before.
    /// </summary>
    public IAdditionManager iAdditionManager
    {
        set
        {
            if (manager != null && manager != value) manager.ResetParam();
            manager = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var slot = StaticFunc.GetObjAtPosition<IAdditionManager>(cameraView.ScreenToWorldPoint(Input.mousePosition));
            if (slot != null && slot.CanGet())
            {
                iAdditionManager = slot;
                slot.Select();
                item = slot.CreateItem();
            }
        }
        if (item == null) return;
        Vector3 pos = manager.cameraMoveObj.ScreenToWorldPoint(Input.mousePosition);
        pos.z = manager.zItemMove;
        item.transform.position = pos;
        item.GetComponent<IAddition>().OnDrag();
        if (Input.GetMouseButtonUp(0))
        {
            item.GetComponent<IAddition>().Action();
            item = null;
            manager.ResetParam();
        }
    }
}
