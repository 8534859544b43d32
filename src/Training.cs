/*
 * Each frame sets the training controls from DemoGun.instance.ShotDone. While it is false only the
 * shoot button shows, and once it is true only the joystick does; crouch and bomb stay hidden
 * either way.
 */
using UnityEngine;

public class Training : MonoBehaviour
{

    public GameObject ShootBtn;
    public GameObject Joystick;
    public GameObject Crouch;
    public GameObject Bomb;
    public GameObject Arrow1;
    public GameObject Arrow2;
    public GameObject Arrow3;
    public GameObject Arrow4;

    // Update is called once per frame
    void Update()
    {

        // Because this runs every frame, setting ShotDone back to false brings the shoot button
        // back.
        if (DemoGun.instance.ShotDone == true)
        {
        ShootBtn.SetActive(false);
        Joystick.SetActive(true);
        Crouch.SetActive(false);
        Bomb.SetActive(false);
        }
        else
        {
            ShootBtn.SetActive(true);
            Joystick.SetActive(false);
            Crouch.SetActive(false);
            Bomb.SetActive(false);
        }
    }
}
