/*
 * Fires an enemy weapon on its own. Each frame Update waits while a reload runs, starts Reload
 * when the ammo is gone, and otherwise calls Shoot no faster than Firerate per second, but only
 * while Gunscript.instance.playershoot is set. Shoot plays both flashes, spends a round and
 * raycasts forward up to Range, taking one point off the player's health bar on a hit named Player
 * and pushing any hit rigidbody.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoliderFirering : MonoBehaviour
{
	public static SoliderFirering instance;
    void Start()
    {
		if(instance==null)
        {
			instance = this;
        }
		currentammo = maxammo;

    }
	private void OnEnable()
	{
		// Deactivating the GameObject stops a running Reload coroutine, so without this reset
		// isreloading could stay true and Update would return early for good.
		isreloading = false;
	}
	public Animator anim ;
	public ParticleSystem gunflash,gunflash2;
	public RaycastHit hit;
	public float Range = 100f;
	public float impactforce = 30f;
	public float Firerate=15f;
	public int maxammo = 10;
	public float reloadtime = 3f;
	private float nexttimetofire;
    public int currentammo ;
    public bool isreloading;

	void Update()
    {
		if(isreloading)
        {
			return;
        }
		if(currentammo<=0)
        {
			// Reload sets isreloading before its first yield, so the next frame returns at the
			// check above and no second reload starts.
			StartCoroutine(Reload()) ;
			return;
        }
		if (Gunscript.instance != null && Time.time >= nexttimetofire && Gunscript.instance.playershoot)
		{
			// At the default Firerate of 15, the next shot comes 1/15 ≈ 0.067 s later.
			nexttimetofire = Time.time + 1f / Firerate;
			Shoot();
		}
		
	}

	public void Shoot()
    {
		 gunflash.Play();
		 gunflash2.Play();
         currentammo--;
		if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
		{
            if (hit.transform.name == "Player")
            {
                Health.instance.Playerhealthbar.Curvalue--;
            }
           
            
                if (hit.rigidbody != null)
				{
					hit.rigidbody.AddForce(-hit.normal * impactforce);

				}

			
		}
	}

	IEnumerator Reload()
    {
		isreloading = true;
		yield return new WaitForSeconds(reloadtime);
		currentammo = maxammo;
		isreloading = false;
    }
}
