/*
 * Stores a swipe vector and its duration in seconds. For sending, x, y and time are packed as
 * three 4-byte floats in 12 bytes and Base64-encoded; FromString unpacks the same layout.
 */
using System;
using UnityEngine;

public class SwipeInfo
{
	Vector2 vector;
	float time; //In seconds
	
	public SwipeInfo(Vector2 vector, float time)
	{
		this.vector = vector;
		this.time = time;
	}
	
	public SwipeInfo(float vectorX, float vectorY, float time)
	{
		this.vector = new Vector2(vectorX, vectorY);
		this.time = time;
	}
	
	public static SwipeInfo FromString(string swipeString){
		// Both sides use BitConverter's native byte order, so sender and receiver must share
		// endianness.
		var inputStringAsBytes = Convert.FromBase64String (swipeString);
		return new SwipeInfo(
			System.BitConverter.ToSingle(inputStringAsBytes, 0), 
			System.BitConverter.ToSingle(inputStringAsBytes, 4),  
			System.BitConverter.ToSingle(inputStringAsBytes, 8));
	}
	
	public string ToSendableString()
	{
		// Offsets 0, 4 and 8 hold x, y and time, and 12 bytes always encode to 16 Base64
		// characters.
		var condensedData = new byte[12];
		BitConverter.GetBytes(vector.x).CopyTo(condensedData, 0);
		BitConverter.GetBytes(vector.y).CopyTo(condensedData, 4);
		BitConverter.GetBytes(time).CopyTo(condensedData, 8);
		return Convert.ToBase64String (condensedData);
	}
	
	public override string ToString()
	{
		return "[SwipeInfo] (" + vector.x + "," + vector.y + ") in " + time;
	}
}
