using UnityEngine;

public class StartAnim : MonoBehaviour
{
	public bool win;
	
	// Use this for initialization
	void Start ()
	{
		Animator animator = gameObject.GetComponent<Animator>();
		
		if (win)
			animator.SetBool("Won", true);
		else
			animator.SetBool("Lost", true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
