/*
 * When the zombie is within distance units of the player, it turns toward the player on the
 * horizontal plane each frame. It then either chases with the NavMeshAgent or stops to attack,
 * setting the animator bools named in TypeofMove and TypeofAttack. Outside that range the agent
 * and animator are left as they were.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieLook : MonoBehaviour
{
    public static ZombieLook ins;
    public Transform player;
    Animator anim;
    NavMeshAgent agent;
    bool isDead;
    public string TypeofAttack;
    public string TypeofMove;
    public bool SetZombieTurnByDefault;
    public int distance = 30;

    void Awake()
    {
        if (ins==null)
        {
            ins = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        if (SetZombieTurnByDefault)
        {
            anim.SetBool("TurnPos", true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The offset is taken before y is zeroed, so the range test below uses the full 3D
        // distance.
        Vector3 direction = player.position - this.transform.position;

        if (Vector3.Distance(player.position,this.transform.position)<distance && !isDead)
        {
            direction.y = 0;
            // Slerp with 0.1 closes a tenth of the remaining turn each frame, so turning speed
            // depends on frame rate.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            anim.SetBool("idle", false);

            // y has been removed here, so the 1-unit reach is measured flat; at 0.8 units away the
            // agent stops and the attack bool is set.
            if (direction.magnitude>1)
            {
                agent.destination = player.position;
                agent.isStopped = false;
                this.transform.Translate(0, 0, 0.01f);
                anim.SetBool(TypeofMove, true);
                anim.SetBool(TypeofAttack, false);
            }
            else
            {
                agent.isStopped = true;
                this.transform.Translate(0, 0, 0);
                anim.SetBool(TypeofMove, false);
                anim.SetBool(TypeofAttack, true);
            }
        }
    }
}
