/*
 * Ends the gas hack when a collider tagged Ballhack strikes this object or when SkipOption is
 * called. Both paths play the success sound, hide the hack panel, fade, disable the hand collider,
 * remove the gases and show the text object. Update mirrors Reducethehealth to its label.
 */
using UnityEngine;
using UnityEngine.UI;
public class Reachpoison : MonoBehaviour {

    

    public static Reachpoison ins;

    public Animator Fadeanim;
    public GameObject HackedSystem;
    public GameObject Poisononsgases;
    public BoxCollider HandCollider;
    public GameObject Text;
    public AudioSource SuccessSounds;

    public Text ballhack;

    public int Reducethehealth = 3;

    void Awake()
    {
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
            Fadeanim.Play("Fade_In", -1, 0f);
            HandCollider.enabled = false;
            Poisononsgases.SetActive(false);
            Text.SetActive(true);
            // Setting the tag to Untagged means tag comparisons against the hand's object no
            // longer match it.
            HandCollider.gameObject.tag = "Untagged";
        }
    }
    void Update()
    {
        ballhack.text = Reducethehealth.ToString();

        // Every frame the counter stays at or below zero removes 100 health and replays the fade.
        if(Reducethehealth <= 0)
        {
            Health.instance.Playerhealthbar.Curvalue -= 100;
            HackedSystem.SetActive(false);
            Fadeanim.Play("Fade_In" , -1, 0f);
        }
    }
    /// <summary>
    /// Mirrors the collision success steps, so the hack can be passed without the ball.
    /// </summary>
    public void SkipOption()
    {
        SuccessSounds.Play();
        HackedSystem.SetActive(false);
        Fadeanim.Play("Fade_In", -1, 0f);
        HandCollider.enabled = false;
        Poisononsgases.SetActive(false);
        Text.SetActive(true);
        HandCollider.gameObject.tag = "Untagged";
    }
}
