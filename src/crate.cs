/*
 * Tracks damage to a crate and, once hitpoints fall to zero or below, spawns a replacement object,
 * pushes nearby rigidbodies outward and destroys itself.
 */
using UnityEngine;

public class crate : MonoBehaviour {
	public Transform spawnobject;
	public float hitpoints = 100f;

	public float radius = 3f;
	public float power = 100f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The check runs in Update, so destruction happens on the first frame after Damage brings
		// hitpoints to 0 or below.
		if (hitpoints <= 0) {
			Instantiate (spawnobject, transform.position, transform.rotation);
		Vector3 explosionpos = transform.position;
			Collider[] colliders = Physics.OverlapSphere (explosionpos, radius);
			foreach (Collider hit in colliders) {

				if (hit.GetComponent<Rigidbody>()!=null) {
					
					Rigidbody rb = hit.GetComponent<Rigidbody>();
					
					// The last argument, 3.0, is the upwards modifier, which gives objects an
					// added upward lift.
					rb.AddExplosionForce(power,explosionpos,radius,3.0F);

					
				}
			}

			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Has no lower bound, and a negative amount raises hitpoints.
	/// </summary>
	void Damage(float damage){
		hitpoints -= damage;
	}
}
