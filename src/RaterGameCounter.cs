using UnityEngine;

using MIVEFEN.Rater.Example;

// Game session scripts - just counter
public class RaterGameCounter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Increase value
        SessionInfo.GameCounter++;
    }

    // Update is called once per frame
    void Update()
    {
    
    }


}
