/*
 * Keeps a static tag-to-camera registry, filled in Awake and emptied in OnDestroy, so any code can
 * fetch a camera by its inspector tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour {
    [SerializeField]
    private string tagCamera;

    private static Dictionary<string, Camera> listCamera = new Dictionary<string, Camera>();

    void Awake() {
        // Dictionary.Add throws when two live cameras share a tag.
        listCamera.Add(tagCamera,GetComponent<Camera>());
    }

    private void OnDestroy()
    {
        // Destroying a registered camera removes its tag from the registry.
        listCamera.Remove(tagCamera);
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unregistered tag, e.g. before that camera's Awake has
    /// run.
    /// </summary>
    public static Camera GetCamera(string tagCamera) {
        return listCamera[tagCamera];
    }
}
