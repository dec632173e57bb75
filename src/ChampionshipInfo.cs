/*
 * Runs a single-player knockout championship and keeps its state in PlayerPrefs. CreateNew sets
 * the player's nation, draws a four-team group and saves, and CreateAndLoad restores a saved run
 * instead. Each AdvancePhase call records one result and moves the phase along GroupStage,
 * Quarter, Semi, Final and Finished, then calls Save. AdvanceFromGroup, StartLadder,
 * BuildSemiLadder and BuildFinalLadder fill the 8, 4 and 2 slot brackets, taking unused nations
 * from currentNations so that no nation is drawn twice.
 */
using UnityEngine;
using System.Collections;
using System;

public class ChampionshipInfo {
    #region Enums
    public enum ChampionshipPhase {
        GroupStage, Quarter, Semi, Final, Finished, Failed
    }
    #endregion
    #region Variables
    /// <summary>
    /// Group nations live in groupTeams; groupTeams[0] is always the player and indices 1 to 3 are
    /// the group opponents in the order they are played.
    /// </summary>
    public Nationality[] groupMembers;
    /// <summary>
    /// Bracket slots are paired by neighbour: 0 meets 1, 2 meets 3, and so on; the winner of pair i
    /// moves to semi[i], and the same pairing carries into final.
    /// </summary>
    public Nationality[] quarter;
    public Nationality[] semi;
    public Nationality[] final;
    public Nationality playerNation;
    public Nationality currentOpponent;
    public Nationality groupWinner;
    public Nationality champWinner;
    /// <summary>
    /// During the group this is the index in groupTeams of the next opponent (1 to 3); in knockout
    /// phases it counts matches played.
    /// </summary>
    public int currentRound = 1;
    public int currentPlayerScore;
    public int currentOpponentScore;
    public ChampGroupTeam[] groupTeams;
    public string groupName;
    /// <summary>
    /// Counts player wins in the current knockout phase; it is read right after one match and reset
    /// to 0, so a value below 1 means that match was lost.
    /// </summary>
    public int roundsWon;
    /// <summary>
    /// Pool of nations not yet drawn, starting as every entry in Global.nations; entries are
    /// removed as they are placed so no nation appears twice.
    /// </summary>
    public ArrayList currentNations;
    /// <summary>
    /// The player's slot in the current bracket array; halving it on each advance gives the slot
    /// one level up, e.g. quarter 5 becomes semi 2, then final 1.
    /// </summary>
    public int playerLadderPos;
    /// <summary>
    /// Once true, the nation that beat the player (or the group winner) takes the player's bracket
    /// slot, so the bracket can still be played out to a champion.
    /// </summary>
    public bool eliminated;
    public bool hasJustFinished;
    public ChampionshipPhase phase;
    #endregion
    #region Constructors
    public ChampionshipInfo() {
        currentNations = new ArrayList(Global.nations);
        groupMembers = new Nationality[4];
        groupTeams = new ChampGroupTeam[4];
        quarter = new Nationality[8];
        semi = new Nationality[4];
        final = new Nationality[2];
    }
    #endregion
    #region Creation
    /// <summary>
    /// SetPlayerNation must run before StartGroup, because StartGroup uses playerNation and draws
    /// opponents from a pool that must already exclude it.
    /// </summary>
    public static ChampionshipInfo CreateNew(int playerNationNum) {
        var championship = new ChampionshipInfo();
        championship.SetPlayerNation(playerNationNum);
        championship.StartGroup();
        championship.Save();
        return championship;
    }

    public static ChampionshipInfo CreateAndLoad() {
        var championship = new ChampionshipInfo();
        championship.Load();
        return championship;
    }

    public static bool CanLoad() {
        // Clear sets this flag to 0, so a cleared run reports false even though its other keys
        // stay stored.
        return PlayerPrefs.GetInt(startParam_IsSaved) == 1;
    }

    /// <summary>
    /// Takes an index into Global.nations and removes that nation from the draw pool.
    /// </summary>
    public void SetPlayerNation(int num) {
        playerNation = Global.nations[num];
        currentNations.Remove(playerNation);
    }
    #endregion
    #region Logic
    public void AdvancePhase() {
        AdvancePhase(0, 0);
    }

    /// <summary>
    /// Returns true only when the player wins the final; for every phase, including Finished, the
    /// state is saved before returning.
    /// </summary>
    public bool AdvancePhase(int playerScore, int opponentScore) {
        bool isPlayerChampion = false;
        hasJustFinished = true;
        switch (phase) {
            case ChampionshipPhase.GroupStage:
                var player = groupTeams[0];
                var playerOpp = groupTeams[currentRound];
                // A draw gives 0 here and is counted as a loss for the player.
                var pointDiff = (playerScore - opponentScore);
                if (pointDiff > 0) { //Player won
                    player.pointDiff += pointDiff;
                    player.Won();
                    playerOpp.Lost();
                } else { //Player lost
                    // pointDiff is zero or negative in this branch, so subtracting it adds the
                    // margin to the opponent, e.g. 2 against 4 gives -2 and the opponent gains 2.
                    playerOpp.pointDiff -= pointDiff;
                    player.Lost();
                    playerOpp.Won();
                }
                // After the third group match, the last unplayed pair (1 against 3) is settled
                // with a random winner who gains 0 to 4 goal difference, then the group is ranked.
                if (currentRound == 3) {
                    this.phase = ChampionshipPhase.Quarter;
                    //Decide predetermined game
                    if (UnityEngine.Random.Range(0, 2) == 1) {
                        groupTeams[1].Won();
                        groupTeams[1].pointDiff += UnityEngine.Random.Range(0, 5);
                        groupTeams[3].Lost();
                    } else {
                        groupTeams[3].Won();
                        groupTeams[3].pointDiff += UnityEngine.Random.Range(0, 5);
                        groupTeams[1].Lost();
                    }

                    AdvanceFromGroup();
                    currentRound = 1;
                } else {
                    // Moves to the next group opponent, then settles one match between the other
                    // teams with a random winner gaining 0 to 3; pair 1 against 2 after round 1
                    // and pair 2 against 3 after round 2, so every pair meets once.
                    currentOpponent = groupTeams[++currentRound].nation;
                    //Settle unplayed matches
                    switch (currentRound) {
                        case 2:
                            if (UnityEngine.Random.Range(0, 2) == 1) {
                                groupTeams[1].Won();
                                groupTeams[1].pointDiff += UnityEngine.Random.Range(0, 4);
                                groupTeams[2].Lost();
                            } else {
                                groupTeams[2].Won();
                                groupTeams[2].pointDiff += UnityEngine.Random.Range(0, 4);
                                groupTeams[1].Lost();
                            }
                            break;
                        case 3:
                            if (UnityEngine.Random.Range(0, 2) == 1) {
                                groupTeams[2].Won();
                                groupTeams[2].pointDiff += UnityEngine.Random.Range(0, 4);
                                groupTeams[3].Lost();
                            } else {
                                groupTeams[3].Won();
                                groupTeams[3].pointDiff += UnityEngine.Random.Range(0, 4);
                                groupTeams[2].Lost();
                            }
                            break;
                    }
                }
                break;
            case ChampionshipPhase.Quarter:
                // A draw counts as a loss because the comparison is strict.
                AdvanceRound(playerScore > opponentScore);
                if (roundsWon < 1) {
                    eliminated = true;
                }
                phase = ChampionshipPhase.Semi;
                // BuildSemiLadder reads eliminated and currentOpponent, so both must be set before
                // it runs.
                BuildSemiLadder();
                roundsWon = 0;
                break;
            case ChampionshipPhase.Semi:
                AdvanceRound(playerScore > opponentScore);
                if (roundsWon < 1) {
                    eliminated = true;
                }
                phase = ChampionshipPhase.Final;
                BuildFinalLadder();
                roundsWon = 0;
                break;
            case ChampionshipPhase.Final:
                AdvanceRound(playerScore > opponentScore);
                if (roundsWon < 1) {
                    eliminated = true;
                } else {
                    isPlayerChampion = true;
                    champWinner = playerNation;
                    // With no stored key this starts at -1, so the first title unlocks trophy 0;
                    // values of 11 or more are left unchanged, so the count stops at 11.
                    var trophyNum = PlayerPrefs.GetInt(defaultParam_Trophy, -1);
                    if (trophyNum < 11) {
                        trophyNum++;
                        Global.unlockedTrophy = trophyNum;
                        PlayerPrefs.SetInt(defaultParam_Trophy, trophyNum);
                    }
                }
                phase = ChampionshipPhase.Finished;
                break;
            case ChampionshipPhase.Finished:
                break;
        }
        Save();
        return isPlayerChampion;
    }

    public void AdvanceRound(bool won) {
        currentRound++;
        if (won) {
            roundsWon++;
        }
    }

    public void Fail() {
        phase = ChampionshipPhase.Failed;
    }
    #endregion
    #region I/O
    /// <summary>
    /// Single-character delimiter for the saved nation and group-team lists; Load splits on its
    /// first character.
    /// </summary>
    private const string seperator = "a";
    private const string defaultParam_Trophy = "UnlockedTrophy";
    /// <summary>
    /// Splits on the separator into four records, one per group team, and is used when no group
    /// data has been stored.
    /// </summary>
    private const string defaultSave_GroupStage = "0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0";

    private const string startParam_IsSaved = "IsChampSaved";
    private const string startParam_PlayerNation = "PlayerNation";
    private const string startParam_Phase = "CurrentPhase";
    private const string startParam_CurrentRound = "CurrentRound";
    private const string startParam_CurrentNations = "CurrentNations";
    private const string startParam_PlayerLadderPos = "PlayerLadderPos";
    private const string startParam_Eliminated = "Eliminated";
    private const string startParam_RoundsWon = "RoundsWon";

    //Group
    private const string startParam_CurrentOpponent = "CurrentOpponent";
    private const string startParam_GroupTeams = "SavedGroupTeams";

    //FromGroup
    private const string startParam_CurrentScorePlayer = "CurrentScorePlayer";
    private const string startParam_CurrentScoreOpponent = "CurrentScoreOpponent";

    /// <summary>
    /// Nation numbers are saved as one separator-joined list whose layout depends on the phase:
    /// Quarter stores 4 group nations, then 8 quarter nations unless eliminated; Semi stores 8
    /// quarter then 4 semi; Final and Finished add the 2 finalists, giving 14 values that Load
    /// reads back by the same offsets.
    /// </summary>
    public void Save() {
        PlayerPrefs.SetInt(startParam_IsSaved, 1);
        PlayerPrefs.SetInt(startParam_Phase, (int)phase);
        PlayerPrefs.SetInt(startParam_PlayerLadderPos, playerLadderPos);
        PlayerPrefs.SetInt(startParam_PlayerNation, playerNation.num);
        PlayerPrefs.SetInt(startParam_RoundsWon, roundsWon);
        string nationNums = string.Empty;
        string groupTeamsData = string.Empty;
        switch (phase) {
            case ChampionshipPhase.GroupStage:
                // The first three entries get a trailing separator and the fourth is appended on
                // its own, so the list has no separator at the end.
                for (int i = 0; i < 3; i++) {
                    nationNums += groupTeams[i].nation.num + seperator;
                    groupTeamsData += groupTeams[i] + seperator;
                }
                nationNums += groupTeams[3].nation.num;
                groupTeamsData += groupTeams[3];
                PlayerPrefs.SetString(startParam_GroupTeams, groupTeamsData);
                PlayerPrefs.SetInt(startParam_CurrentRound, currentRound);
                break;
            case ChampionshipPhase.Quarter:
                for (int i = 0; i < 4; i++) {
                    nationNums += groupTeams[i].nation.num + seperator;
                    groupTeamsData += groupTeams[i] + seperator;
                }
                // Drops the final separator so the stored group data splits into exactly four
                // records.
                groupTeamsData = groupTeamsData.Substring(0, groupTeamsData.Length - 1);
                PlayerPrefs.SetString(startParam_GroupTeams, groupTeamsData);
                if (!eliminated) {
                    groupTeamsData += seperator;
                    foreach (var n in quarter) {
                        nationNums += n.num + seperator;
                    }
                }
                break;
            case ChampionshipPhase.Semi:
                foreach (var nation in quarter) {
                    nationNums += nation.num + seperator;
                }
                foreach (var n in semi) {
                    nationNums += n.num + seperator;
                }
                break;
            case ChampionshipPhase.Final:
                foreach (var nation in quarter) {
                    nationNums += nation.num + seperator;
                }
                foreach (var n in semi) {
                    nationNums += n.num + seperator;
                }
                foreach (var n in final) {
                    nationNums += n.num + seperator;
                }
                break;
            case ChampionshipPhase.Finished:
                foreach (var nation in quarter) {
                    nationNums += nation.num + seperator;
                }
                foreach (var n in semi) {
                    nationNums += n.num + seperator;
                }
                foreach (var n in final) {
                    nationNums += n.num + seperator;
                }
                break;
        }

        // Removes a single trailing separator, e.g. "3a7a" becomes "3a7", so parsing does not
        // produce an empty last entry.
        var len = nationNums.Length;
        if (len > 0 && nationNums[len - 1] == seperator[0]) {
            nationNums = nationNums.Substring(0, len - 1);
        }

        PlayerPrefs.SetString(startParam_CurrentNations, nationNums);
        // Stored as an int; Load treats only 1 as eliminated.
        PlayerPrefs.SetInt(startParam_Eliminated, eliminated.ToBit());
        PlayerPrefs.SetInt(startParam_CurrentRound, currentRound);
        PlayerPrefs.SetInt(startParam_CurrentScorePlayer, currentPlayerScore);
        PlayerPrefs.SetInt(startParam_CurrentScoreOpponent, currentOpponentScore);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Does nothing unless the saved flag is 1; it relies on the nation list offsets written by
    /// Save for the saved phase.
    /// </summary>
    public void Load() {
        if (PlayerPrefs.GetInt(startParam_IsSaved) == 1) {
            Global.championship = new ChampionshipInfo();
            phase = (ChampionshipPhase)PlayerPrefs.GetInt(startParam_Phase);
            playerLadderPos = PlayerPrefs.GetInt(startParam_PlayerLadderPos);
            playerNation = Global.nations[PlayerPrefs.GetInt(startParam_PlayerNation)];
            roundsWon = PlayerPrefs.GetInt(startParam_RoundsWon, 0);
            eliminated = PlayerPrefs.GetInt(startParam_Eliminated, 0) == 1;
            // Every saved entry must parse as an int that is a valid index into Global.nations.
            var nations = Array.ConvertAll(PlayerPrefs.GetString(startParam_CurrentNations).Split(seperator[0]), delegate(string s) {
                return Global.nations[int.Parse(s)];
            }
            );
            currentRound = PlayerPrefs.GetInt(startParam_CurrentRound);
            switch (phase) {
                case ChampionshipPhase.GroupStage:
                    this.groupTeams = Array.ConvertAll(PlayerPrefs.GetString(startParam_GroupTeams, defaultSave_GroupStage).Split(seperator[0]), delegate(string s) {
                        return new ChampGroupTeam(s);
                    }
                    );
                    // Removes the loaded group nations from the draw pool so later bracket draws
                    // do not repeat them.
                    for (int i = 0; i < 4; i++) {
                        currentNations.Remove(groupTeams[i].nation);
                    }
                    currentOpponent = groupTeams[currentRound].nation;
                    break;
                case ChampionshipPhase.Quarter:
                    this.groupTeams = Array.ConvertAll(PlayerPrefs.GetString(startParam_GroupTeams, defaultSave_GroupStage).Split(seperator[0]), delegate(string s) {
                        return new ChampGroupTeam(s);
                    }
                    );
                    for (int i = 0; i < 4; i++) {
                        currentNations.Remove(groupTeams[i].nation);
                    }
                    if (!eliminated) {
                        for (int i = 0; i < 8; i++) {
                            quarter[i] = nations[i + 4];
                        }
                    }
                    // Takes the neighbour of the player's slot: an odd slot pairs with the slot
                    // below it and an even slot with the slot above, e.g. 5 gives 4 and 2 gives 3.
                    currentOpponent = quarter[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                    break;
                case ChampionshipPhase.Semi:
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = nations[i];
                    }
                    for (int i = 0; i < 4; i++) {
                        semi[i] = nations[i + 8];
                    }
                    currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                    break;
                case ChampionshipPhase.Final:
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = nations[i];
                    }
                    for (int i = 0; i < 4; i++) {
                        semi[i] = nations[i + 8];
                    }
                    for (int i = 0; i < 2; i++) {
                        final[i] = nations[i + 12];
                    }
                    currentOpponent = playerLadderPos == 0 ? final[1] : final[0];
                    break;
                case ChampionshipPhase.Finished:
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = nations[i];
                    }
                    for (int i = 0; i < 4; i++) {
                        semi[i] = nations[i + 8];
                    }
                    for (int i = 0; i < 2; i++) {
                        final[i] = nations[i + 12];
                    }
                    // The player's slot holds the champion unless the player was eliminated, in
                    // which case the other final slot does, e.g. slot 0 eliminated gives final[1].
                    champWinner = final[eliminated ? 1 - playerLadderPos : playerLadderPos];
                    break;
            }
            currentPlayerScore = PlayerPrefs.GetInt(startParam_CurrentScorePlayer);
            currentOpponentScore = PlayerPrefs.GetInt(startParam_CurrentScoreOpponent);
        }
    }

    /// <summary>
    /// Only the phase key is deleted; the other saved keys stay, but CanLoad and Load ignore them
    /// while the flag is 0.
    /// </summary>
    public static void Clear() {
        PlayerPrefs.DeleteKey(startParam_Phase);
        PlayerPrefs.SetInt(startParam_IsSaved, 0);
    }

    #endregion
    #region Logic
    /// <summary>
    /// Draws uniformly from the pool and removes the result, so repeated calls never return the
    /// same nation.
    /// </summary>
    public Nationality GetRandomNation() {
        var num = UnityEngine.Random.Range(0, currentNations.Count);
        var n = (Nationality)currentNations[num];
        currentNations.Remove(n);
        return n;
    }

    /// <summary>
    /// The group letter is random and later decides the player's quarter-final slot in
    /// AdvanceFromGroup.
    /// </summary>
    public void StartGroup() {
        var num = UnityEngine.Random.Range(0, 4);
        groupName = num == 0 ? "A" : num == 1 ? "B" : num == 2 ? "C" : "D";
        groupTeams[0] = new ChampGroupTeam(playerNation, true);
        currentOpponent = GetRandomNation();
        groupTeams[1] = new ChampGroupTeam(currentOpponent, false);
        groupTeams[2] = new ChampGroupTeam(GetRandomNation(), false);
        groupTeams[3] = new ChampGroupTeam(GetRandomNation(), false);
    }

    public void AdvanceFromGroup() {
        var oppWin = 0;
        // Sorts a copy using ChampGroupTeam's own ordering, so groupTeams keeps its play order and
        // ladder[0] is treated as first place.
        var ar = new ArrayList(groupTeams);
        ar.Sort();
        var ladder = (ar.ToArray(typeof(ChampGroupTeam)) as ChampGroupTeam[]);
        var playerWin = ladder[0].isPlayer ? 0 : -1;
        // Finishing third or fourth eliminates the player; the top two teams then take the
        // player's slot and its neighbour so the bracket still has a full pairing.
        if (!ladder[0].isPlayer && !ladder[1].isPlayer) { //Placed at bottom of the group
            eliminated = true;
            groupWinner = ladder[0].nation;
            currentOpponent = ladder[1].nation;
            StartLadder();
        } else {
            // The group letter and finishing place set the slot: A gives 0 as winner and 5 as
            // runner-up, B gives 4 and 1, C gives 2 and 7, D gives 6 and 3. oppWin stays 0, so the
            // second branch applies whenever the player is not first.
            switch (groupName) {
                case "A":
                    if (playerWin == 0) {
                        playerLadderPos = 0;
                    } else if (oppWin == 0) {
                        playerLadderPos = 5;
                    }
                    break;
                case "B":
                    if (playerWin == 0) {
                        playerLadderPos = 4;
                    } else if (oppWin == 0) {
                        playerLadderPos = 1;
                    }
                    break;
                case "C":
                    if (playerWin == 0) {
                        playerLadderPos = 2;
                    } else if (oppWin == 0) {
                        playerLadderPos = 7;
                    }
                    break;
                case "D":
                    if (playerWin == 0) {
                        playerLadderPos = 6;
                    } else if (oppWin == 0) {
                        playerLadderPos = 3;
                    }
                    break;
            }

            // The opponent is the other team in the top two, e.g. a player ranked second faces
            // ladder[0].
            currentOpponent = ladder[ladder[1].isPlayer ? 0 : 1].nation;
            StartLadder();
        }
    }

    public void StartLadder() {
        // Requires playerLadderPos and currentOpponent to be set first; the six slots outside this
        // pair are filled from the draw pool.
        quarter[playerLadderPos] = (eliminated ? groupWinner : playerNation);
        var opponentPos = playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1;
        quarter[opponentPos] = currentOpponent;

        for (int i = 0; i < 8; i++) {
            if (i != playerLadderPos && i != opponentPos) {
                quarter[i] = GetRandomNation();
            }
        }
    }

    public void BuildSemiLadder() {
        // Halving maps a quarter pair to its semi slot, e.g. quarter 6 or 7 both give semi 3.
        playerLadderPos /= 2;
        semi[playerLadderPos] = (eliminated ? currentOpponent : playerNation);
        for (int i = 0; i < 4; i++) {
            if (i != playerLadderPos) {
                // For each other pair the winner is a coin flip between quarter[2i] and
                // quarter[2i+1].
                semi[i] = UnityEngine.Random.Range(0, 2) == 0 ? quarter[i * 2] : quarter[i * 2 + 1];
            }
        }
        currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
    }

    public void BuildFinalLadder() {
        // After halving the slot is 0 or 1; the other finalist is a coin flip between the two
        // semi-finalists of the opposite pair.
        playerLadderPos /= 2;
        final[playerLadderPos] = (eliminated ? currentOpponent : playerNation);
        if (playerLadderPos == 0) {
            final[1] = UnityEngine.Random.Range(0, 2) == 0 ? semi[2] : semi[3];
            currentOpponent = final[1];
        } else {
            final[0] = UnityEngine.Random.Range(0, 2) == 0 ? semi[0] : semi[1];
            currentOpponent = final[0];
        }
    }

    public bool ShouldShowGroupPane() {
        // Also true at the start of the quarter-finals, because currentRound is reset to 1 when
        // the group ends.
        return phase == ChampionshipPhase.GroupStage || (phase == ChampionshipPhase.Quarter && currentRound == 1);
    }

    public bool IsPlayerChampion() {
        // Compares references; both fields hold entries taken from Global.nations, including after
        // Load.
        return phase == ChampionshipPhase.Finished && champWinner == playerNation;
    }
    #endregion
    public MatchInfo InitNextMatch() {
        // Builds the match against currentOpponent and also stores it as the global current match.
        return Global.matchInfo = MatchInfo.NewChampMatch(playerNation, currentOpponent);
    }
}
