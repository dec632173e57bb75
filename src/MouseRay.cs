using UnityEngine;

public class MouseRay : MonoBehaviour 
{
	private RaycastHit hit;
	private Transform tr;
	private int layerMask;
	public LayerMask lm;
	Vector3 touchVec;
	
	
	// Use this for initialization
	void Start () 
	{
		tr = transform;
		layerMask = lm.value;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray,out hit,100.0f,layerMask))
		{
		}
	}
}
