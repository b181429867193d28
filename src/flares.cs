/*
 * Counts a shared static timer down from ten seconds each frame and raises the brightness of two
 * lens flares in steps as it falls.
 */
using UnityEngine;

public class flares : MonoBehaviour {
    public GameObject flarer;
    public GameObject flarel;
    public static float timer = 10.0f;

    void Start() {
        timer = 10.0f;
    }

    void Update() {
        timer = timer - Time.deltaTime;
        // From 10 to 8 seconds brightness is 0.5, then 0.55 down to 5, then 0.89 from there on,
        // including once the timer goes negative.
        if(timer <= 10.0f && timer > 8.0f) {
            flarer.GetComponent<LensFlare>().brightness = 0.5f;
            flarel.GetComponent<LensFlare>().brightness = 0.5f;

        } else if(timer <= 8.0f && timer > 5.0f) {
            flarer.GetComponent<LensFlare>().brightness = 0.55f;
            flarel.GetComponent<LensFlare>().brightness = 0.55f;
        } else if(timer <= 5.0f) {
            flarer.GetComponent<LensFlare>().brightness = 0.89f;
            flarel.GetComponent<LensFlare>().brightness = 0.89f;
        }
    }
}
