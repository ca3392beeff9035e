/*
 * Copies a template under this object for each text and places the copy at the local origin. Older
 * copies still alive shift up by space, and a delayed Destroy removes each copy.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Notices stacked upward, newest at the bottom; each one goes after its time.
/// </summary>
public class NoticeStack : MonoBehaviour
{
    [SerializeField] private GameObject noticeSource;
    [SerializeField] private float time = 2f;
    [SerializeField] private float space = 0.6f;

    private List<GameObject> notices = new List<GameObject>();

    public void PushNotice(string text)
    {
        // Copies whose timer already destroyed them test false and are dropped before the shift.
        notices.RemoveAll(x => !x);
        foreach (GameObject notice in notices) notice.transform.localPosition += Vector3.up * space;
        GameObject obj = Instantiate(noticeSource, transform);
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);
        obj.GetComponent<TextMeshPro>().text = text;
        notices.Add(obj);
        Destroy(obj, time);
    }
}
