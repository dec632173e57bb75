/*
 * Small static helpers: parsing a numeric string into an enum value and interpolating Euler angles
 * axis by axis.
 */
using UnityEngine;

public class Helper {
	public static T ParseIntToEnum<T>(string numString)
	{
		// Boxing the int before the cast lets it unbox into any enum T whose underlying type is
		// int. A non-numeric string throws in int.Parse.
		return (T)(object)(int.Parse (numString));
	}

	/// <summary>
	/// LerpAngle takes the shorter way round on each axis, so 350 to 10 at t 0.5 gives 360, the
	/// same direction as 0, rather than 180.
	/// </summary>
	public static Vector3 RotLerp(Vector3 oldRot, Vector3 newRot, float t)
	{
		float x = Mathf.LerpAngle(oldRot.x, newRot.x, t);
		float y = Mathf.LerpAngle(oldRot.y, newRot.y, t);
		float z = Mathf.LerpAngle(oldRot.z, newRot.z, t);
		
		Vector3 eulerRotation = (new Vector3(x, y, z));
		
		return eulerRotation;
	}
}
