using UnityEngine;

/// <summary>
/// Animation driver of the sitting soldier: ShootSittingtarget calls Attack when it fires and
/// Sitting while it reloads.
/// </summary>
public class Sittingandstay : MonoBehaviour
{
    // The Animator is looked up on each call, because ShootSittingtarget.OnEnable may call Attack
    // before this component has started.
    public void Attack()
    {
        GetComponent<Animator>().Play("Attack");
    }
    public void Sitting()
    {
        GetComponent<Animator>().Play("Sitting");
    }
}
