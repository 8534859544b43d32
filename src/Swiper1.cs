/*
 * Rotates a camera by touch. The point where a touch begins is kept, and each frame the touch
 * moves, its offset from that start point, not from the last frame, is added to the angles, so the
 * turn speed grows with drag distance.
 */
using UnityEngine;
public class Swiper1 : MonoBehaviour
{

	public Camera cam;

	private Touch inittouch=new Touch();
	private float rotx;
	private float roty;

	private Vector3 origrot;

	public float rotspeed = 0.5f;
	public float dir = -1f;

	void Start()
	{
		// Starting from the camera's own angles keeps the first drag from snapping it to zero.
		origrot = cam.transform.eulerAngles;
		rotx = origrot.x;
		roty = origrot.y;
	}

	void Update()
	{
		foreach (Touch t in Input.touches)
		{
			if (t.phase == TouchPhase.Began)
			{
				inittouch = t;
			}
			else if (t.phase == TouchPhase.Moved)
			{
				float deltax = inittouch.position.x - t.position.x;
				float deltay = inittouch.position.y - t.position.y;

				rotx -= deltay * Time.deltaTime * rotspeed * dir;
				roty += deltax * Time.deltaTime * rotspeed * dir;

				cam.transform.eulerAngles = new Vector3(rotx, roty, 0f);
			}
			else if (t.phase == TouchPhase.Ended)
			{
				inittouch = new Touch();
			}
		}
	}
}
