/*
 * Opens the door's Animator when the player or an enemy enters the trigger and closes it when one
 * leaves, playing the door sound both times.
 */
using UnityEngine;

public class Doors : MonoBehaviour
{
    public Animator anim;
    public AudioSource DoorSounds;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" || other.tag == "Enemy")
        {
            Open();
            DoorSounds.Play();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Enemy")
        {
            Close();
            DoorSounds.Play();
           
        }
    }
    /// <summary>
    /// Open and Close only set the Animator's Open flag, and do nothing if no Animator is assigned.
    /// </summary>
    public void Open()
    {
        if (anim != null)
        {
            anim.SetBool("Open", true);
        }
    }
    public void Close()
    {
        if (anim != null)
        {
            anim.SetBool("Open", false);
        }
    }


}
