/*
 * Returns true when Unity reports any network route, carrier or local, without testing that a
 * server answers.
 */
using UnityEngine;

public class CheckInternet : MonoBehaviour
{

    public static bool Check()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

	// Use this for initialization
	void Start ()
    {
	
	}
}
