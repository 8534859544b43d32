/*
 * Turns the object by touch drag: touchlogic calls OnTouchMovedAnywhere, which adds the first
 * touch's movement to yaw and pitch and clamps pitch to ±80°.
 */
using UnityEngine;

public class SwipeRotation : touchlogic
{
	private float pitch;
	private float yaw;
	public float rotateSpeed = 10f;
	public int invertpitch = 1;
	private void OnTouchMovedAnywhere()
	{
		pitch -= Input.GetTouch(0).deltaPosition.y * rotateSpeed * invertpitch * Time.deltaTime;
		yaw += Input.GetTouch(0).deltaPosition.x * rotateSpeed * Time.deltaTime;

		pitch = Mathf.Clamp(pitch, -80f, 80f);

		transform.eulerAngles = new Vector3(pitch, yaw, 0);

	}

}
