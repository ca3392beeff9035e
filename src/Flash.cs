/*
 * Plays a short flash by ramping the material float "_Strength" from 0 up to 1 and back down to 0.
 * The speed is per second on scaled time or, when unTimeScale is set, on unscaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flash : MonoBehaviour
{
    [SerializeField]
    private float speed = 1;
    [SerializeField]
    private bool unTimeScale;
    private Renderer ren;

    private Coroutine ieForce;

    private void Awake()
    {
        // Reading ren.material later gives this renderer its own material instance, so other
        // sprites that share the material don't flash.
        ren = GetComponent<SpriteRenderer>();

    }

    public void Force()
    {
        // Coroutines can't start on inactive objects, so calls on an inactive flash are ignored.
        if (gameObject.activeInHierarchy)
        {

            // Stopping the running ramp first makes repeated calls restart from 0 instead of
            // stacking.
            if (ieForce != null) StopCoroutine(ieForce);

            ieForce = StartCoroutine(IEForce());
        }
    }

    IEnumerator IEForce()
    {
        float value = 0;

        while (value < 1)
        {
            // The last step can overshoot, e.g. 0.98 plus 0.05 gives 1.03 before the ramp turns
            // back.
            value += speed * (unTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            SetLight(value);
            yield return null;
        }

        while (value > 0)
        {
            value -= speed * (unTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            SetLight(value);
            yield return null;
        }
    }

    private void SetLight(float value)
    {
        ren.material.SetFloat("_Strength", value);

    }

    /// <summary>
    /// Resetting to 0 keeps a flash that is cut off by disabling from staying lit.
    /// </summary>
    private void OnDisable()
    {
        SetLight(0);
    }
}
