/*
 * Ends the tutorial. playtutanim fades the tutorial hints, and two seconds later tutorialfinish
 * hides the tutorial, re-enables the fire, crouch and bomb buttons and the joystick input, and
 * starts the dialogue through a DialogueManager found in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueTrigger : MonoBehaviour
{
    public static DialogueTrigger instance;
    public GameObject Dialogue;
    public GameObject chapter1txt;
    public GameObject hinttxt;
    
    public Dialogue dialogue;
    public Animator Tutanim;
    public bool tutcompleted;
    public GameObject Tutgameobject;
    public GameObject UI;

    public Animator anim1;
    public Animator anim3;
    public Animator anim4;

    public Animator imganim1;
    public Animator imganim3;
    public Animator imganim4;

    public Button FireBtn;
    public Button crouchBtn;
    public Button bombbtn;

    public Image Joystickimg;

    private void Start()
    {
        // The first instance to run Start keeps the static reference, and later ones leave it
        // unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }
    public void TriggerDialogue()
    {
        // FindObjectOfType searches only active objects, so a DialogueManager must be active in
        // the scene when this runs.
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
        this.Dialogue.SetActive(true);
        chapter1txt.SetActive(true);
        hinttxt.SetActive(true);
    }
    public void playtutanim()
    {
        Tutanim.SetBool("tutfinish", true);
        // tutcompleted is set at once, before the two-second delay.
        tutcompleted = true;
        StartCoroutine(tutorialfinish());

        anim1.SetBool("fadetxt",true);
        imganim1.SetBool("fadeimg", true);
        anim3.SetBool("fadetxt",true);
        imganim3.SetBool("fadeimg", true);
        anim4.SetBool("fadetxt",true);
        imganim4.SetBool("fadeimg", true);
    }

    IEnumerator tutorialfinish()
    {
        yield return new WaitForSeconds(2);
        TriggerDialogue();
        Tutgameobject.SetActive(false);
        UI.SetActive(false);
        FireBtn.enabled = true;
        crouchBtn.enabled = true;
        bombbtn.enabled = true;
        Joystickimg.raycastTarget = true;
        // The joystick's first child Image also needs raycastTarget set, so that it receives
        // pointer input too.
        Joystickimg.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().raycastTarget = true;

        yield return new WaitForSeconds(4);
    }


}
