/*
 * Swings the object's local rotation about one axis toward the start angle plus angle, with cosine
 * easing. Each swing takes a random 4 to 8 s. Move restarts itself after each swing until stop is
 * set.
 */
using UnityEngine;
using System.Collections;

public class LightMove : MonoBehaviour
{
	public enum RotationAxis
	{
		x,y,z
	}

	public float angle;
	public bool stop;
	public RotationAxis rotationAxis;
	private float startAngle;
	private bool isUp = false;

	void Awake ()
	{
		if(rotationAxis == RotationAxis.x)
		{
			startAngle = transform.localRotation.eulerAngles.x;
		}
		else if(rotationAxis == RotationAxis.y)
		{
			startAngle = transform.localRotation.eulerAngles.y;
		}
		else if(rotationAxis == RotationAxis.z)
		{
			startAngle = transform.localRotation.eulerAngles.z;
		}
		// The coroutine runs up to its first yield inside this call, so the sign flip below takes
		// effect from the next frame. At progress 0 Ease returns the start angle anyway.
		StartCoroutine("Move");
		int x = Random.Range(0,2);
		if(x == 1)
		{
			angle = -angle;
		}
	}
	
	IEnumerator Move()
	{
		// Each swing begins from the current angle on the chosen axis.
		float timer = Random.Range(4f,8f);
		float timeOfCurrentRotation = 0f;
		Vector3 nextRotation = new Vector3(0f,0f,0f);
		float finishAngle;
		if(rotationAxis == RotationAxis.x)
		{
			finishAngle = transform.localRotation.eulerAngles.x;
		}
		else if(rotationAxis == RotationAxis.y)
		{
			finishAngle = transform.localRotation.eulerAngles.y;
		}
		else if(rotationAxis == RotationAxis.z)
		{
			finishAngle = transform.localRotation.eulerAngles.z;
		}
		else
		{
			finishAngle = 0f;
		}
		// angle is negated on the first, third, fifth and later odd runs, and left as is on the
		// even ones.
		if(!isUp)
		{
			angle = -angle;
			isUp = true;
		}
		else
		{
			isUp = false;
		}
		while(true){
			float progress = timeOfCurrentRotation / timer;
			// The finishing frame sets no rotation, so a swing ends at the last eased value below
			// progress 1.
			if(progress >= 1f)
			{
				// stop is checked only here, so a swing in progress always runs to its end.
				if(!stop)
				{
					StartCoroutine("Move");
				}
				yield break;
			}
			if(rotationAxis == RotationAxis.x)
			{
				nextRotation = new Vector3(Ease(finishAngle, startAngle + angle, progress),transform.localRotation.eulerAngles.y,transform.localRotation.eulerAngles.z);
			}
			else if(rotationAxis == RotationAxis.y)
			{
				nextRotation = new Vector3(transform.localRotation.eulerAngles.x,Ease(finishAngle, startAngle + angle, progress),transform.localRotation.eulerAngles.z);
			}
			else if(rotationAxis == RotationAxis.z)
			{
				nextRotation = new Vector3(transform.localRotation.eulerAngles.x,transform.localRotation.eulerAngles.y,Ease(finishAngle, startAngle + angle, progress));
			}
			transform.localRotation = Quaternion.Euler(nextRotation);
			timeOfCurrentRotation += Time.deltaTime;
			yield return null;
		}
	}
	/// <summary>
	/// Eases along the shorter way round. For start 350 and end 10, the distance becomes 20, and
	/// progress 0.5 returns 360. Progress 1 returns 370, which is the same angle as 10.
	/// </summary>
	private float Ease(float start, float end, float progress)
	{
		var distance = Mathf.Repeat(end - start, 360);
		
		if(distance > 180)
		{
			distance -= 360;
		}
		
		return -distance / 2 * (Mathf.Cos(Mathf.PI * progress) - 1) + start;
	}
}
