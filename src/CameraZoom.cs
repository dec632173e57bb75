/*
 * The Z key flips a shared zoom flag, and each frame the field of view eases toward 25 when zoomed
 * or 35 otherwise, zooming in a hundred times faster.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    public static bool isZoomed = false;
	private int zoom = 25;
	private int normal = 35;
	private float smooth = 0.5f;
	
	void Update()
	{
        if(Input.GetKeyDown("z")) 
        {
            isZoomed = !isZoomed;
        }
		
		if (isZoomed)
		{
			this.camera.fieldOfView = Mathf.Lerp(this.camera.fieldOfView, zoom, Time.deltaTime * smooth * 100);
		}
		else
		{
			this.camera.fieldOfView = Mathf.Lerp(this.camera.fieldOfView, normal, Time.deltaTime * smooth);
		}
	}
}
