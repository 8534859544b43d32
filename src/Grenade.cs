/*
 * Counts down from delay after start and then explodes once. It spawns the explosion effect,
 * applies an explosion force to each rigidbody within radius, and destroys itself. The effect is
 * removed four seconds later, and a sound object spawned at the same spot is removed after five
 * seconds.
 */
using UnityEngine;

public class Grenade : UnityEngine.MonoBehaviour
{
    public static Grenade instance;
    public float delay = 3f;
    public float radius = 5f;
    public float explosionforce = 700f;

    public GameObject Explosioneffect;

    float countdown;
    public bool hasexploded;
    public GameObject ExplosionSounds;
    // Start is called before the first frame update
    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
        countdown = delay;
    }

    // Update is called once per frame
    void Update()
    {
        countdown -= Time.deltaTime;
        if(countdown <= 0f && !hasexploded)
        {
            Explode();
            hasexploded = true;

           // transform can still be read here, because the Destroy inside Explode takes effect
           // only at the end of the frame.
           GameObject Sound = Instantiate(ExplosionSounds, transform.position, transform.rotation);
           Destroy(Sound, 5f);
        }
    }

    public void Explode()
    {
        //show effect
        GameObject effect = Instantiate(Explosioneffect, transform.position, transform.rotation);

        //get nearby objects
        Collider[] collidersToDestroy = Physics.OverlapSphere(transform.position, radius);

        foreach (Collider nearbyobject in collidersToDestroy)
        {
            UnityEngine.Rigidbody rig = nearbyobject.GetComponent<UnityEngine.Rigidbody>();
            if (rig != null)
            {
                rig.AddExplosionForce(explosionforce, transform.position, radius);
            }

        }
        Destroy(effect, 4f);

        Destroy(gameObject);
    }
}
