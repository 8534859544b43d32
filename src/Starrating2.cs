using UnityEngine;
/// <summary>
/// Unlocks level 3 and rates this level once no "Enemy" object remains; the check repeats every
/// frame.
/// </summary>
public class Starrating2 : MonoBehaviour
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
			if (3 > levelreached) {
				PlayerPrefs.SetInt ("zlvlreach", 3);
			}
			if (Shopmanager.instance.Combokills >= (3) && Shopmanager.instance.Combokills <= (4) && Shopmanager.instance.Headshotstaken >= (3)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
				PlayerPrefs.SetInt ("CollectedStars2", 3);
			}
			// The blocks are tried from the most stars down, and the first match is kept.
			else if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (2) && Shopmanager.instance.Headshotstaken < (3)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars2", 2);
			}
			// One star depends on kills alone: 1 kill, or 2 with no higher block matched.
			else if (Shopmanager.instance.Combokills >= (1) && Shopmanager.instance.Combokills < (3)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars2", 1);
			}
			
		}
	}
}
