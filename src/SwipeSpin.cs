/*
 * Declares empty mouse down, drag and up handlers for this object's collider.
 */
using UnityEngine;

public class SwipeSpin : MonoBehaviour {
	void OnMouseDown ()
	{

	}

	void OnMouseDrag()
	{

	}

	void OnMouseUp()
	{

	}
}
