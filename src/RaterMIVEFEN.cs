/*
 * Holds an inspector-set game scene count and a rated flag; its lifecycle and level-load methods
 * are empty, so the component changes nothing at runtime.
 */
using UnityEngine;

public class RaterMIVEFEN : MonoBehaviour
{
    /// <summary>
    /// Determine what you do when game was rated
    /// </summary>
    bool rated = true;

    /// <summary>
    /// Sets game scene maximum value
    /// if you set 0, game scene won't exist in your game sessions
    /// </summary>
    public int gameInt;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    public void OnLevelWasLoaded(int level)
    {
    }


}
