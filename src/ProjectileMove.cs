using UnityEngine;

public class ProjectileMove : MonoBehaviour
{


    public float Speed;
    public float FireRate;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Speed != 0)
        {
            // Moves along local right at Speed units per second; a zero Speed logs every frame
            // instead.
            transform.position += transform.right * (Speed * Time.deltaTime);
        }
        else
        {
            Debug.Log("NO SPEED");
        }


    }

}
