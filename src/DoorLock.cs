/*
 * Shows the door text while the Player-tagged collider is inside this trigger and hides it again
 * on exit.
 */
using UnityEngine;

public class DoorLock : MonoBehaviour
{

    public static DoorLock ins;
    public GameObject Doortxt;
    public HackDoor h;

    private bool CheckDoor;
    private void Awake()
    {
        if(ins == null)
        {
            ins = this;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CheckDoor = true;
            Doortxt.SetActive(true);
        }
    }
    /// <summary>
    /// The exit is not filtered by tag, so any collider leaving hides the text.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        Doortxt.SetActive(false);
        CheckDoor = false;
    }
}
