/*
 * Ends a hacking puzzle either when a collider tagged Ballhack strikes this object or when
 * SkipOption is called. Both paths play the success sound, hide the hack panel, fade, disable the
 * hand prompt, set DoorUnlocked, hide the door text held by DoorLock.ins and enable the door's box
 * collider. Update mirrors the Reducethehealth counter to a label.
 */
using UnityEngine;
using UnityEngine.UI;
public class ReachHack : MonoBehaviour {

    public static ReachHack ins;

    public Animator Fadeanim;
    public GameObject HackedSystem;
    public bool DoorUnlocked;
    public GameObject Handgo;
    public BoxCollider Hand;
    public GameObject DoorToActive;
    public AudioSource SuccessSounds;
    public Text ballhack;

    public int Reducethehealth = 3;

    void Awake()
    {
        // Only the first instance to wake becomes ins.
        if(ins == null)
        {
            ins = this;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ballhack")
        {
            SuccessSounds.Play();
            HackedSystem.SetActive(false);
            Fadeanim.Play("Fade_In" , -1, 0f);
            Hand.enabled = false;
            DoorUnlocked = true;
            Handgo.SetActive(false);
            DoorLock.ins.Doortxt.SetActive(false);
            DoorToActive.GetComponent<BoxCollider>().enabled = true;
        }
    }
    void Update()
    {
        ballhack.text = Reducethehealth.ToString();

        // The counter is not lowered here; once it is at or below zero, every frame it stays there
        // takes 100 from health and replays the fade.
        if(Reducethehealth <= 0)
        {
            Health.instance.Playerhealthbar.Curvalue -= 100;
            HackedSystem.SetActive(false);
            Fadeanim.Play("Fade_In" , -1, 0f);
        }
    }
/// <summary>
/// Repeats the collision success steps exactly, so the puzzle can be passed without the ball.
/// </summary>
public void SkipOption()
    {
        SuccessSounds.Play();
        HackedSystem.SetActive(false);
        Fadeanim.Play("Fade_In" , -1, 0f);
        Hand.enabled = false;
        DoorUnlocked = true;
        Handgo.SetActive(false);
        DoorLock.ins.Doortxt.SetActive(false);
        DoorToActive.GetComponent<BoxCollider>().enabled = true;
    }
}
