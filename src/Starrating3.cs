using UnityEngine;
/// <summary>
/// Unlocks level 4 and rates this level once no "Enemy" object remains; it repeats every frame.
/// </summary>
public class Starrating3 : MonoBehaviour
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
			if (4 > levelreached) {
				PlayerPrefs.SetInt ("zlvlreach", 4);
			}
			if (Shopmanager.instance.Combokills >= (3) && Shopmanager.instance.Combokills <= (4) && Shopmanager.instance.Headshotstaken >= (4)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars3", 3);
			}
			// With no else between blocks, the last matching block wins. For example, 2 kills
			// matches both this and the next block, which leaves one star.
			if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (4) || Shopmanager.instance.Headshotstaken >= (3) && Shopmanager.instance.Headshotstaken < (4)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars3", 2);
			}
			if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (2) && Shopmanager.instance.Headshotstaken < (3)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars3", 1);
			}
			
		}
	}
}
