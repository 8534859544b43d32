/*
 * Runs a monster by its health Stat: between 80 and 70 it moves to a first fixed point, and
 * between 60 and 50 and between 40 and 30 it plays its particle effect and moves to a second and
 * third point, each move four seconds after the band is reached. At 13 or below it deactivates
 * itself and shows the mission-completed panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterHealth : MonoBehaviour
{
    public AudioSource LoopSound;
    public static MonsterHealth instance;
    public Stat MonsterHealthBar;
    private bool playaudio;
    public GameObject MissionCompletedPanel;
    private Animator anim;
    public ParticleSystem ps;
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        MonsterHealthBar.Initialize();
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // Update starts a new coroutine on every frame the value stays in a band, so repeated
        // moves to the same point follow, each four seconds after its frame.
        if(MonsterHealthBar.Curvalue <= 80f && MonsterHealthBar.Curvalue >= 70)
        {
            StartCoroutine(ChangePos());
        }
        if (MonsterHealthBar.Curvalue <= 60f && MonsterHealthBar.Curvalue >= 50)
        {
            ps.Play();
            StartCoroutine(ChangePos2());
        }
        if (MonsterHealthBar.Curvalue <= 40f && MonsterHealthBar.Curvalue >= 30)
        {
            ps.Play();
            StartCoroutine(ChangePos3());
        }
        if(MonsterHealthBar.Curvalue <= 13)
        {
            // Deactivating the object also stops any pending move coroutines.
            gameObject.SetActive(false);
            MissionCompletedPanel.SetActive(true);
        }
   }

    IEnumerator ChangePos()
    {
        yield return new WaitForSeconds(4f);
        Vector3 temp = transform.position;
        temp.x = 193f;
        temp.y = 3.99f;
        temp.z = 85.33f;
        transform.position = temp;
        ps.Play();
    }
    IEnumerator ChangePos2()
    {
        yield return new WaitForSeconds(4f);
        Vector3 temp = transform.position;
        temp.x = 196.5305f;
        temp.y = 3.999676f;
        temp.z = 92.66533f;
        transform.position = temp;
 
    }
    IEnumerator ChangePos3()
    {
        yield return new WaitForSeconds(4f);
        Vector3 temp = transform.position;
        temp.x = 186.56f;
        temp.y = 3.93f;
        temp.z = 104.64f;
        transform.position =  temp;
    }

  }
