/*
 * Animates a two-part trash lid when an object named "Ball" or "BallOpponent" hits it: the first
 * hit while open swings the up part back and the down part forward, Return swings both to rest 1.5
 * s later, and the closed flag only clears when the down part's return tween completes, so hits
 * during the whole motion are ignored.
 */
using UnityEngine;

public class SPTrash : MonoBehaviour
{
    public GameObject up;
    public GameObject down;
    bool closed;
    float upAngleX;
    float downAngleX;

    void Awake()
    {
        // Rest angles are read once here, so every tween targets an absolute local X taken from
        // the starting pose, with Y and Z always driven to 0.
        upAngleX = up.transform.localEulerAngles.x;
        downAngleX = down.transform.localEulerAngles.x;
    }

    void OnCollisionEnter(Collision coll)
    {
        if (!closed &&(coll.collider.name == "Ball" || coll.collider.name == "BallOpponent"))
        {
            closed = true;
            iTween.RotateTo(up,iTween.Hash(
                "rotation",new Vector3(upAngleX - 90, 0, 0),
                "isLocal",true,
                "time",0.5f,
                "easetype",iTween.EaseType.easeInCubic));
            iTween.RotateTo(down,iTween.Hash(
                "rotation",new Vector3(downAngleX + 30, 0, 0),
                "isLocal",true,
                "time",1f,
                "easetype", iTween.EaseType.easeInOutBack));
            Invoke("Return",1.5f);
        }
    }

    void Return()
    {
        iTween.RotateTo(up, iTween.Hash(
            "rotation", new Vector3(upAngleX, 0, 0),
            "isLocal", true,
            "time", 1f,
            "easetype", iTween.EaseType.easeInOutSine));
        iTween.RotateTo(down, iTween.Hash(
            "rotation", new Vector3(downAngleX, 0, 0),
            "isLocal", true,
            "time", 2f,
            "easetype", iTween.EaseType.easeInOutBack,
            "oncompletetarget",gameObject,
            "oncomplete","Check"));
    }

    void Check()
    {
        closed = false;
    }
}
