/*
 * While no Enemy-tagged object remains, raises the saved zlvlreach to at least 5 and shows and
 * saves a star count under CollectedStars4 from the Shopmanager counters.
 */
using UnityEngine;
public class Starrating4 : MonoBehaviour
{
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	private int levelreached;
	void Start ()
	{
		levelreached = PlayerPrefs.GetInt ("zlvlreach");
	}
	void Update ()
	{
		if (GameObject.FindGameObjectWithTag ("Enemy") == null) {
			if (5 > levelreached) {
				PlayerPrefs.SetInt ("zlvlreach", 5);
			}
			// Three stars need both 8 to 11 kills and at least 8 headshots.
			if (Shopmanager.instance.Combokills >= (8) && Shopmanager.instance.Combokills <= (11) && Shopmanager.instance.Headshotstaken >= (8)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars4", 3);
			}
			// The blocks are tried from the most stars down, and the first match is kept.
			else if (Shopmanager.instance.Combokills >= (6) && Shopmanager.instance.Combokills < (10) || Shopmanager.instance.Headshotstaken >= (6) && Shopmanager.instance.Headshotstaken < (8)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars4", 2);
			} else if (Shopmanager.instance.Combokills >= (5) && Shopmanager.instance.Combokills < (9) || Shopmanager.instance.Headshotstaken >= (5) && Shopmanager.instance.Headshotstaken < (6)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars4", 1);
			}
			
		}
	}
}
