/*
 * Runs a five-second sticky-bomb countdown that opens the doors. StickbombFunction shows the timer
 * and dynamite and starts ExplodeTimer, which counts down and then plays the blast, shakes the
 * camera, hides the doors and tutorial, and takes 50 health if RangeofExplosion reports the player
 * in range. A second line follows two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class Scfi1story : MonoBehaviour {

    public static Scfi1story instance;
    public ParticleSystem ExplosionBomb;
    public GameObject ActivateBomb;
    public GameObject Thedoors;
    public bool TurnofftheStickybombActivation;
    public Text Dialogues;
    public Text Timer;
    public GameObject Dynamite;
    public AudioSource ExplodeSound;
    public AudioSource Sound1;
    public AudioSource Sound2;
    public GameObject Tut;
    /// <summary>
    /// instance is set in Start, not Awake; the first instance keeps it.
    /// </summary>
    void Start ()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void StickbombFunction()
    {
        Timer.gameObject.SetActive(true);
        Dynamite.SetActive(true);
        StartCoroutine(Explode());
        StartCoroutine(ExplodeTimer());
        // Hiding the activator keeps a second countdown from starting.
        ActivateBomb.SetActive(false);
    }

    private IEnumerator DialoguesChangeable()
    {
        yield return new WaitForSeconds(2);
        Dialogues.gameObject.SetActive(true);
        Dialogues.text = "NOW I CAN PASS THROUGH THESE DOORS !";
        Sound1.Play();
        yield return new WaitForSeconds(2f);
        Dialogues.gameObject.SetActive(false);
    }

    private IEnumerator Explode()
     {
        yield return new WaitForSeconds(5);

    }

    private IEnumerator ExplodeTimer()
    {

        // The labels read 4 to 0 at 1 s through 5 s; the 0 is hidden in the same frame the blast
        // fires.
        yield return new WaitForSeconds(1);
        Timer.text = "4";
        yield return new WaitForSeconds(1);
        Timer.text = "3";
        yield return new WaitForSeconds(1);
        Timer.text = "2";
        yield return new WaitForSeconds(1);
        Timer.text = "1";
        yield return new WaitForSeconds(1);
        Timer.text = "0";
        Timer.gameObject.SetActive(false);
        Dynamite.SetActive(false);
        ExplosionBomb.Play();
        ExplodeSound.Play();
        EZCameraShake.CameraShaker.Instance.ShakeOnce(8f, 8f, 1f, 1f);
        // Range is read only at the blast; RangeofExplosion.ins must exist, or this throws.
        if (RangeofExplosion.ins.CheckRange)
        {
            Health.instance.Playerhealthbar.Curvalue -= 50f;
        }
        Thedoors.SetActive(false);
        Dialogues.gameObject.SetActive(true);
        Dialogues.text = "YES IT WORKED";
        // The tutorial object is hidden at the blast itself, before the follow-up line.
        Tut.SetActive(false);
        Sound2.Play();
        // The follow-up line shows at about 7 s and hides at about 9 s from the call.
        StartCoroutine(DialoguesChangeable());
    }
}
