/*
 * Awards points when a ball enters this trigger, doubled while the controller reports a gate hit,
 * and shows a floating "+N" label that rises along the path, grows and fades. The trigger collider
 * is switched off on each score and back on by RemoveText once the label's fade-out completes, so
 * a can scores at most once per label.
 */
using UnityEngine;

public class SPTrashcan : MonoBehaviour
{
    public Material pointsMat;
    public Material opponentPointsMat;
    public Transform points;
    public int reward;

    public Transform[] path;
    public Material[] materials;

    GameControllerChallenge GC;
    Vector3 startPosition;

    void Start()
    {
        GC = GameObject.Find("_GameController").GetComponent<GameControllerChallenge>();
        startPosition = path[0].localPosition;
        foreach (Transform child in transform)
        {
            // Stadium 3 gives every child renderer the first material; every other stadium uses
            // the second.
            if (Global.matchInfo.stadiumNum == 3)
                child.renderer.material = materials[0];
            else
                child.renderer.material = materials[1];
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.name == "Ball" || col.name == "BallOpponent")
        {
            if (GC.GateHit)
            {
                GC.IncreaseScore(2 * reward);
                ShowText(2 * reward, false);
            }
            else
            {
                GC.IncreaseScore(reward);
                ShowText(reward, false);
            }
            // Stays off until RemoveText runs about 2 seconds later, so further ball entries
            // cannot score in between.
            collider.enabled = false;
        }
    }

    void ShowText(int amount, bool opponent)
    {
        Transform label = (Transform)Instantiate(points);

        // Positive amounts get a plus sign, e.g. 5 shows "+5"; zero or negative amounts show as
        // they are.
        if(amount > 0)
            label.GetComponent<TextMesh>().text = "+" + amount.ToString();
        else
            label.GetComponent<TextMesh>().text = amount.ToString();

        if(opponent)
            label.renderer.material = opponentPointsMat;
        else
            label.renderer.material = pointsMat;

        label.parent = transform;
        label.localPosition = startPosition;

        iTween.FadeTo(label.gameObject, iTween.Hash(
            "alpha", 1.0f,
            "time",0.5f,
            "easetype", iTween.EaseType.linear));
        iTween.MoveTo(label.gameObject, iTween.Hash(
            "path",path,
            "movetopath",false,
            "time", 2,
            "easetype", iTween.EaseType.easeInSine));
        iTween.ScaleAdd(label.gameObject, iTween.Hash(
            "amount", new Vector3(0.1f,0.1f,0.1f),
            "time", 2,
            "easetype", iTween.EaseType.linear));
        // The fade-out waits 1 s and lasts 1 s, ending with the 2 s move and scale; on completion
        // it calls RemoveText on this object, passing the label.
        iTween.FadeTo(label.gameObject, iTween.Hash(
            "alpha", 0,
            "time", 1,
            "easetype", iTween.EaseType.linear,
            "delay", 1,
            "oncompletetarget",gameObject,
            "oncompleteparams",label.gameObject,
            "oncomplete", "RemoveText"));
    }

    void RemoveText(GameObject label)
    {
        collider.enabled = true;
        Destroy(label);
    }
}
