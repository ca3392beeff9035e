using UnityEngine;
using TMPro;

public class VersionDisplay : MonoBehaviour {
    private void Awake()
    {
        // Shows the application version, prefixed with "Version ", in this object's TextMeshPro.
        GetComponent<TextMeshPro>().text = "Version " + Application.version;
    }
}
