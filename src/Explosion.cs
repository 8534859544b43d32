/*
 * Runs a short countdown while the player stands in this trigger and, if the player stays for two
 * seconds, sets off a one-time tower collapse. Entering starts two timers side by side: one shows
 * "2" after one second, and the other, after two seconds, shows "3" and then fires the blast,
 * camera shake, tower-fall animation, sounds and a dialogue line. Leaving before then stops both
 * timers. Once the blast has set isCompleted, trigger events do nothing; four seconds later the
 * dialogue is hidden and this object is untagged.
 */
using System.Collections;
using UnityEngine;

public class Explosion : MonoBehaviour {
    public static Explosion inst;
    public UnityEngine.UI.Text Countdown;
    bool isCompleted;
    public GameObject Boom;
    public GameObject TurnOffTheUI;
    public AudioSource BoomSound;
    public Animator TowerFall;
    public UnityEngine.UI.Text Dialogue;
    [TextArea(1, 3)] public string FirstDialogue;
    public AudioSource fall;
    public AudioSource mp4;
    Coroutine countdownTwo;
    Coroutine countdownThree;

    private void Awake() {
        // Only the first Explosion to wake is stored; later ones leave the static unchanged.
        if(inst == null) {
            inst = this;
        }
    }
    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Player" && !isCompleted) {
            Countdown.gameObject.SetActive(true);
            // Re-entering after an exit starts both timers from zero, because the exit stopped the
            // earlier ones.
            countdownTwo = StartCoroutine(make2());
            countdownThree = StartCoroutine(make3());
            TurnOffTheUI.SetActive(false);
        }
    }
    private void OnTriggerExit(Collider other) {
        if(other.tag == "Player" && !isCompleted) {
            Countdown.gameObject.SetActive(true);
            if(countdownTwo != null) {
                StopCoroutine(countdownTwo);
            }
            if(countdownThree != null) {
                StopCoroutine(countdownThree);
            }
        }
    }
    IEnumerator make2() {
        yield return new WaitForSeconds(1);
        Countdown.text = "2";
    }
    IEnumerator make3() {
        yield return new WaitForSeconds(2);
        Countdown.text = "3";
        fall.Play();
        Countdown.gameObject.SetActive(false);

        isCompleted = true;
        Boom.SetActive(true);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(8f, 8f, 1f, 1f);
        TowerFall.SetBool("fall", true);
        BoomSound.Play();
        Dialogue.gameObject.SetActive(true);
        Dialogue.text = FirstDialogue;

        mp4.Play();

        StartCoroutine(MissionCompleted());
    }

    IEnumerator MissionCompleted() {
        yield return new WaitForSeconds(4);
        Dialogue.gameObject.SetActive(false);
        gameObject.tag = "Untagged";
    }
}
