/*
 * Runs a five-second sticky-bomb countdown. StickbombFunction shows the timer and dynamite and
 * starts ExplodeTimer, which counts down and then plays the blast, shakes the camera, removes the
 * lasers and doors, and takes 50 health if RangeofExplosion reports the player in range. A
 * follow-up line appears two seconds after the blast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class Scfi1 : MonoBehaviour {

    public static Scfi1 instance;
    public ParticleSystem ExplosionBomb;
    public GameObject ActivateBomb;
    public GameObject Thedoors;
    public bool TurnofftheStickybombActivation;
    public Text Dialogues;
    public Text Timer;
    public GameObject[]Lasers;
    public GameObject Dynamite;
    public AudioSource ExplosionSound;
    public AudioSource Sound3;
    public AudioSource Sound4;
    public GameObject Tut;

    /// <summary>
    /// instance is set in Start, not Awake, so it is still null during other scripts' Awake; the
    /// first instance keeps it.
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
        Dialogues.text = "NOW I CAN SEND THE SIGNALS!";
        Tut.SetActive(false);
        Sound3.Play();
        yield return new WaitForSeconds(2f);
        Dialogues.gameObject.SetActive(false);
    }

    private IEnumerator Explode()
    {
        yield return new WaitForSeconds(5);
        
    }

    private IEnumerator ExplodeTimer()
    {
        // From the call, the labels read 5 to 1 at 1 s through 5 s; at 5 s the 1 is hidden in the
        // same frame and the blast fires.
        yield return new WaitForSeconds(1);
        Timer.text = "5";
        yield return new WaitForSeconds(1);
        Timer.text = "4";
        yield return new WaitForSeconds(1);
        Timer.text = "3";
        yield return new WaitForSeconds(1);
        Timer.text = "2";
        yield return new WaitForSeconds(1);
        Timer.text = "1";
        Timer.gameObject.SetActive(false);
        Dynamite.SetActive(false);
        ExplosionBomb.Play();
        ExplosionSound.Play();
        EZCameraShake.CameraShaker.Instance.ShakeOnce(8f, 8f, 1f, 1f);
        // Range is read only at the moment of the blast; RangeofExplosion.ins must exist, or this
        // throws.
        if (RangeofExplosion.ins.CheckRange)
        {
            Health.instance.Playerhealthbar.Curvalue -=50f;
        }
        // Lasers needs at least four elements; only indices 0 to 3 are turned off.
        Lasers[0].SetActive(false);
        Lasers[1].SetActive(false);
        Lasers[2].SetActive(false);
        Lasers[3].SetActive(false);
        Thedoors.SetActive(false);
        Dialogues.gameObject.SetActive(true);
        Dialogues.text = "GOOD ITS EXPLODED";
        Sound4.Play();
        // The second line appears 2 s after the blast, at about 7 s, and is hidden at about 9 s.
        StartCoroutine(DialoguesChangeable());
    }

}
