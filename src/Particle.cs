/*
 * Each frame, steps every ParticleSystem on this object and its descendants forward by unscaled
 * delta time, one system at a time through recursion.
 */
using UnityEngine;

public class Particle : MonoBehaviour {
    void Update() {
        SetUnscaleTimeParticle(transform);
    }
    void SetUnscaleTimeParticle(Transform target) {
        if (target.GetComponent<ParticleSystem>()) {
            target.GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, false, false);
        }
        for (int i = 0; i < target.childCount; i++) {
            SetUnscaleTimeParticle(target.GetChild(i));
        }
    }
}
