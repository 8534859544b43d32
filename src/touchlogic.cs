/*
 * Base class that turns each touch phase into a SendMessage call on this object, such as
 * OnTouchMovedAnywhere, which SwipeRotation handles. When a touch begins, it also sends
 * onTouchBegan3D to whatever the main camera's ray hits.
 */
using UnityEngine;

public class touchlogic : MonoBehaviour
{
	public static int currtouch = 0;

	Ray ray;
	RaycastHit rayhitinfo = new RaycastHit();
	void Update()
	{
		if( Input.touches.Length<=0)
		{

		}
        else
        {
			for (int i = 0; i < Input.touchCount; i++)
			{
				// currtouch holds the index being sent so receivers can read it; it is static, so
				// every instance shares it.
				currtouch = i;
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// SendMessage with its default options logs an error when no component on this
					// object has the named method.
					SendMessage("OnTouchBeganAnywhere");
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					SendMessage("OnTouchEnded");
				}
				if (Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					SendMessage("OnTouchMovedAnywhere");
				}
				if (Input.GetTouch(i).phase == TouchPhase.Stationary)
				{
					SendMessage("OnTouchStayedAnywhere");
				}
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);

					if (Physics.Raycast(ray, out rayhitinfo))
					{
						rayhitinfo.transform.gameObject.SendMessage("onTouchBegan3D");
					}
				}
			}
		}
	}
}
