// Stand-in for the Joystick Pack base class "Joystick" that MultiJoystick extends: a fixed on-screen stick.
// The input is the touch's offset from the background's centre divided by the background's radius
// (half its size), kept within length 1; the handle follows it scaled by handleLimit.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public RectTransform background;
    public RectTransform handle;
    public float handleLimit = 1f;

    protected Vector2 inputVector = Vector2.zero;

    // Hidden (new) by MultiJoystick's own Start.
    protected void Start()
    {
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = eventData.position - (Vector2)background.position;
        Vector2 radius = background.sizeDelta / 2f;
        Vector2 input = direction;
        input.x /= radius.x;
        input.y /= radius.y;
        inputVector = input.magnitude > 1f ? input.normalized : input;
        Vector2 handlePosition = inputVector;
        handlePosition.x *= radius.x * handleLimit;
        handlePosition.y *= radius.y * handleLimit;
        handle.anchoredPosition = handlePosition;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
}
