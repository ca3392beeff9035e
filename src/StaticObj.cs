/*
 * Exposes the most recently awakened instance and its object list through a static field.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticObj : MonoBehaviour {
    public static StaticObj Instance;
    public List<GameObject> listObj = new List<GameObject>();
    private void Awake() {
        Instance = this;
    }
}
