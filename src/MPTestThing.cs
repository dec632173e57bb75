/*
 * Moves the object on the z=0 plane during OnTouchDrag, mapping the pointer's screen position
 * linearly onto the minX/minY to maxX/maxY rectangle.
 */
using UnityEngine;

public class MPTestThing : MonoBehaviour
{
	float boundX;
	float boundY;
	
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
	
	float width;
	float height;
	
	void Awake()
	{
		boundX = Screen.width;
		boundY = Screen.height;
		
		width = maxX - minX;
		height = maxY - minY;
	}
	
	void OnTouchDown()
	{
		
	}
	
	void OnTouchDrag()
	{
		Vector2 mouse = Input.mousePosition;
		// A pointer at mid-screen gives ratio 0.5, putting x at minX plus half the width.
		float mouseRatioX = mouse.x / boundX;
		float mouseRatioY = mouse.y / boundY;
		
		transform.position = new Vector3(minX + width * mouseRatioX, minY + height * mouseRatioY, 0f);
	}
	
	void OnTouchUp()
	{
		
	}
}
