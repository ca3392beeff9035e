/*
 * Deactivates its GameObject when a countdown started by Life runs out; later calls can extend the
 * countdown but never shorten it.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    private bool action;
    private float time;

    public void Life(float timeLife) {
        // Example: with 0.5s left, Life(0.3) is ignored while Life(2) resets the countdown to 2.
        if (timeLife > time)
        {
            time = timeLife;
            action = true;
        }
    }

    private void Off() {
        action = false;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (action) {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else {
                Off();
            }
        }
    }
}
