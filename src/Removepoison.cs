/*
 * Shows a hand prompt while the player stands in this trigger; HandFunction removes the poison
 * object, shows a message for two seconds and plays a sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Removepoison : MonoBehaviour {

    public GameObject Hand;
    public GameObject Text;
    public GameObject poison;
    public AudioSource Sound3;

      void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(false);
        }

    }

    public void HandFunction()
    {
        poison.SetActive(false);
        Hand.SetActive(false);
        Text.SetActive(true);
        // The Text GameObject must carry a UI Text component, or this line throws.
        Text.GetComponent<Text>().text = "I hope poison removed now !";
        Sound3.Play();
        // Turning off its own box collider stops further trigger events, so the prompt cannot come
        // back.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        
        StartCoroutine(textremove());
        
    }
    private IEnumerator textremove()
    {
        yield return new WaitForSeconds(2);

        Text.SetActive(false);

    }
}
