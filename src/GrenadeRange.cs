/*
 * Applies grenade damage to whatever enters this trigger, chosen by the collider's object name.
 * "Body Collider" waits two seconds, then takes 50 through target on layers other than 21, or 60
 * through monstertarget on layer 21. In both cases the parent is removed after 3.3 s; on layer 21
 * that happens only once health is at or below zero. "Solider Body Collider " takes 60 at once,
 * and when it dies its great-grandparent is removed. "MilitaryCube" lowers the vehicle health bar
 * by 30 after two seconds.
 */
using System.Collections;
using UnityEngine;

public class GrenadeRange : MonoBehaviour
{
    /// <summary>
    /// Because this callback returns IEnumerator, Unity runs it as a coroutine, which is what lets
    /// it wait before dealing damage.
    /// </summary>
    IEnumerator OnTriggerEnter(UnityEngine.Collider col)
    {   if(col.gameObject.name == "Body Collider")
        {
        yield return new WaitForSeconds(2f);
         if (col.gameObject.layer!=21)
            {
                col.gameObject.GetComponent<target>().Takedamage(50f, col.gameObject);
                Destroy(col.transform.parent.gameObject, 3.3f);
                if(col.gameObject == null){
                    Destroy(col.transform.parent.gameObject);                
                }
                
            }
            if(col.gameObject.layer == 21){
            col.gameObject.GetComponent<monstertarget>().Takedamage(60f, col.gameObject);
            if(col.gameObject.GetComponent<monstertarget>().health <=0f){
                    Destroy(col.transform.parent.gameObject, 3.3f);
                    if(col.gameObject == null){
                        Destroy(col.transform.parent.gameObject);                
                    }
                
            }
            }

        }
        if(col.gameObject.name == "Solider Body Collider ")
        {
            col.gameObject.GetComponent<Solidertarget>().Takedamage(60f, col.gameObject);
            if(col.gameObject.GetComponent<Solidertarget>().health <=0f){
                    GameObject greatGrandparent = col.transform.parent.parent.parent.gameObject;
                    Destroy(greatGrandparent, 3.3f);
                    if(col.gameObject == null){
                        Destroy(col.transform.parent.gameObject);                
                    }
                
            }
        }
        if(col.gameObject.name == "MilitaryCube")
        {
            yield return new WaitForSeconds(2f);
            VehicleDamage.instance.vehiclehealth.Curvalue -=(30f);
        }
    }
}
