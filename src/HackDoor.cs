/*
 * Shows the hand prompt while a collider tagged Player is inside this trigger and hides it again
 * on exit. handfunction opens HackSystem, plays the start sound and hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class HackDoor : MonoBehaviour
{
    public static HackDoor instance;
    public GameObject hand;
    public GameObject HackSystem;
    public AudioSource StartHackSound;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
  void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            hand.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            hand.SetActive(false);
        }
    }
    public void handfunction()
    {
        HackSystem.SetActive(true);
        StartHackSound.Play();
        hand.SetActive(false);
    }
}
