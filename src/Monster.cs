using UnityEngine;

/// <summary>
/// Holds the enemy in an idle pose until the tutorial is finished, then switches to shooting
/// animations.
/// </summary>
public class Monster : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The state is applied every frame, so the idle clip restarts from the first frame until
        // the tutorial flag is set.
        if(!DialogueTrigger.instance.tutcompleted)
        {
            anim.Play("idle_gunMiddle_ar");
        } else {
            anim.SetBool("Shoot", true);
            anim.SetBool("IdleShoot", true);
        }
        
    }
}
