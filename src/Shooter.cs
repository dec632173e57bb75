/*
 * Plays a character's legacy Animation clips, idle and strike_win, and writes or reads its pose as
 * a compact string. StateToString emits the clip index and playback time in whole milliseconds.
 * StringToState parses that, switches to the named clip frozen at speed 0, and passes the time to
 * SetNextTime, which re-enables the component so FixedUpdate counts down a 0.09 s window.
 * Toggle(false) disables the component before deactivating its object.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {
    private string[] animNames = new string[] { "idle", "strike_win" };

    public Transform hips;

    private Animation anim;
    private string currentAnimName;
    private int currentAnimNum;
    
    //Interpolation
    private float interpolationTime;
    private float lastTime;
    private float newTime;
    
    private void Awake()
    {
        anim = GetComponent<Animation>();
        foreach (AnimationState state in animation)
        {
            state.speed = 1.2f;
        }
        SetAnim(0);
    }

    private void SetAnim(int animNum)
    {
        currentAnimNum = animNum;
        currentAnimName = animNames[currentAnimNum];
    }
    
    public void PlayKick(bool slowedDown)
    {
        SetAnim(1); //Win animation
        // Speed 1.5 replaces the 1.2 that Awake set.
        anim[currentAnimName].speed = (1.5f);
        anim.Play(currentAnimName);
    }
    
    public void Reset()
    {
        enabled = false;
    }

    public void Toggle(bool on)
    {
        if (!on)
        {
            Reset();
        }
        gameObject.SetActive(on);
    }
    
    /// <summary>
    /// For example, clip 1 at 0.2493 s gives 1.250, with the time rounded up to whole milliseconds;
    /// StringToState reads this back as clip 1 at 0.25 s.
    /// </summary>
    public string StateToString()
    {
        return currentAnimNum + "." + Mathf.CeilToInt(anim[currentAnimName].time * 1000f);
    }
    public void StringToState(string stateString)
    {
        string[] tokens = stateString.Split('.');

        int animNum = int.Parse(tokens[0]);
        float time = int.Parse(tokens[1]) / 1000f;

        if (animNum != currentAnimNum)
        {
            SetAnim(animNum);
            anim[currentAnimName].speed = 0f;
            anim.Play(currentAnimName);
        }

        SetNextTime(time);
    }

    public void SetNextTime(float time)
    {
        enabled = true;
        interpolationTime = 0.09f;
        lastTime = anim[currentAnimName].time;
        newTime = time;
    }

    public void FixedUpdate()
    {
        interpolationTime -= Time.fixedDeltaTime;
        if (interpolationTime <= 0)
        {
            interpolationTime = 0;
        }
        // perc runs from 0 to 1 across the 0.09 s window.
        float perc = 1f - (interpolationTime / 0.09f);
    }
}
