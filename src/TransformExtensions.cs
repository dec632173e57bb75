/*
 * Encodes a transform's local position and rotation as fixed-width text and decodes it back,
 * alongside setters for single coordinates. SerializeLocal writes 15 position chars (three
 * sign-plus-four-digit fields in hundredths) and then 12 rotation chars (three
 * sign-plus-three-digit fields in whole degrees). That makes 27 chars with no separators.
 * DeserializeLocal cuts at char 15 and parses each field by offset, so both directions depend on
 * positionCoordLength and rotationCoordLength staying the same.
 */
using UnityEngine;

public static class TransformExtensions
{
	static int positionCoordLength = 5;
	static int rotationCoordLength = 4;
	
	public static string SerializePositionLocal(this Transform transform)
	{
		var position = transform.localPosition;
		// Rounds hundredths up: x = 1.234 gives 123.4, ceiling 124, "+0124", and x = -0.5 gives
		// "-0050". Magnitudes above 9999 produce extra digits and shift every later field.
		string posX = Mathf.CeilToInt(position.x * 100f).ToPaddedSignedString(positionCoordLength, '0');
		string posY = Mathf.CeilToInt(position.y * 100f).ToPaddedSignedString(positionCoordLength, '0');
		string posZ = Mathf.CeilToInt(position.z * 100f).ToPaddedSignedString(positionCoordLength, '0');
		string localPosition = posX + posY + posZ;
		return localPosition;
	}
	
	public static string SerializeRotationLocal(this Transform transform)
	{
		var rotation = transform.localEulerAngles;
		// Rounds whole degrees up, so 90.2 gives "+091"; three digits fit Unity's 0 to 360 range.
		string rotX = Mathf.CeilToInt(rotation.x).ToPaddedSignedString(rotationCoordLength, '0');
		string rotY = Mathf.CeilToInt(rotation.y).ToPaddedSignedString(rotationCoordLength, '0');
		string rotZ = Mathf.CeilToInt(rotation.z).ToPaddedSignedString(rotationCoordLength, '0');
		string localRotation = rotX + rotY + rotZ;
		return localRotation;
	}
	
	public static string SerializeLocal(this Transform transform)
	{
		string localTransform = string.Empty;
		
		localTransform = transform.SerializePositionLocal();
		localTransform += transform.SerializeRotationLocal();
		
		return localTransform;
	}
	
	public static Vector3 DeserializePositionLocal(this Transform transform, string serializedPosition)
	{
		Vector3 localPosition = Vector3.zero;
		// int.Parse accepts the leading sign, so "-0050" becomes -50 and then -0.5.
		localPosition.x = 0.01f * int.Parse(serializedPosition.Substring(0, positionCoordLength));
		localPosition.y = 0.01f * int.Parse(serializedPosition.Substring(positionCoordLength, positionCoordLength));
		localPosition.z = 0.01f * int.Parse(serializedPosition.Substring(positionCoordLength * 2, positionCoordLength));
		return localPosition;
	}
	
	public static Vector3 DeserializeRotationLocal(this Transform transform, string serializedRotation)
	{
		Vector3 localRotation = Vector3.zero;
		// Angles come back as whole degrees, so a round trip can move rotation by under one
		// degree.
		localRotation.x = int.Parse(serializedRotation.Substring(0, rotationCoordLength));
		localRotation.y = int.Parse(serializedRotation.Substring(rotationCoordLength, rotationCoordLength));
		localRotation.z = int.Parse(serializedRotation.Substring(rotationCoordLength * 2, rotationCoordLength));
		return localRotation;
	}
	
	public static void DeserializeLocal(this Transform transform, string serializedTransform)
	{
		int positionLength = positionCoordLength * 3;
		// Position takes the first 15 chars, and the rotation parser gets everything after them.
		transform.localPosition = transform.DeserializePositionLocal(serializedTransform.Substring(0, positionLength));
		transform.localEulerAngles = transform.DeserializeRotationLocal(serializedTransform.Substring(positionLength, serializedTransform.Length - positionLength));
	}
	
	public static void SetPositionXY(this Transform transform, float newX, float newY)
	{
		transform.position = new Vector3(newX, newY, transform.position.z);
	}
	
	public static void SetPositionXY(this Transform transform, Vector3 newPos)
	{
		transform.position = new Vector3(newPos.x, newPos.y, transform.position.z);
	}
	
	public static void SetPositionX(this Transform transform, float newX)
	{
		Vector3 pos = transform.position;
		pos.x = newX;
		transform.position = pos;
	}
	
	public static void SetLocalPositionX(this Transform transform, float newX)
	{
		Vector3 pos = transform.localPosition;
		pos.x = newX;
		transform.localPosition = pos;
	}
	
	public static void SetPositionZ(this Transform transform, float newZ)
	{
		Vector3 pos = transform.position;
		pos.z = newZ;
		transform.position = pos;
	}
	
	/// <summary>
	/// Acts on local Euler angles, while most position setters here change world position.
	/// </summary>
	public static void SetEulerY(this Transform transform, float newY)
	{
		Vector3 rotation = transform.localEulerAngles;
		rotation.y = newY;
		transform.localEulerAngles = rotation;
	}
}
