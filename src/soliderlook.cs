/*
 * Drives an enemy toward the player. Within distance (30 by default, which Stopwalk lowers to 3)
 * it turns toward the player on the horizontal plane, chases with the NavMeshAgent beyond 7 units
 * and stops to fire inside that gap. Outside the range it idles. Once the Solidertarget on the
 * same object reaches 0 health, isDead sends it to the idle branch for good.
 */
using UnityEngine;
using UnityEngine.AI;

public class soliderlook : MonoBehaviour

{

	public Transform player;
	Animator anim;
	public NavMeshAgent agent;
	/// <summary>
	/// Only the first soliderlook is stored, so Stopwalk's distance change reaches that one enemy.
	/// </summary>
	public static soliderlook instance;
	public int distance = 30;
	private Solidertarget st;
    private void Awake()
    {
		if (instance == null)

		{

			instance = this;

		}

	}
    void Start()
	{
		 st = GetComponent<Solidertarget>();
		anim = GetComponentInChildren<Animator>();
		agent = GetComponent<NavMeshAgent>();
	}
	private bool isDead;
	void Update()
	{

		Vector3 lookAt = player.position - transform.position;
		if (Vector3.Distance(player.position, transform.position) < distance && isDead==false)
		{
				lookAt.y = 0;
				// Moving 10% of the way each frame eases the turn, and the zeroed y keeps the body
				// upright.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookAt), 0.1f);
				anim.SetBool("idle", false);


                // The gap is measured after y is zeroed, so only the horizontal distance counts:
                // an offset of (6, 5, 0) becomes 6, not 7.8, and the enemy stops to fire.
                if (lookAt.magnitude > 7)
                {


					agent.destination = player.position;
					agent.isStopped = false;

					transform.Translate(0, 0, 0.01f);
					anim.SetBool("Walk", true);
					anim.SetBool("IdleFire", false);


				}
                else
                {
					agent.isStopped = true;
					anim.SetBool("Walk", false);
					anim.SetBool("IdleFire", true);
                }
           
			
		}
		else
		{

			agent.isStopped = true;
			anim.SetBool("idle", true);
			anim.SetBool("IdleFire", false);
			anim.SetBool("Walk", false);
		}
		//Enemy Died
		if (st.health <= 0)
		{
			isDead = true;
			agent.isStopped = false;
			agent.Stop();
		}
	}
}
