/*
 * Once no object tagged Enemy remains, shows one to three stars from the Shopmanager kill and
 * headshot counters each frame and saves the count under CollectedStars6.
 */
using UnityEngine;
public class Star6 : MonoBehaviour
{
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	void Update ()
	{
		if (GameObject.FindGameObjectWithTag ("Enemy") == null) {
			if (Shopmanager.instance.Combokills >= (3) && Shopmanager.instance.Combokills <= (4) && Shopmanager.instance.Headshotstaken >= (3)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars6", 3);
			}
			// The blocks are tried from the most stars down, so the first matching block sets the
			// saved star count.
			else if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (2)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars6", 2);
			} else if (Shopmanager.instance.Combokills >= (1) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (1)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars6", 1);
			}
			
		}
	}
	
}
