using UnityEngine;

/// <summary>
/// The blood bar over a unit: bar is scaled in x to the share of health left.
/// </summary>
public class Character_Display : MonoBehaviour
{
    [SerializeField] private GameObject blood;
    [SerializeField] private Transform bar;

    public virtual void SetPercentBloodBar(float percent)
    {
        bar.localScale = new Vector3(percent, 1, 1);
    }

    public void ActiveBlood(bool active)
    {
        blood.SetActive(active);
    }
}
