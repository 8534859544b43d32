/*
 * On start, sets the "Walk" animator bool. A zero-second coroutine then calls Actions.Walk on a
 * child and clears "Walk" again if Gunscript reports that the player is shooting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Walk : MonoBehaviour
{

    Animator anim;
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartWalk());
        StartCoroutine(StopWalk());
        
        anim.SetBool("Walk", true);

    }

    public void EnemyWalk()
    {
        gameObject.GetComponentInChildren<Actions>().Walk();
        if (Gunscript.instance.playershoot)
        {
            anim.SetBool("Walk", false);

        }
    }

    IEnumerator StartWalk()
    {
        // WaitForSeconds(0) still yields, so EnemyWalk runs on a later frame, after Start has set
        // "Walk" to true.
        yield return new WaitForSeconds(0);
        EnemyWalk();
        
    }

    IEnumerator StopWalk()
    {
        yield return new WaitForSeconds(1);
        StopCoroutine(StartWalk());
    }
}
