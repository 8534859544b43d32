/*
 * Each frame with no Enemy-tagged object left, raises the saved zlvlreach to at least 2 and shows
 * and saves a star count under CollectedStars.
 */
using UnityEngine;
public class StarRatings : MonoBehaviour
{
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	private int levelreached;
	void Start ()
	{
		// The value is read once, so the check in Update compares against the level saved when the
		// scene started.
		levelreached = PlayerPrefs.GetInt ("zlvlreach");
	}
	void Update ()
	{
		if (GameObject.FindGameObjectWithTag ("Enemy") == null) {
			if (2 > levelreached) {
				PlayerPrefs.SetInt ("zlvlreach", 2);
			}
			// Two or more headshots alone give three stars because of the ||. For example, 5 kills
			// with 1 headshot fails here and matches the next block through its headshot range.
			if (Shopmanager.instance.Combokills >= (3) && Shopmanager.instance.Combokills <= (4) || Shopmanager.instance.Headshotstaken >= (2)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars", 3);
			} else if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (1) && Shopmanager.instance.Headshotstaken < (2)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars", 2);
			}
			// Zero headshots alone gives one star when no higher block above has matched.
			else if (Shopmanager.instance.Combokills >= (1) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken == (0)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars", 1);
			}
			
		}
	}
}
