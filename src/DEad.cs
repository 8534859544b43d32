/*
 * Plays a death animation on this object's Animator a set number of seconds after it starts, and
 * plays an extra animation right away if shootacting is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DEad : MonoBehaviour
{
    public bool DeadAlly;
    Animator anim;

    public bool shootacting;

    public float TimerForDeathSolider = 3;

    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(Death());
        if (shootacting)
        {
            shootactingnow();
        }
      
    }
    IEnumerator Death()
    {
        yield return new WaitForSeconds(TimerForDeathSolider);
        anim.Play("Death_from_front_headshot");
    }
    public void shootactingnow()
    {
        anim.Play("extraanim");
    }
  
}
