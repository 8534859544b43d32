/*
 * While no Enemy-tagged object remains, raises the saved zlvlreach to at least 6 and shows and
 * saves a star count under CollectedStars5 from the Shopmanager counters.
 */
using UnityEngine;
public class Starrate5 : MonoBehaviour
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
			if (6 > levelreached) {
				PlayerPrefs.SetInt ("zlvlreach", 6);
			}
			// Three stars need both 7 to 9 kills and at least 7 headshots.
			if (Shopmanager.instance.Combokills >= (7) && Shopmanager.instance.Combokills <= (9) && Shopmanager.instance.Headshotstaken >= (7)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars5", 3);
			}
			// The blocks are tried from the most stars down, and the first match is kept.
			else if (Shopmanager.instance.Combokills >= (6) && Shopmanager.instance.Combokills < (9) || Shopmanager.instance.Headshotstaken >= (5) && Shopmanager.instance.Headshotstaken < (7)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars5", 2);
			} else if (Shopmanager.instance.Combokills >= (4) && Shopmanager.instance.Combokills < (8) || Shopmanager.instance.Headshotstaken >= (4) && Shopmanager.instance.Headshotstaken < (5)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars5", 1);
			}
			
		}
	}
	
}
