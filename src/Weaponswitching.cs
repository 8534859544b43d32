/*
 * Keeps one child of this object active as the current weapon, with SelectedWeapon used as the
 * child index. Each frame the scroll wheel cycles the index and wraps around at either end, and
 * keys 1 to 4 jump straight to a slot. Selectweapon runs again only when the index has changed.
 */
using UnityEngine;

public class Weaponswitching : MonoBehaviour
{
    public int SelectedWeapon;

    // Start is called before the first frame update
    void Start()
    {
        Selectweapon();
    }

    // Update is called once per frame
    void Update()
    {
        // Saving the index first lets the end of Update call Selectweapon only on a change, rather
        // than toggling every child each frame.
        int previouselySelectedweapon = SelectedWeapon;

        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            // Scrolling up past the last child wraps to 0; with 3 children, index 2 goes to 0.
            if (SelectedWeapon >= transform.childCount - 1)
            {
                SelectedWeapon = 0;
            }
            else

            {
                SelectedWeapon++;

            }

        }


        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            // Scrolling down from 0 wraps to the last child, for example to 2 with 3 children.
            if (SelectedWeapon <= 0)
            {
                SelectedWeapon = transform.childCount - 1;
            }
            else

            {
                SelectedWeapon--;

            }


        }


        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            SelectedWeapon = 0;
        }


        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            // Keys 2 to 4 only pick slots that exist; with 2 children, pressing 3 or 4 is ignored.
            if (transform.childCount >= 2)
            {
                SelectedWeapon = 1;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            if (transform.childCount >= 3)
            {
                SelectedWeapon = 2;

            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            if (transform.childCount >= 4)
            {
                SelectedWeapon = 3;

            }

        }


        if (previouselySelectedweapon != SelectedWeapon)
        {
            Selectweapon();

        }
    }

    void Selectweapon()
    {
        int i = 0;
        // Children are visited in hierarchy order, so i matches sibling position. An out-of-range
        // SelectedWeapon leaves every weapon inactive.
        foreach (Transform weapon in transform)
        {
            if (i == SelectedWeapon)
            {
                weapon.gameObject.SetActive(true);
            }
            else
            {
                weapon.gameObject.SetActive(false);
            }

            i++;

        }
    }
}
