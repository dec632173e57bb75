/*
 * Eases Time.timeScale back up to 1 over a few dozen frames after BringTimescaleToNormal. The
 * component stays disabled, so Update does not run, except while it is interpolating.
 */
using UnityEngine;

public class TimescaleInterpolator : MonoBehaviour
{
	float currentFrame = 0;
	
	void Awake()
	{
		enabled = false;
	}
	
	public static TimescaleInterpolator Create ()
	{
		GameObject gameObject = new GameObject ("_TimescaleInterpolator");
		return gameObject.AddComponent<TimescaleInterpolator> ();
	}
	
	bool isInterpolating = false;
	
	public void BringTimescaleToNormal ()
	{
		enabled = true;
		isInterpolating = true;
		currentFrame = 10;
	}
	
	public void Stop ()
	{
		isInterpolating = false;
		enabled = false;
	}

	/// <summary>
	/// Pause leaves isInterpolating set, so Resume continues from the same currentFrame.
	/// </summary>
	public void Pause ()
	{
		enabled = false;
	}

	public void Resume ()
	{
		if (isInterpolating) {
						enabled = true;
				}
	}
	
	void Update ()
	{
		// currentFrame starts at 10 and rises by 0.8 each frame, and the scale is the cube of its
		// tangent in degrees. 10 gives about 0.0055 and 45 gives 1, so the curve starts slowly and
		// finishes after about 44 frames.
		currentFrame += 0.8f;
		float tan = Mathf.Tan (Mathf.Deg2Rad * currentFrame);
		float result = tan * tan * tan;
		
		if (currentFrame >= 45 || result >= 1) {
			result = 1;
			
			Stop ();
		}
		
		Time.timeScale = result;
	}
}
