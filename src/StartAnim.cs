using UnityEngine;

public class StartAnim : MonoBehaviour
{
	public bool win;
	
	// Use this for initialization
	void Start ()
	{
		Animator rawr = gameObject.GetComponent<Animator>();
		
		if (win)
			rawr.SetBool("Won", true);
		else
			rawr.SetBool("Lost", true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
