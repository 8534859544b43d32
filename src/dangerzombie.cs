/*
 * Moves a zombie straight toward the player by translating its transform, and sets Animator
 * booleans named by TypeofMove and TypeofAttack. Within distance it turns to face the player and
 * either chases or attacks. Once its ZombieTarget health drops to zero, it disables the
 * NavMeshAgent and Update stops doing anything.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class dangerzombie : MonoBehaviour
{
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.agent = base.GetComponent<NavMeshAgent>();
		if (this.SetZombieTurnByDefault)
		{
			this.anim.SetBool("TurnPos", true);
		}
	}

	private void Update()
	{
		if (!this.Stopmove)
		{
			Vector3 direction = this.player.position - base.transform.position;
			// The range check uses the full 3D distance, and only the facing direction below drops
			// its vertical part.
			if (Vector3.Distance(this.player.position, base.transform.position) < this.distance && !this.isDead)
			{
				direction.y = 0f;
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(direction), 0.1f);
				this.anim.SetBool("idle", false);
				if (direction.magnitude > 5f)
				{
					base.transform.Translate(0f, 0f, 0.01f);
					this.anim.SetBool("scream", true);
					this.anim.SetBool(this.TypeofMove, true);
					this.anim.SetBool(this.TypeofAttack, false);
				}
				// This is not an else-if: beyond 5 units both branches run and the zombie moves
				// 0.02 per frame, from 1 to 5 units only 0.01, and at 1 or closer it stops and
				// attacks.
				if (direction.magnitude > 1f)
				{
					base.transform.Translate(0f, 0f, 0.01f);
					this.anim.SetBool(this.TypeofMove, true);
					this.anim.SetBool(this.TypeofAttack, false);
				}
				else
				{
					base.transform.Translate(0f, 0f, 0f);
					this.anim.SetBool(this.TypeofMove, false);
					this.anim.SetBool(this.TypeofAttack, true);
				}
			}
			if (base.gameObject.GetComponent<ZombieTarget>() != null && base.gameObject.GetComponent<ZombieTarget>().health <= 0f)
			{
				this.agent.enabled = false;
				this.Stopmove = true;
				base.transform.Translate(0f, 0f, 0f);
			}
		}
	}

	public Transform player;

	private Animator anim;

	private NavMeshAgent agent;

	private bool isDead;

	public string TypeofAttack;

	public string TypeofMove;

	public bool SetZombieTurnByDefault;

	private bool Stopmove;

	public int distance = 30;
}
