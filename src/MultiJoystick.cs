/*
 * Floating joystick: the background appears where the touch starts, drags are measured from that
 * point, and release hides it and zeroes the input.
 */
using UnityEngine;
using UnityEngine.EventSystems;  // Required when using Event data.

public class MultiJoystick : Joystick
{
    private Vector2 joystickCenter = Vector2.zero;

    // Start is called before the first frame update
    new void Start()
    {
        background.gameObject.SetActive(false);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 dir = eventData.position - joystickCenter;
        // Offsets beyond the radius (half the background width) become unit length; shorter ones
        // scale linearly. With width 200, a 50-pixel drag gives 0.5 and a 150-pixel drag gives 1.
        inputVector = (dir.magnitude > background.sizeDelta.x / 2f) ? dir.normalized : dir / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        background.gameObject.SetActive(true);
        background.transform.position = eventData.position;

        // Centres the handle because OnPointerUp leaves it wherever the last drag put it.
        handle.anchoredPosition = Vector2.zero;
        joystickCenter = eventData.position;
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(false);
        inputVector = Vector2.zero;
    }
}
