/*
 * Holds a serialized current and maximum value and copies each change onto an optional Barscript,
 * with Curvalue clamped to 0..Maxvalue.
 */
using UnityEngine;

[System.Serializable]
public  class Stat
{
	[SerializeField]
	private Barscript bar;

	[SerializeField]
	private float maxvalue;

	[SerializeField]
	private float curvalue;

	public float Curvalue
{
		get
		{
			return curvalue;
		}
		set
		{
			curvalue = Mathf.Clamp(value, 0f, Maxvalue);
			if (bar != null)
				bar.Value = curvalue;
		}
}
	public float Maxvalue
	{
		get
		{
			return maxvalue;
		}
		set
		{
			maxvalue = value;
			if (bar != null)
				bar.Maxvalue = maxvalue;
		}
	}
		
	

	



	/// <summary>
	/// Runs the inspector values through the setters so the bar gets them; max comes first so that
	/// the clamp uses it.
	/// </summary>
	public void Initialize()
	{
		Maxvalue = maxvalue;
		Curvalue = curvalue;
	}

	
}
