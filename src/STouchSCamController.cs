/*
 * Routes single-finger touches to scene objects. A touch that begins over an object in layerMask
 * makes it the managed object and sends it OnTouchDown; later moves send OnTouchDrag, and ending
 * or cancelling sends OnTouchUp. The managed object is kept after release, so a later touch that
 * begins over nothing still sends drag and up messages to it.
 */
using System;
using UnityEngine;


public class STouchSCamController : MonoBehaviour
{
	private GameObject managedObject;

	public Camera cam;

	public int distance = 100;

	private Touch touch;

	private RaycastHit hit;

	private Ray ray;

	public LayerMask layerMask;

	private int layerMaskVal;

	private void Awake()
	{
		Input.multiTouchEnabled = false;
		this.layerMaskVal = this.layerMask.value;
	}

	private void Start()
	{
		if (!this.cam)
		{
			this.cam = Camera.main;
		}
	}

	private void Update()
	{
		this.hit = default(RaycastHit);
		if (Input.touchCount > 0)
		{
			this.touch = Input.GetTouch(0);
			if (this.touch.phase.Equals(TouchPhase.Ended) || this.touch.phase.Equals(TouchPhase.Canceled))
			{
				if (this.managedObject)
				{
					this.managedObject.SendMessage("OnTouchUp");
				}
			}
			if (this.touch.phase.Equals(TouchPhase.Moved))
			{
				if (this.managedObject)
				{
					this.managedObject.SendMessage("OnTouchDrag");
				}
			}
			else if (this.touch.phase.Equals(TouchPhase.Began))
			{
				this.ray = this.cam.ScreenPointToRay(this.touch.position);
				if (Physics.Raycast(this.ray, out this.hit, this.distance, this.layerMaskVal))
				{
					this.managedObject = this.hit.transform.gameObject;
					this.managedObject.SendMessage("OnTouchDown");
				}
			}
		}
	}
}
