using UnityEngine;
using System;

public class ChampScreenController : MonoBehaviour
{
}

/// <summary>
/// Each <c>ChampGroupTeam</c> instance represents one of the teams in the tournament, storing information on the nationality and its recent performance.
/// </summary>
public class ChampGroupTeam : IComparable
{
    public Nationality nation;
    public int played;
    public int wins;
    public int losses;
    public int pointDiff;
    public bool isPlayer; // False = CPU

	public ChampGroupTeam(Nationality n, bool player)
	{
		nation = n;
		isPlayer = player;
	}

    public ChampGroupTeam(string data)
    {
        int[] dataValues = Array.ConvertAll(data.Split('.'), s => int.Parse(s));
        nation = Global.nations[dataValues[0]];
        played = dataValues[1];
        wins = dataValues[2];
        losses = dataValues[3];
        pointDiff = dataValues[4];
        isPlayer = dataValues[5] == 1;
    }

    /// <summary>
    /// Increases the value of <c>wins</c> and <c>played</c> by one.
    /// </summary>
    public void Won()
    {
        wins++;
        played++;
    }

    /// <summary>
    /// Increases the value of <c>losses</c> and <c>played</c> by one.
    /// </summary>
    public void Lost()
    {
        losses++;
        played++;
    }

    public override string ToString()
    {
        // <ParseValue> . <played> . <wins> . <losses> . <pointsDiff> . <isPlayer>
        return nation.num + "." + played + "." + wins + "." + losses + "." + pointDiff + "." + (isPlayer ? "1" : "0");
    }

    public int CompareTo(object obj) // Never gets tie situations so let's not worry about ties
    {
        if(obj is ChampGroupTeam)
        {
            ChampGroupTeam g = obj as ChampGroupTeam;
            if (this.wins > g.wins)
                return -1;
            if (this.wins < g.wins)
                return 1;
            if (this.pointDiff > g.pointDiff)
                return -1;
            if (this.pointDiff < g.pointDiff)
                return 1;
            if (this.isPlayer)
                return -1;
            if (g.isPlayer)
                return 1;
            return 0;
        }
        throw new System.ArgumentException("Object is a wrong type");
    }
}
