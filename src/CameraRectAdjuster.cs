/*
 * Fits this camera's viewport to the screen area covered by the target's renderer bounds, as seen
 * through mainCamera. This runs once in Awake and every frame while trackEnabled is set.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraRectAdjuster : MonoBehaviour 
{
	public Camera mainCamera;
	public GameObject target;
	public bool trackEnabled;
	
	private void Awake ()
	{
		trackEnabled = false;
		TrackPos();
	}
	
	private void Update ()
	{
		if (trackEnabled) TrackPos();	
	}
		
	public void TrackPos()
	{
		Vector3 min = mainCamera.WorldToScreenPoint(target.renderer.bounds.min);
		Vector3 max = mainCamera.WorldToScreenPoint(target.renderer.bounds.max);
		// Pixels are divided by the screen size to get the 0..1 viewport units that Rect needs;
		// min.x 200 on an 800-wide screen gives x 0.25.
		float x = min.x / Screen.width;
		float y = min.y / Screen.height;
		float width = (max.x - min.x) / Screen.width;
		float height = (max.y - min.y) / Screen.height;
		camera.rect = new Rect(x, y, width, height);
	}
}
