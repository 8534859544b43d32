using UnityEngine;

public class rotation : MonoBehaviour {

	public float xRotation;
    public float yRotation;
    public float zRotation;
	
	
	void OnEnable () 
	{
		// Adds the angles every 0.0167 s, about 60 times a second, on a time schedule rather than
		// once per frame.
		InvokeRepeating("rotate", 0.0f, 0.0167f);	
	}
	
	void OnDisable()
	{
		CancelInvoke();	
	}
	
	public void clickOn()
	{
		// A rotation already running is replaced, so the speed stays the same.
		CancelInvoke();
		InvokeRepeating("rotate", 0.0f, 0.0167f);	
	}
	
	public void clickOff()
	{
		CancelInvoke();	
	}
	
	void rotate()
	{
			transform.localEulerAngles+=new Vector3(xRotation,yRotation,zRotation);
	}
}
