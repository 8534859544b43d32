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
			// The blocks are tried from the most stars down, and the first match is kept. For
			// example, 2 kills matches both this and the next block, which leaves two stars.
			else if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (4) || Shopmanager.instance.Headshotstaken >= (3) && Shopmanager.instance.Headshotstaken < (4)) {
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars3", 2);
			} else if (Shopmanager.instance.Combokills >= (2) && Shopmanager.instance.Combokills < (3) || Shopmanager.instance.Headshotstaken >= (2) && Shopmanager.instance.Headshotstaken < (3)) {
				Star1.SetActive (true);
				Star2.SetActive (false);
				Star3.SetActive (false);
				PlayerPrefs.SetInt ("CollectedStars3", 1);
			}
			
		}
	}
}
