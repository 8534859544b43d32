/*
 * Tracks a drone's health and health bar. Takedamage lowers health, sets the bar's fill to
 * health/100, and at zero or below hides the bar and calls Die. Die runs the death sequence once:
 * it disables the collider, turns off FiringDrone on the root, plays the explosion, hides the
 * parent and destroys the root after one second. Update shows the bar's parent once, the first
 * frame this object's parent is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dronetarget : MonoBehaviour
{
    public float health = 60f;
    bool death;

    public static Dronetarget instance;
    /// <summary>
    /// Set in Start and disabled on death, so later raycasts no longer hit this collider.
    /// </summary>
    MeshCollider enemybody;
    public ParticleSystem Droneparticles;
    public Image Enemyhealthbar;

    bool EnemyHealthactivated;
    public AudioSource ExplosionSound;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }


   

    private void Update()
    {
        if (transform.parent.gameObject.activeInHierarchy && !EnemyHealthactivated)
        {
            Enemyhealthbar.gameObject.transform.parent.gameObject.SetActive(true);
            EnemyHealthactivated = true;
        }
    }
    void Start()
    {
        enemybody = GetComponent<MeshCollider>();
    }

    public void Takedamage(float amount, GameObject theEnemy)
    {
        health -= amount;
        // The fill treats 100 as full, so the default 60 health shows a 0.6 bar, and 20 damage
        // brings it to 0.4.
        Enemyhealthbar.fillAmount = health / 100;
        if (health <= 0f)
        {

            // Die is skipped when the passed object's name contains "Player", but the bar is still
            // hidden.
            if (!theEnemy.name.Contains("Player"))
            {
                Die(theEnemy);
            }
            Enemyhealthbar.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    public void Die(GameObject target)
    {
        // Hits after death call Die again; the death sequence runs only once.
        if (death)
            return;
        death = true;
     
        enemybody.enabled = false;
        enemydeadbody(target);

    }

    public void enemydeadbody(GameObject enemy)
    {
        // FiringDrone is looked up on the root, so the root must carry it.
        enemybody.gameObject.transform.root.gameObject.GetComponent<FiringDrone>().enabled = false;
        ExplosionSound.Play();
        Droneparticles.Play();
        // Destroys the particle component after two seconds, not its GameObject.
        Destroy(Droneparticles, 2f);
        gameObject.transform.parent.gameObject.SetActive(false);
        Destroy(enemybody.transform.root.gameObject, 1f);
    }
}
