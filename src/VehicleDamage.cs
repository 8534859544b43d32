using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleDamage : MonoBehaviour
{

    public static VehicleDamage instance;

    public Stat vehiclehealth;
    public GameObject Smoke;
    Animator anim;
    bool destroyed;
    void Awake()
    {
        if (instance==null)
        {
            instance = this;
        }
    }
    void Start()
    {
        anim = GetComponent<Animator>();

        vehiclehealth.Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        // The destroyed flag makes this branch run only once, on the first frame health is zero or
        // below.
        if (vehiclehealth.Curvalue <= 0 && !destroyed)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
            anim.SetBool("boom", true);
            gameObject.GetComponentInChildren<MilitaryVehicle>().enabled = false;
            gameObject.GetComponentInChildren<VehicleLook>().enabled = false;
            Smoke.SetActive(true);
            StartCoroutine(Changetag());
            destroyed = true;
        }
    }

    /// <summary>
    /// The vehicle keeps its tag for 3 seconds after destruction, then becomes Untagged.
    /// </summary>
    IEnumerator Changetag()
    {
        yield return new WaitForSeconds(3);
        transform.gameObject.tag = "Untagged";
    }
}
