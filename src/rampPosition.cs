using UnityEngine;

public class rampPosition : MonoBehaviour {

    private GameObject player;
    private float pos; // Position of left trigger
    private float rightPos; // Position of right trigger
    private bool movePlayer;
    GameObject target_obj;

    void Start() {
        player = GameObject.FindWithTag("Player");
        // The left and right triggers sit 0.15 units either side; at x = 2 they are 1.85 and 2.15.
        pos = transform.position.x - 0.15f; // position of left trigger is calculated by subracting 0.15 from left 
        rightPos = transform.position.x + 0.15f; // position of right trigger is calculated by adding 0.15 from right
        movePlayer = false;

    }

    void Update() {
    }
}
