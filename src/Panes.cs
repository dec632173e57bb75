/*
 * Groups one reference per menu pane; [System.Serializable] lets Unity show and save them as a
 * single nested block inside any component holding a Panes field.
 */
using UnityEngine;

[System.Serializable]
public class Panes
{
    public NationPickPane nationPick;
    public StadiumPickPane stadiumPick;
    public ChampGroupPane champGroup;
    public ChampLadderPane champLadder;
    public ChampLoadPane champLoad;
    public ChampWonPane champWon;
    public ChampEliminatedPane champEliminated;
    public MPWaitingPane mpWaiting;
    public MPModePickPane mpModePick;
    public MPArenaPane mpArena;
    public ChampPane champPane;
}
