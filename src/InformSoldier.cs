/*
 * Counts "Enemy"-tagged objects every frame and shows an objective notice for four seconds when
 * exactly one remains. A hand object appears while the player is inside the trigger, and
 * handfunction flashes a signal text for one second before untagging this object.
 */
using System.Collections;
using UnityEngine;

public class InformSoldier : MonoBehaviour
{

    public GameObject hand;
    private BoxCollider boxcollider;
    public GameObject Signaletext;
    public int EnemiesLeft;
    public GameObject ObjectiveUpdate;
    private bool objectiveShown;
    private GameObject[] enemies;
    void Start()
    {
        boxcollider = GetComponent<BoxCollider>();
    }


    void Update()
    {
        enemies = GameObject.FindGameObjectsWithTag("Enemy");

        EnemiesLeft = enemies.Length;

        // objectiveShown is set only when Setfalse ends, after its four-second wait, so the notice
        // turns on as soon as the count reaches one.
        if (EnemiesLeft == 1 && !objectiveShown)
        {
            ObjectiveUpdate.SetActive(true);
            StartCoroutine(Setfalse());
           
        }
    }

    IEnumerator Setfalse()
    {       
        yield return new WaitForSeconds(4f);
        ObjectiveUpdate.SetActive(false);
        objectiveShown = true;
    }

    private void OnTriggerEnter(Collider other)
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
        // Uses the count from the latest Update, so the signal appears only while exactly one
        // enemy remains.
        if (EnemiesLeft == 1)
        {
            Signaletext.SetActive(true);
            StartCoroutine(TurnofftheText());
           
        }
    }

    IEnumerator TurnofftheText()
    {
         yield return new WaitForSeconds(1f);
        Signaletext.SetActive(false);
        // Clearing the tag takes this object out of later FindGameObjectsWithTag results.
        this.gameObject.tag = "Untagged";
    }
}
