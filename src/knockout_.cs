/*
 * Counts trigger entries while the knockOuts preference is "True" and reacts at set counts. A
 * playerControl-tagged collider on the third, seventh or ninth entry reports a level failure,
 * briefly shows a knocked-out label and freezes time four seconds later, while the eighth plays a
 * cash effect. Colliders tagged trig_knock advance the same counter, and at those counts hide the
 * collider's parent and briefly show a knocked-out opponent.
 */
using UnityEngine;
using System.Collections;

public class knockout_ : MonoBehaviour {
    public int counter;
    public GameObject knockedOutOpponent;
    private int player_pos;
    public GameObject knockedOutText;

    void Start() {
        player_pos = SimpleGUI.playerPosition; // Gets the position of player
    }

    void fail() {
        Time.timeScale = 0f;
    }
    void OnTriggerEnter(Collider other) {
        player_pos = SimpleGUI.playerPosition; // Gets the position of player
        if(PlayerPrefs.GetString("knockOuts") == "True") {

            if(other.gameObject.tag == "playerControl") {
                counter++;

                if(counter == 3 || counter == 7 || counter == 9) {
                    Debug.Log("level failed");
                    // The four-second delay lets enable show the label at one second and hide it
                    // at three before time stops, since its waits use scaled time.
                    Invoke("fail", 4f);
                    StartCoroutine("enable");
                    SimpleGUI.instance.LevelFail();
                }

                if(counter == 8) {
                    SimpleGUI.instance.CashEffect();
                }
            }

            if(other.gameObject.tag.Equals("trig_knock")) {
                counter++;
                if(counter == 3 || counter == 7 || counter == 9) {

                    GameObject target_obj = other.gameObject.transform.parent.gameObject;

                    if(target_obj) {
                        target_obj.SetActive(false);
                    }
                    StartCoroutine("ActivationRoutine");
                }
            }
        }
    }

    IEnumerator enable() {
        yield return new WaitForSeconds(1);
        knockedOutText.SetActive(true); // Shows "Knocked out text"
        yield return new WaitForSeconds(2);
        knockedOutText.SetActive(false); // Hides "Knocked out text"
    }

    IEnumerator ActivationRoutine() {
        yield return new WaitForSeconds(1);
        knockedOutOpponent.SetActive(true); // Shows "Knocked out Oppponent "
        yield return new WaitForSeconds(3);
        knockedOutOpponent.SetActive(false); // hides "Knocked out Oppponent"
    }
}
