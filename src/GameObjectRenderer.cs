/*
 * Keeps one hidden instance of a chosen prefab as a child, rebuilding it when the prefab changes,
 * and pushes a sprite mask interaction mode onto every SpriteRenderer and ParticleSystemRenderer
 * in that instance.
 */
using UnityEngine;

public class GameObjectRenderer : MonoBehaviour {
    [SerializeField]
	[HideInInspector]
	GameObject prefabsOld = null;
	[SerializeField]
	public GameObject prefabs {
		set {
			// Only a different prefab drops the old instance; setting the same one keeps it, or
			// recreates it below if it is gone.
			if (value != prefabsOld) {
				prefabsOld = value;
				if (gameObjectRenderer != null) {
					if (Application.isPlaying) {
						// Destroy is deferred to the end of the frame, so the field is cleared now
						// to let the check below create the replacement at once.
						Destroy(gameObjectRenderer);
						gameObjectRenderer = null;
					}
					else {
						DestroyImmediate(gameObjectRenderer, false);
					}
				}
			}
			// A null prefab leaves no instance after the old one is removed.
			if (value != null && !gameObjectRenderer) {
				gameObjectRenderer = Instantiate(value);
				gameObjectRenderer.transform.SetParent(transform);
				gameObjectRenderer.transform.localPosition = Vector3.zero;
				gameObjectRenderer.transform.localScale = Vector3.one;
				gameObjectRenderer.hideFlags = HideFlags.HideInHierarchy;
                SetMask(gameObjectRenderer);
            }
		}
		get {
            return prefabsOld;
        }
    }
    [HideInInspector]
    public GameObject gameObjectRenderer;

    [SerializeField]
    SpriteMaskInteraction maskInteractionSave;
    [SerializeField]
    public SpriteMaskInteraction maskInteraction {
        set {
            maskInteractionSave = value;
            if (gameObjectRenderer) {
                SetMask(gameObjectRenderer);
            }
        }
        get {
            return maskInteractionSave;
        }
    }

    /// <summary>
    /// Walks the hierarchy depth first, setting the mode on each renderer found.
    /// </summary>
    void SetMask(GameObject target) {
        SpriteRenderer sr = target.GetComponent<SpriteRenderer>();
        if (sr) {
            sr.maskInteraction = maskInteraction;
        }
        ParticleSystemRenderer pr = target.GetComponent<ParticleSystemRenderer>();
        if (pr) {
            pr.maskInteraction = maskInteraction;
        }
        for (int i = 0; i < target.transform.childCount; i++) {
            SetMask(target.transform.GetChild(i).gameObject);
        }
    }
}
