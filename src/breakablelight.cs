using UnityEngine;

/// <summary>
/// Swaps in a broken copy once hitpoints reach zero or below.
/// </summary>
public class breakablelight : MonoBehaviour {
	public Transform brokenobject;
	public float hitpoints = 50f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (hitpoints <= 0) {
			Instantiate (brokenobject, transform.position, transform.rotation);
		
			Destroy (gameObject);
		}
	}
	/// <summary>
	/// No caller is shown; it is presumably meant to be called by name, for example via
	/// SendMessage.
	/// </summary>
	void Damage(float damage){
		hitpoints -= damage;
	}
}
