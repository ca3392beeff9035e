using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// The charges of a skill button. A cast spends one; after the skill's time and the reload time
/// one comes back (up to CountMaxSkill), while a mask over the button shrinks with the time left.
/// </summary>
public class HeroUI_ReloadSkill : MonoBehaviour
{
    [SerializeField] private Transform mask;
    [SerializeField] private TextMeshPro countText;

    private int countSkill;
    private int countMax = 1;

    public int CountSkill
    {
        get { return countSkill; }
        set
        {
            countSkill = value;
            countText.text = countSkill.ToString();
        }
    }

    public int CountMaxSkill { set { countMax = value; } }

    public void ReloadSkill(float timeSkill, float timeReload)
    {
        CountSkill--;
        StartCoroutine(Reload(timeSkill + timeReload));
    }

    private IEnumerator Reload(float time)
    {
        for (float t = time; t > 0; t -= Time.deltaTime)
        {
            mask.localScale = new Vector3(1, t / time, 1);
            yield return null;
        }
        mask.localScale = new Vector3(1, 0, 1);
        CountSkill = Mathf.Min(countSkill + 1, countMax);
    }

    public void ResetSkill()
    {
        StopAllCoroutines();
        mask.localScale = new Vector3(1, 0, 1);
        CountSkill = countMax;
    }
}
