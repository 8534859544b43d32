/*
 * Counts "Enemy"-tagged objects each frame, sets Animator position flags as the count drops, and
 * hides Enemy once one or none remain.
 */
using UnityEngine;
public class HelicopterManager : MonoBehaviour
{
    public int EnemiesLeft;
    public Animator anim;

    public GameObject Enemy;
    void Start ()
    {
		
	}
	
	
    void Update ()
    {
        EnemiesLeft = GameObject.FindGameObjectsWithTag("Enemy").Length;

        // At exactly 3 enemies neither branch runs, so the flags stay as they were set at 4 or 5.
        if (EnemiesLeft <= 5 && EnemiesLeft>3)
        {
            anim.SetBool("Movepos1",true);
        }
        else if(EnemiesLeft <= 2)
        {
            anim.SetBool("Movepos1", false);
            anim.SetBool("Movepos2", true);

        }

        if (EnemiesLeft <= 1 && Enemy.activeInHierarchy)
        {
            Enemy.SetActive(false);
            
        }

    }
}
