/*
 * Turns touches or clicks on a UI image into a movement vector on the X/Z plane and moves the
 * child knob image to match. Horizontal and Vertical return that vector, or the keyboard and
 * gamepad axes when the stick is centred. Pressing and releasing also set and clear the "move"
 * animator bool while any of the four weapon objects is active. Start must run before any pointer
 * event, because it caches the background image and the knob image on child 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualJoystick : MonoBehaviour, IDragHandler , IPointerUpHandler, IPointerDownHandler
{

    public static VirtualJoystick instance;

    private Image bgimage;
    private Image Joystickimage;
    private Vector3 InputVector;

    public Animator anim;
    public GameObject DesertEagle;
    public GameObject m9;
    public GameObject shotgun;
    public GameObject m4a1sopmod;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        bgimage = GetComponent<Image>();
        Joystickimage = transform.GetChild(0).GetComponent<Image>();
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos; 

        // The pointer is converted into the background's local space, and the divisions below turn
        // it into a fraction of the width and height.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgimage.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = pos.x / bgimage.rectTransform.sizeDelta.x;
            pos.y = pos.y / bgimage.rectTransform.sizeDelta.y;

            // The +1 and -1 offsets map an x fraction of -1..0 and a y fraction of 0..1 onto
            // -1..1, the ranges a background pivoted at its bottom-right corner gives. Example: x
            // fraction -0.25 becomes 0.5.
            InputVector = new Vector3(pos.x * 2 +1, 0, pos.y * 2 - 1);

            // Vectors longer than 1.01 are cut to unit length so diagonals are no faster than
            // straight moves.
            InputVector =(InputVector.magnitude > 1.01) ? InputVector.normalized : InputVector;


            // The knob moves at most a third of the background's size away from the centre.
            Joystickimage.rectTransform.anchoredPosition = new Vector3( InputVector.x * (bgimage.rectTransform.sizeDelta.x / 3), InputVector.z * (bgimage.rectTransform.sizeDelta.y / 3));


            //Move joysick around when we press it
            //Move up when we press up
        }
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);

        if (DesertEagle.activeInHierarchy || m9.activeInHierarchy || shotgun.activeInHierarchy || m4a1sopmod.activeInHierarchy)
        {
            anim.SetBool("move", true);

        }
    }

    public virtual void OnPointerUp( PointerEventData ped)
    {
        // Zeroing the vector makes Horizontal and Vertical fall back to Input.GetAxis until the
        // next touch.
        InputVector = Vector3.zero;
        Joystickimage.rectTransform.anchoredPosition = Vector3.zero;


        if (DesertEagle.activeInHierarchy || m9.activeInHierarchy || shotgun.activeInHierarchy || m4a1sopmod.activeInHierarchy)
        {
            anim.SetBool("move", false);
        }
    }

    public float Horizontal()
    {
        // A component of exactly 0 returns the input axis, even during a drag.
        if (InputVector.x != 0)
        {
            return InputVector.x;
        }
        else
        {
           return Input.GetAxis("Horizontal");
        }
    }

    public float Vertical()
    {
        if (InputVector.z != 0)
        {
            return InputVector.z;
        }
        else
        {
            return Input.GetAxis("Vertical");
        }
    }
}
