/*
 * Describes one match: the two nations, mode flags, stadium and challenge numbers, and the goal,
 * save and miss counts for each side. Static factories set up a match for a mode, store it in
 * Global.matchInfo in place of the previous one, and return it. StartMatch loads the stadium
 * scene; LoadScores, the compare methods and the string methods read or publish the counts
 * afterwards.
 */
using UnityEngine;

public class MatchInfo {
    #region Enums
    public enum GameMode {
        PenaltySP, PenaltyMP, ChallengeSP, ChallengeMP, Training, Tutorial
    }
    #endregion
    #region Variables
    public Nationality player;
    public Nationality opponent;
    public GameMode gameMode;

    /// <summary>
    /// The tallies are plain counters; Reset sets all of them and round back to 0.
    /// </summary>
    public int round;
    public int playerGoals;
    public int playerSaves;
    public int playerMisses;
    public int opponentGoals;
    public int opponentSaves;
    public int opponentMisses;
    public bool isTraining;
    public bool isChampionship;
    public bool isMP;
    public bool isChallenge;

    public int stadiumNum;
    public int challengeNum;
    #endregion
    #region Constructors
    public MatchInfo() {
        this.player = Global.nations[0];
        this.opponent = Global.nations[1];
        stadiumNum = 0;
    }

    public MatchInfo(Nationality p, Nationality o, int s, int c) {
        player = p;
        opponent = o;
        stadiumNum = s;
        challengeNum = c;
    }

    /// <summary>
    /// Nation indices outside Global.nations fall back to 0 for the player and 1 for the opponent.
    /// </summary>
    public MatchInfo(int p, int o, int s, int c) {
        if (p < 0 || p >= Global.nations.Length) {
            p = 0;
        }
        if (o < 0 || o >= Global.nations.Length) {
            o = 1;
        }
        player = Global.nations[p];
        opponent = Global.nations[o];
        stadiumNum = s;
        challengeNum = c;
    }

    public MatchInfo(Nationality p, Nationality o) {
        this.player = p;
        this.opponent = o;
        stadiumNum = 0;
    }

    public MatchInfo(Nationality p, Nationality o, int s) {
        this.player = p;
        this.opponent = o;
        this.stadiumNum = s;
    }

    public MatchInfo(int p, int o) {
        if (p < 0 || p >= Global.nations.Length) {
            p = 0;
        }
        if (o < 0 || o >= Global.nations.Length) {
            o = 1;
        }
        this.player = Global.nations[p];
        this.opponent = Global.nations[o];
        stadiumNum = 0;
    }

    public MatchInfo(int p, int o, int s) {
        if (p < 0 || p >= Global.nations.Length) {
            p = 0;
        }
        if (o < 0 || o >= Global.nations.Length) {
            o = 1;
        }
        this.player = Global.nations[p];
        this.opponent = Global.nations[o];
        stadiumNum = s;
    }
    #endregion
    #region Creation
    public static MatchInfo DebugMatch() {
        MatchInfo m = new MatchInfo();
        m.gameMode = MatchInfo.GameMode.Training;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewMatch(Nationality n1, Nationality n2) {
        var m = new MatchInfo(n1, n2);
        Global.matchInfo = m;
        return m;
    }

    /// <summary>
    /// Stadium depends on Global.unlockedTrophy: below 2 gives 2, 2 to 4 gives 3, 5 to 7 gives 0,
    /// and 8 or more gives 1; e.g. 4 picks stadium 3.
    /// </summary>
    public static MatchInfo NewChampMatch(Nationality n1, Nationality n2) {
        var s = 0;
        if (Global.unlockedTrophy < 2) {
            s = 2;
        } else if (Global.unlockedTrophy < 5) {
            s = 3;
        } else if (Global.unlockedTrophy < 8) {
            s = 0;
        } else {
            s = 1;
        }
        var m = new MatchInfo(n1, n2, s);
        m.isChampionship = true;
        m.gameMode = MatchInfo.GameMode.PenaltySP;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewTrainingMatch(int nationNum, int stadiumNum) {
        return NewTrainingMatch(Global.nations[nationNum], stadiumNum);
    }

    public static MatchInfo NewTrainingMatch(Nationality n, int stadiumNum) {
        var m = new MatchInfo(n, Global.nations[0], stadiumNum);
        m.isTraining = true;
        m.gameMode = MatchInfo.GameMode.Training;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewMPMatch(int n1, int n2, int stadium) {
        var m = new MatchInfo(n1, n2, stadium);
        m.isMP = true;
        m.gameMode = MatchInfo.GameMode.PenaltyMP;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewMPMatch(Nationality n1, Nationality n2, int stadium) {
        var m = new MatchInfo(n1, n2, stadium);
        m.isMP = true;
        m.gameMode = MatchInfo.GameMode.PenaltyMP;
        Global.matchInfo = m;
        return m;
    }

    /// <summary>
    /// Reads six digits in the format written by ToSendableString and swaps the roles, so the
    /// sender's opponent plays here as the player; e.g. "010305" gives stadium 1, player nation 3,
    /// opponent nation 5.
    /// </summary>
    public static MatchInfo NewMPMatch(string matchData) {
        //string data = stadium / on / pn
        int stadium = int.Parse(matchData.Substring(0, 2));
        var on = Global.nations[int.Parse(matchData.Substring(2, 2))];
        var pn = Global.nations[int.Parse(matchData.Substring(4, 2))];

        var m = new MatchInfo(on, pn, stadium);
        m.isMP = true;
        m.gameMode = MatchInfo.GameMode.PenaltyMP;
        Global.matchInfo = m;
        return m;
    }

    /// <summary>
    /// The first two digits are skipped; stadium 2 and challenge 34 are always used, the same as
    /// the int overload below.
    /// </summary>
    public static MatchInfo NewMpChallengeMatch(string matchData) {
        var stadium = 2;
        var challenge = 34;
        var on = Global.nations[int.Parse(matchData.Substring(2, 2))];
        var pn = Global.nations[int.Parse(matchData.Substring(4, 2))];
        var m = new MatchInfo(on, pn, stadium, challenge);
        m.isMP = true;
        m.isChallenge = true;
        m.gameMode = MatchInfo.GameMode.ChallengeMP;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewMpChallengeMatch(int n1, int n2) {
        var m = new MatchInfo(n1, n2, 2, 34);
        m.isMP = true;
        m.isChallenge = true;
        m.gameMode = MatchInfo.GameMode.ChallengeMP;
        Global.matchInfo = m;
        return m;
    }

    /// <summary>
    /// Redraws from 0 to 15 until the result differs from the player's num, so the opponent is
    /// never the player's own nation.
    /// </summary>
    public static MatchInfo NewChallengeMatch(int nationNum, int stadiumNum, int challengeNum) {
        var op = 0;
        do {
            op = Random.Range(0, 16);
        } while (op == Global.nations[nationNum].num);
        var m = new MatchInfo(Global.nations[nationNum], Global.nations[op], stadiumNum, challengeNum);
        m.isChallenge = true;
        m.gameMode = MatchInfo.GameMode.ChallengeSP;
        Global.matchInfo = m;
        return m;
    }

    public static MatchInfo NewTutorial() {
        MatchInfo m = new MatchInfo(0, 1, 0);
        m.gameMode = MatchInfo.GameMode.Tutorial;
        Global.matchInfo = m;
        return m;
    }
    #endregion
    #region Match Logic
    public void StartMatch() {
        // Scene names are 1-based with two digits, e.g. stadiumNum 2 loads "Stadium03".
        Application.LoadLevel(string.Format("Stadium{0:00}", stadiumNum + 1));
    }

    public bool IsTraining() {
        return gameMode == GameMode.Training;
    }

    /// <summary>
    /// Expects at least six entries: indices 0 to 2 are the opponent's goals, saves and misses, and
    /// 3 to 5 are the player's.
    /// </summary>
    public void LoadScores(int[] scores) {
        playerGoals = scores[3];
        playerSaves = scores[4];
        playerMisses = scores[5];
        opponentGoals = scores[0];
        opponentSaves = scores[1];
        opponentMisses = scores[2];
    }

    public string ScoresToString() {
        // Writes the player's counts first, unlike the array order LoadScores reads.
        return string.Concat(playerGoals, ".", playerSaves, ".", playerMisses, ".", opponentGoals, ".", opponentSaves, ".", opponentMisses);
    }

    /// <summary>
    /// Nations, mode, stadium and challenge are kept, so the same match can be replayed.
    /// </summary>
    public void Reset() {
        round = 0;
        playerGoals = playerMisses = playerSaves = 0;
        opponentGoals = opponentMisses = opponentSaves = 0;
    }

    public bool CheckForDraw() {
        return playerGoals == opponentGoals;
    }

    /// <summary>
    /// Compares goals only, so a draw returns false.
    /// </summary>
    public bool HasPlayerWon() {
        return playerGoals > opponentGoals;
    }

    public string ToShareString() {
        if (HasPlayerWon()) {
            return "I won as " + player.GetShareNationName() + " against " + opponent.GetShareNationName() + " " + playerGoals + " to " + opponentGoals + " in penalty kicks!";
        }
        return "I lost as " + player.GetShareNationName() + " against " + opponent.GetShareNationName() + " " + playerGoals + " to " + opponentGoals + " in penalty kicks :(";
    }

    public string ToSendableString() {
        // Two digits each for stadium, opponent and player, e.g. stadium 1, opponent 5 and player
        // 3 give "010503".
        return string.Format("{0:00}{1:00}{2:00}", stadiumNum, opponent.num, player.num);
    }
    #endregion
}
