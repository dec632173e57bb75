/*
 * Drives a shootout scoreboard: each side has a row of ball renderers whose material marks
 * pending, goal or miss, plus a round label, a marker placed on the current ball, and nation
 * names. Reset restores full pending rows, and StartExtraRound switches to one slot per side,
 * after which results and highlights go to slot 0 while the label still shows the real round.
 */
using UnityEngine;

public class MatchStatus : MonoBehaviour
{
	public Renderer[] ballResultLeft, ballResultRight;
	public Renderer currentBall;
	public Material ballGoalMat, ballMissMat, ballPendingMat;

	public TextMesh nationNameLeft, nationNameRight;

	public TextMesh roundTM;

	private bool isBonusRound;
    public Material flag, opponentFlag;
    public Transform left, right;

    void Awake()
    {

    }

    public void Reset()
	{
		isBonusRound=false;
		roundTM.text="1";
		foreach(Renderer r in ballResultLeft)
		{
			r.material=ballPendingMat;
			r.enabled=true;
		}
		foreach(Renderer r in ballResultRight)
		{
			r.material=ballPendingMat;
			r.enabled=true;
		}
	}

	public void StartExtraRound()
	{
		isBonusRound=true;
		// Needs at least five renderers per side, or indexing throws.
		ballResultLeft[0].material=ballResultRight[0].material=ballPendingMat;
		for(int i=1; i<5; i++)
		{
			ballResultLeft[i].enabled=ballResultRight[i].enabled=false;
        }
	}

	public void TurnResult(bool player, int roundNum, bool goal)
	{
		// The label is one-based, so roundNum 5 shows "6" even in the bonus round.
		roundTM.text = (roundNum+1).ToString();
		if(isBonusRound)
			roundNum = 0;
		Renderer[] results = player?ballResultLeft:ballResultRight;
		results[roundNum].material = goal?ballGoalMat:ballMissMat;
	}

	public void HighlightNextBall(bool player, int roundNum)
	{
		roundTM.text = (roundNum+1).ToString();
		if(isBonusRound)
			roundNum = 0;
		Renderer[] results = player?ballResultLeft:ballResultRight;
		Vector3 pos = results[roundNum].transform.position;
		// The 0.005 z offset keeps the marker from sharing the ball's exact depth.
		currentBall.transform.position = new Vector3(pos.x, pos.y, pos.z+0.005F);
	}

	public void SetNations(Nationality n1, Nationality n2)
	{
		nationNameLeft.text = n1.shortName;
		nationNameRight.text = n2.shortName;
	}
}
