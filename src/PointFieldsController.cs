/*
 * Builds a goal-wide row of five scoring fields from shuffled template meshes, scores ball hits on
 * them in the Arcade and TimeAttack modes, and removes each hit field until the row is empty and
 * rebuilt. GenerateFields lays out the row and schedules FindFlags, which looks up the colored
 * flag objects. MeshVisibility is the entry point for a hit: it updates the Global score and
 * multiplier, Statistics and the score popup, then starts LightObject and a delayed TurnObjectOff
 * on the hit field. TurnObjectOff counts fields down in actualFieldsNo and calls ResetFields at
 * zero. In TimeAttack, NextTarget cycles the target color gold, white, blue, red, skipping colors
 * no longer present.
 */
using MIVEFEN.MoPubLib;
using UnityEngine;

public class PointFieldsController : MonoBehaviour
{
    /// <summary>
    /// When true, MeshVisibility returns right after clearing the trace, playing the sparks and
    /// restoring time scale, so nothing is scored, flashed or removed.
    /// </summary>
    public static bool fieldHit = false;
    /// <summary>
    /// Count of consecutive on-target hits; it is reset to 0 by any scoring off-target hit and by
    /// RetryUiStatsIE.
    /// </summary>
    public static int streak;
    /// <summary>
    /// goals grows by one and yards by Global.yards on every scoring hit, in either mode.
    /// </summary>
    public static int goals;
    public static int kicks;
    public static int yards;

    /// <summary>
    /// Ceiling for Global.multiplier, so a gold hit pays at most 5500 × 11 = 60500.
    /// </summary>
    public static int maxMultiplier = 11;

    /// <summary>
    /// Template meshes. Shuffle reorders this array in place on every GenerateFields, and the Gold
    /// template's position in it decides which slot gets gold.
    /// </summary>
    public MeshRenderer[] pointFieldsMeshes;
    public Boosts boosts;
    public GameObject uiElements;
    public Hit hit;
    public GameTrigger gameTrigger;
    public TextMesh scoreToAddUI;
    public HighScore highscore;
    public GameObject ballTrace;
    /// <summary>
    /// While set, Update moves ballTrace onto the ball each frame; MeshVisibility clears it on any
    /// hit.
    /// </summary>
    public static bool ballTraceEnabled;
    public ParticleSystem gateHitSparks;
    public Transform showTarget;
    public GameObject redFlag;
    public GameObject whiteFlag;
    public GameObject blueFlag;
    public GameObject goldFlag;
    public GameObject goldFlag2;
    public GameObject redFlag2;
    public GameObject whiteFlag2;
    public GameObject blueFlag2;

    /// <summary>
    /// Local x of the first slot's center; GenerateFields derives it from leftBorder, gateWidth and
    /// fieldsNo.
    /// </summary>
    private float leftAnchorPoint;

    /// <summary>
    /// The instantiated fields on screen, indexed by slot from left to right; GenerateFields
    /// destroys and rebuilds them.
    /// </summary>
    private MeshRenderer[] generatedPointFieldsMeshes;
    public static bool easyRound = false;
    /// <summary>
    /// Set by MeshVisibility after the first gold popup; while true, gold hits start no popup.
    /// </summary>
    public static bool goldOnce = false;
    private GameObject uiControl;
    private GameObject ballObj;
    private float startTime;
    /// <summary>
    /// Guards RetryUiStats so a second call cannot start another retry coroutine.
    /// </summary>
    private bool block = false;
    private int goldIndex;
    /// <summary>
    /// Fields left in the current row; TurnObjectOff counts it down and schedules a rebuild at 0.
    /// </summary>
    private int actualFieldsNo;
    private float gateWidth = 3.84f;
    private int fieldsNo = 5;
    private float leftBorder = -1.857f;
    /// <summary>
    /// Current TimeAttack target color; MeshVisibility compares hits against it and NextTarget
    /// advances it.
    /// </summary>
    private string target = "gold";
    /// <summary>
    /// True while a FindFlags call is pending, so repeated GenerateFields calls queue only one.
    /// </summary>
    private bool flagSearch = false;
    private GameObject redField;
    private GameObject whiteField;
    private GameObject blueField;
    private GameObject goldField;
    /// <summary>
    /// Time.time of the last removal accepted by TurnObjectOff's one-second gate.
    /// </summary>
    private float lastTimeDeleted;
    /// <summary>
    /// Field the next TurnObjectOff removes; MeshVisibility sets it, and the invoke reads it a
    /// second later.
    /// </summary>
    GameObject objectToOff;

    public void ToggleUiControlEnable(bool option)
    {
        if (uiControl != null)
        {
            uiControl.SetActive(option);
        }
    }

    private void Update()
    {
        if(ballTraceEnabled)
        {
            // The sparks stay stopped while the trace follows; MeshVisibility plays them again
            // when it clears the flag.
            ballTrace.transform.position = ballObj.transform.position;
            gateHitSparks.Stop();
        }
    }

    private void Awake()
    {
        // An empty array lets GenerateFields' destroy loop find only nulls on the first build,
        // which is always an easy round.
        generatedPointFieldsMeshes = new MeshRenderer[fieldsNo];

        GenerateFields(true);
    }

    void Start()
    {
        uiControl = GameObject.FindGameObjectWithTag("UIControl");
        ballObj = GameObject.FindGameObjectWithTag("Ball");
    }

    public int CheckAvailableFieldsCnt()
    {
        int cnt = 0;

        // Only active slots count; fields turned off by TurnObjectOff remain in the array.
        for (int i = 0; i < generatedPointFieldsMeshes.Length; i++)
        {
            if (generatedPointFieldsMeshes[i].gameObject.activeSelf)
                cnt++;
        }

        return cnt;
    }

    public void GenerateFields(bool isEasy)
    {
        actualFieldsNo = fieldsNo;
        easyRound = isEasy;

        for (int i = 0; i < fieldsNo; i++)
        {
            // Destroys the previous row before the array is reallocated.
            if (generatedPointFieldsMeshes[i] != null)
                Destroy(generatedPointFieldsMeshes[i].gameObject);
        }

        generatedPointFieldsMeshes = new MeshRenderer[fieldsNo];
        // Each slot is gateWidth / fieldsNo = 0.768 wide, so the first center is -1.857 + 0.384 =
        // -1.473 and slot i sits at -1.473 + 0.768 × i, putting slot 4 at 1.599 and the right edge
        // at 1.983, which is leftBorder + gateWidth.
        leftAnchorPoint = leftBorder + gateWidth / fieldsNo / 2;

        // Template index for the current slot; it advances with i, so before the gold pair slot i
        // receives template i.
        int rand = 0; 

        // Shuffle has to run before FindGoldFieldIndex, because the gold index refers to the
        // shuffled order.
        pointFieldsMeshes = Shuffle(pointFieldsMeshes);

        goldIndex = FindGoldFieldIndex();

        for (int i = 0; i < fieldsNo; i++)
        {
            // Once rand reaches the last template, a replacement is drawn with Random.Range(0,
            // fieldsNo - 2), which for ints gives 0, 1 or 2. It is redrawn while it equals
            // goldIndex, so this slot repeats a non-gold template.
            if (fieldsNo - 1 == rand)
            {
                do
                {
                    rand = Random.Range(0, fieldsNo - 2);
                }
                while (rand == goldIndex);
            }

            // Clones take position, rotation and y and z scale from template 0 and are reparented
            // here; the slot then sets their x scale and local x.
            GameObject meshObj = Instantiate(pointFieldsMeshes[rand].gameObject, pointFieldsMeshes[0].transform.position, pointFieldsMeshes[0].transform.rotation) as GameObject;
            meshObj.transform.parent = gameObject.transform;
            meshObj.transform.localScale = new Vector3(
                gateWidth / fieldsNo, 
                pointFieldsMeshes[0].transform.localScale.y, 
                pointFieldsMeshes[0].transform.localScale.z);
            meshObj.transform.localPosition = new Vector3(
                leftAnchorPoint + meshObj.transform.localScale.x * i,
                meshObj.transform.localPosition.y,
                meshObj.transform.localPosition.z);
            meshObj.SetActive(true);
            // Instantiate names the clone after its template with (Clone) appended. Adding the
            // slot number makes each name unique, and MeshVisibility matches non-gold fields by
            // this exact name.
            meshObj.name += i.ToString();
            generatedPointFieldsMeshes[i] = meshObj.GetComponent<MeshRenderer>();
            
            if (i == goldIndex)
            {
                Global.goldPos = meshObj.transform.localPosition;
            }

            // Easy rounds put a second copy of the gold template in the next slot: i advances here
            // and again in the loop, while rand advances once. For example, with gold at template
            // 1 the slots get templates 0, 1, 1, 2, 3, and goldPos becomes the midpoint of slots 1
            // and 2, x = (-0.705 + 0.063) / 2 = -0.321.
            if(i == goldIndex && isEasy)
            {
                i++;

                meshObj = Instantiate(pointFieldsMeshes[rand].gameObject, pointFieldsMeshes[0].transform.position, pointFieldsMeshes[0].transform.rotation) as GameObject;
                meshObj.transform.parent = gameObject.transform;
                meshObj.transform.localScale = new Vector3(
                    gateWidth / fieldsNo,
                    pointFieldsMeshes[0].transform.localScale.y,
                    pointFieldsMeshes[0].transform.localScale.z);
                meshObj.transform.localPosition = new Vector3(
                    leftAnchorPoint + meshObj.transform.localScale.x * i,
                    meshObj.transform.localPosition.y,
                    meshObj.transform.localPosition.z);
                meshObj.SetActive(true);
                meshObj.name += i.ToString();
                generatedPointFieldsMeshes[i] = meshObj.GetComponent<MeshRenderer>();

                rand++;

                Global.goldPos = (Global.goldPos + meshObj.transform.localPosition) / 2;
            }
            else
            {
                rand++;
            }
        }

        // Boosts receives the gold center, which is the midpoint of the pair in easy rounds.
        boosts.SetGoldMiddlePos(Global.goldPos);

        if (!flagSearch)
        {
            flagSearch = true; 
            // Invoke calls FindFlags by name after 0.1 s; FindFlags and LightObject both clear
            // flagSearch again.
            Invoke("FindFlags", 0.1f);
        }
    }

    /// <summary>
    /// Looks up the flag objects by name and shows only the gold one. GameObject.Find returns only
    /// active objects, so each first lookup needs its flag active, and its result is used without a
    /// null check. A second Find for the same name after the first object was deactivated returns
    /// another active object of that name, or null.
    /// </summary>
    public void FindFlags()
    {
        if (Global.actualGameMode == "TimeAttack")
        {
            redField = GameObject.FindGameObjectWithTag("RedField");

            redFlag = GameObject.Find("RedFlag");
            redFlag.SetActive(false);
            goldFlag = GameObject.Find("GoldFlag");
            goldFlag.SetActive(true);
            // goldFlag is active at this point, so this Find can return the same object as
            // goldFlag.
            goldFlag2 = GameObject.Find("GoldFlag"); 
            goldFlag2.SetActive(true); 
            whiteFlag = GameObject.Find("WhiteFlag");
            whiteFlag.SetActive(false);
            blueFlag = GameObject.Find("BlueFlag");
            blueFlag.SetActive(false);

            // Puts the target marker 0.65 to the right of the gold flag and keeps the marker's own
            // z.
            showTarget.position = new Vector3(goldFlag.transform.position.x + 0.65f, goldFlag.transform.position.y, showTarget.position.z);
            showTarget.gameObject.SetActive(true);
        }
        else
        {
            goldFlag = GameObject.Find("GoldFlag");
            goldFlag.SetActive(false);
            // goldFlag was just deactivated, so this finds a different active GoldFlag if one
            // exists. That object is toggled off and on, and then goldFlag is turned back on.
            goldFlag2 = GameObject.Find("GoldFlag");
            if (goldFlag2 != null)
            {
                goldFlag2.SetActive(false);
                goldFlag2.SetActive(true);
            }
            goldFlag.SetActive(true);
            redFlag = GameObject.Find("RedFlag");
            redFlag.SetActive(false);
            // The same lookup after deactivation finds a second red flag, and likewise for white
            // and blue below; these second flags stay hidden.
            redFlag2 = GameObject.Find("RedFlag");
            if (redFlag2 != null)
            {
                redFlag2.SetActive(false);
            }
            whiteFlag = GameObject.Find("WhiteFlag");
            whiteFlag.SetActive(false);
            whiteFlag2 = GameObject.Find("WhiteFlag"); 
            if (whiteFlag2 != null)
            { 
                whiteFlag2.SetActive(false); 
            }
            blueFlag = GameObject.Find("BlueFlag");
            blueFlag.SetActive(false);
            blueFlag2 = GameObject.Find("BlueFlag");
            if (blueFlag2 != null)
            {
                blueFlag2.SetActive(false);
            }
        }
        flagSearch = false;
    }

    /// <summary>
    /// Returns the last template index whose name contains Gold, or int.MaxValue when none does,
    /// and stores the result in goldIndex as well.
    /// </summary>
    private int FindGoldFieldIndex()
    {
        goldIndex = int.MaxValue;

        for (int i = 0; i < pointFieldsMeshes.Length; i++)
        {
            if (pointFieldsMeshes[i].gameObject.name.Contains("Gold"))
            {
                goldIndex = i;
            }
        }

        return goldIndex;
    }

    /// <summary>
    /// Reorders the array in place and returns the same reference, so pointFieldsMeshes itself is
    /// reshuffled each round. Working from the end, index i swaps with Random.Range(0, i - 1),
    /// which for ints covers 0 to i - 2, or just 0 when i is 1.
    /// </summary>
    public MeshRenderer[] Shuffle(MeshRenderer[] array)
    {
        for (var i = array.Length - 1; i > 0; i--)
        {
            int randomNum = Random.Range(0, i-1);
            var temp = array[i];
            array[i] = array[randomNum];
            array[randomNum] = temp;
        }
        return array;
    }

    /// <summary>
    /// Toggles the renderers of the templates, not of the generated clones.
    /// </summary>
    public void AllMeshVisibility(bool option)
    {
        for (int i = 0; i < pointFieldsMeshes.Length; i++)
        {
            pointFieldsMeshes[i].enabled = option;
        }
    }

    /// <summary>
    /// Acts at most once per second, so the second of two invokes scheduled together is dropped. A
    /// gold hit takes 2 off the count and turns off every active GoldField-tagged object;
    /// FindGameObjectWithTag skips inactive objects, so the loop ends once all are off. In an easy
    /// round, for example, the gold pair leaves 3, three more hits reach 0, and the row is rebuilt
    /// 0.8 s later.
    /// </summary>
    private void TurnObjectOff()
    {
        if (Time.time - lastTimeDeleted > 1.0f)
        {
            lastTimeDeleted = Time.time;

            if (objectToOff.tag == "GoldField")
            {
                actualFieldsNo -= 2;

                while (GameObject.FindGameObjectWithTag("GoldField"))
                {
                    objectToOff = GameObject.FindGameObjectWithTag("GoldField");
                    objectToOff.SetActive(false);
                }
            }
            else
            {
                actualFieldsNo--;
                objectToOff.SetActive(false);
            }

            if (actualFieldsNo == 0)
            {
                Invoke("ResetFields", 0.8f);
            }
        }
    }

    public void ResetFields()
    {
        // The rebuilt row is always an easy round.
        GenerateFields(true);
    }

    public void RetryUiStats()
    {
        // Only the first call starts the retry; block is cleared when the coroutine ends.
        if (!block)
        {
            block = true;
            startTime = Time.time;
            StartCoroutine(RetryUiStatsIE());
        }
    }

    System.Collections.IEnumerator RetryUiStatsIE()
    {
        // Unless the NoAds preference is set, polls for the interstitial every 0.25 s until one
        // shows or about 6 s have passed since RetryUiStats was called.
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            while (!AdManagerExample.TryShowInGameInterstitial())
            {
                if (Time.time - startTime > 6f)
                    break;
                yield return new WaitForSeconds(.25f);
            }
        }

        // Resets score, multiplier, streak and ball counts, then reloads the current level with
        // isRetry set.
        Global.score = 0;
        Global.multiplier = 1;
        streak = 0;
        
        GameObject timeMeasureObj = GameObject.FindGameObjectWithTag("TimeLeft");

        Global.ballsFired = 0;

        ToggleUiControlEnable(true);

        Ball ball = ballObj.GetComponent<Ball>();

        ball.SetCamPos();
        hit.ImproveCamPos();

        Global.ballsLeft = 3;
        gameTrigger.TurnAllBallsOn();

        EndGameScreenController.screenActive = false;
        GlobalController.instantiate.isRetry = true;
        Application.LoadLevel(Application.loadedLevel);
        block = false;
    }

    /// <summary>
    /// Target numbers are 1 gold, 2 white, 3 blue, 4 red. A color with no active tagged field
    /// passes on to the next one in the order white, blue, red, gold, and gold always succeeds, so
    /// the chain stops there. For example, after a gold hit, NextTarget(2) with no WhiteField left
    /// goes to 3, and blue becomes the target if any BlueField remains.
    /// </summary>
    public void NextTarget(int targetNo)
    {
        switch (targetNo)
        {
            case 4:
                if (GameObject.FindGameObjectWithTag("RedField"))
                {
                    target = "red";
                    redFlag.SetActive(true);
                    // Red is placed from redField, which FindFlags sets only in TimeAttack; white
                    // and blue use their own flags' positions.
                    showTarget.position = new Vector3(redField.transform.position.x, redField.transform.position.y, showTarget.transform.position.z); 
                }
                else
                {
                    NextTarget(1);
                }
                break;
            case 2:
            if (GameObject.FindGameObjectWithTag("WhiteField"))
            {
                target = "white";
                whiteFlag.SetActive(true);
                showTarget.position = new Vector3(whiteFlag.transform.position.x, whiteFlag.transform.position.y, showTarget.position.z);
            }
            else
            {
                NextTarget(3);
            }
                break;
            case 3:
                if (GameObject.FindGameObjectWithTag("BlueField"))
                {
                    target = "blue";
                    blueFlag.SetActive(true);
                    showTarget.position = new Vector3(blueFlag.transform.position.x, blueFlag.transform.position.y, showTarget.position.z);
                }
                else
                {
                    NextTarget(4);
                }
                break;
            case 1:
                target = "gold";
                goldFlag.SetActive(true);
                goldFlag2.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Handles a hit on the field named meshName. Scoring needs option to be false, and in
    /// TimeAttack also canPlay. The flash, popup and removal below run for any hit that gets past
    /// fieldHit.
    /// </summary>
    public void MeshVisibility(string meshName, bool option)
    {
        ballTraceEnabled = false;
        gateHitSparks.gameObject.SetActive(true);
        gateHitSparks.Play();

        string scoreText = string.Empty;

        // Any hit hands a time scale other than 1 to Boosts.ChangeTimeScale.
        if(Time.timeScale != 1)
        {
            boosts.ChangeTimeScale();
        }

        if (fieldHit == true)
        {
            return;
        }

        // Arcade: red, white and blue pay 2000, 3500 and 4000 flat and reset multiplier and
        // streak. Gold pays 5500 × multiplier and then raises the multiplier by one, up to 11. For
        // example, multiplier 3 gives +16500 and leaves 4.
        if(Global.actualGameMode == "Arcade" && option == false)
        {
            Statistics.totalFieldGoalsMade += 1;
            Statistics.arcadeFieldGoalsMade += 1;
            goals += 1;
            yards += Global.yards;
            if(Global.yards > Statistics.arcadeLongestFieldGoalMade)
            {
                Statistics.arcadeLongestFieldGoalMade = Global.yards;
            }
            Statistics.SaveStats();
            
            GameObject scoreObj = GameObject.FindGameObjectWithTag("Score");
            TextMesh scoreLabel = scoreObj.GetComponent<TextMesh>();
            // The combo label comes from Initializator here, while TimeAttack looks it up by the
            // Combo tag.
            TextMesh comboText = Initializator.instantiate.combo;

            if (meshName.Contains("Red"))
            {
                Statistics.arcadeNumberOfInnerBands += 1;
                Statistics.SaveStats();
                Global.score += 2000;
                scoreLabel.text = Global.score.ToString();
                scoreText = "+2000";
                Global.multiplier = 1;
                streak = 0;
                comboText.text = "1";
            }
            if (meshName.Contains("White"))
            {
                Statistics.arcadeNumberOfCenterBands += 1;
                Statistics.SaveStats();
                Global.score += 3500;
                scoreLabel.text = Global.score.ToString();
                scoreText = "+3500";
                Global.multiplier = 1;
                streak = 0;
                comboText.text = "1";
            }
            if (meshName.Contains("Blue"))
            {
                Statistics.arcadeNumberOfOuterBands += 1;
                Statistics.SaveStats();
                Global.score += 4000;
                scoreLabel.text = Global.score.ToString();
                scoreText = "+4000";
                Global.multiplier = 1;
                streak = 0;
                comboText.text = "1";
            }
            if (meshName.Contains("Gold"))
            {
                Statistics.arcadeNumberOfGoldBands += 1;
                streak += 1;
                if(streak > Statistics.arcadeLongestStreak)
                {
                    Statistics.arcadeLongestStreak = streak;
                }
                Statistics.SaveStats();
                Global.score += 5500 * Global.multiplier;
                scoreLabel.text = Global.score.ToString();
                scoreText = "+" + 5500 * Global.multiplier;
                Global.multiplier++;

                if (Global.multiplier > maxMultiplier)
                    Global.multiplier = maxMultiplier;

                comboText.text = string.Empty + Global.multiplier;

                if(Global.multiplier > Global.maxMultiplier)
                {
                    Global.maxMultiplier = Global.multiplier;
                }
            }

            // The high score key is the mode name followed by HighScore; HighScore is saved only
            // when the new score beats it.
            int hScore = PlayerPrefs.GetInt(Global.actualGameMode + "HighScore");

            if (Global.score > hScore)
            {
                highscore.SaveHighScore();
            }
        }
        else if (Global.actualGameMode == "TimeAttack" && option == false && GlobalController.instantiate.canPlay)
        {
            Statistics.totalFieldGoalsMade += 1;
            Statistics.taFieldGoalsMade += 1;
            goals += 1;
            yards += Global.yards;
            if (Global.yards > Statistics.taLongestFieldGoalMade)
            {
                Statistics.taLongestFieldGoalMade = Global.yards;
            }
            Statistics.SaveStats();
            
            GameObject scoreObj = GameObject.FindGameObjectWithTag("Score");
            TextMesh scoreLabel = scoreObj.GetComponent<TextMesh>();
            GameObject comboTextObj = GameObject.FindGameObjectWithTag("Combo");
            TextMesh comboText = comboTextObj.GetComponent<TextMesh>();

            if (meshName.Contains("Red"))
            {
                Statistics.taNumberOfInnerBands += 1;
                Statistics.SaveStats();
                if (target == "red")
                {
                    streak += 1;
                    if (streak > Statistics.taLongestStreak)
                    {
                        Statistics.taLongestStreak = streak;
                    }

                    Global.score += 2000 * Global.multiplier;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+" + 2000 * Global.multiplier;

                    Global.multiplier++;

                    if (Global.multiplier > maxMultiplier)
                        Global.multiplier = maxMultiplier;

                    comboText.text = string.Empty + Global.multiplier;

                    if (Global.multiplier > Global.maxMultiplier)
                    {
                        Global.maxMultiplier = Global.multiplier;
                    }

                    // Red is last in the cycle, so the target goes back to gold.
                    NextTarget(1);
                }
                else
                {
                    Global.score += 2000;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+2000";
                    Global.multiplier = 1;
                    streak = 0;
                    comboText.text = "1";
                }
            }
            if (meshName.Contains("White"))
            {
                Statistics.taNumberOfCenterBands += 1;
                Statistics.SaveStats();
                if (target == "white")
                {
                    streak += 1;
                    if (streak > Statistics.taLongestStreak)
                    {
                        Statistics.taLongestStreak = streak;
                    }

                    Global.score += 3500 * Global.multiplier;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+" + 3500 * Global.multiplier;

                    Global.multiplier++;

                    if (Global.multiplier > maxMultiplier)
                        Global.multiplier = maxMultiplier;

                    comboText.text = string.Empty + Global.multiplier;

                    if (Global.multiplier > Global.maxMultiplier)
                    {
                        Global.maxMultiplier = Global.multiplier;
                    }
                    NextTarget(3);
                }
                else
                {
                    Global.score += 3500;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+3500";
                    Global.multiplier = 1;
                    streak = 0;
                    comboText.text = "1";
                }
            }
            if (meshName.Contains("Blue"))
            {
                Statistics.taNumberOfOuterBands += 1;
                Statistics.SaveStats();
                if (target == "blue")
                {
                    streak += 1;
                    if (streak > Statistics.taLongestStreak)
                    {
                        Statistics.taLongestStreak = streak;
                    }

                    Global.score += 4000 * Global.multiplier;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+" + 4000 * Global.multiplier;

                    Global.multiplier++;

                    if (Global.multiplier > maxMultiplier)
                        Global.multiplier = maxMultiplier;

                    comboText.text = string.Empty + Global.multiplier;

                    if (Global.multiplier > Global.maxMultiplier)
                    {
                        Global.maxMultiplier = Global.multiplier;
                    }

                    NextTarget(4);
                }
                else
                {
                    Global.score += 4000;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+4000";
                    Global.multiplier = 1;
                    streak = 0;
                    comboText.text = "1";
                }
            }
            if (meshName.Contains("Gold"))
            {
                Statistics.taNumberOfGoldBands += 1;
                Statistics.SaveStats();
                if (target == "gold")
                {
                    streak += 1;
                    if (streak > Statistics.taLongestStreak)
                    {
                        Statistics.taLongestStreak = streak;
                    }

                    Global.score += 5500 * Global.multiplier;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+" + 5500 * Global.multiplier;

                    Global.multiplier++;

                    if (Global.multiplier > maxMultiplier)
                        Global.multiplier = maxMultiplier;

                    comboText.text = string.Empty + Global.multiplier;

                    if (Global.multiplier > Global.maxMultiplier)
                    {
                        Global.maxMultiplier = Global.multiplier;
                    }

                    NextTarget(2);
                }
                else
                {
                    Global.score += 5500;
                    scoreLabel.text = Global.score.ToString();
                    scoreText = "+5500";
                    Global.multiplier = 1;
                    streak = 0;
                    comboText.text = "1";
                }
            }

            int hScore = PlayerPrefs.GetInt(Global.actualGameMode + "HighScore");

            if (Global.score > hScore)
            {
                highscore.SaveHighScore();
            }
        }
        
        GameObject timeMeasureObj;
        TimeMeasure timeMeasure;

        // Walks the generated slots. On a gold hit, every slot named Gold is handled; other colors
        // match only by exact name. Each handled slot gets a flash and a TurnObjectOff one second
        // later.
        for (int i = 0; i < generatedPointFieldsMeshes.Length; i++)
        {
            if (generatedPointFieldsMeshes[i].gameObject.name.Contains("Gold") && meshName.Contains("Gold"))
            {
                // The popup starts only while goldOnce is false, so the second gold slot of an
                // easy round does not restart it.
                if (!goldOnce)
                {
                    Vector3 localPos = scoreToAddUI.gameObject.transform.localPosition;

                    // The popup slides 2 units right while fading in over 0.5 s, then after 1.5 s
                    // slides back and fades out.
                    iTween.MoveTo(scoreToAddUI.gameObject, iTween.Hash("position", new Vector3(localPos.x + 2.0f, localPos.y, localPos.z), "islocal", true, "time", 0.5f));
                    iTween.MoveTo(scoreToAddUI.gameObject, iTween.Hash("position", localPos, "islocal", true, "time", 0.5f, "delay", 1.5f));
                    iTween.FadeTo(scoreToAddUI.gameObject, iTween.Hash("alpha", 1f, "time", 0.5f));
                    iTween.FadeTo(scoreToAddUI.gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.5f));
                    scoreToAddUI.text = scoreText;

                    goldOnce = true;
                }
                StartCoroutine(LightObject(generatedPointFieldsMeshes[i].gameObject));
                // Both gold slots write objectToOff before either invoke runs, so TurnObjectOff
                // reads the last one; it turns off every GoldField regardless.
                objectToOff = generatedPointFieldsMeshes[i].gameObject;
                Invoke("TurnObjectOff", 1f);
            }
            else if (generatedPointFieldsMeshes[i].gameObject.name.Equals(meshName))
            {
                Vector3 localPos = scoreToAddUI.gameObject.transform.localPosition;
                
                iTween.MoveTo(scoreToAddUI.gameObject, iTween.Hash("position", new Vector3(localPos.x + 2.0f, localPos.y, localPos.z), "islocal", true, "time", 0.5f));
                iTween.MoveTo(scoreToAddUI.gameObject, iTween.Hash("position", localPos, "islocal", true, "time", 0.5f, "delay", 1.5f));
                iTween.FadeTo(scoreToAddUI.gameObject, iTween.Hash("alpha", 1f, "time", 0.5f));
                iTween.FadeTo(scoreToAddUI.gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.5f));
                scoreToAddUI.text = scoreText;

                StartCoroutine(LightObject(generatedPointFieldsMeshes[i].gameObject));
                objectToOff = generatedPointFieldsMeshes[i].gameObject;
                Invoke("TurnObjectOff", 1f);
            }
        }

        // TimeAttack bonus: a gold hit while the whole row is still active takes 10 off
        // TimePassed.
        if(Global.actualGameMode == "TimeAttack" && option == false && meshName.Contains("Gold"))
        {
            int availFields = CheckAvailableFieldsCnt();
            int eventCnt = 0;

            // eventCnt is the number of gold slots in the row.
            if (easyRound)
                eventCnt = 2;
            else
                eventCnt = 1;

            // The gold fields just hit still count: TurnObjectOff takes them off a second later
            if (availFields - eventCnt == (fieldsNo - eventCnt))
            {
                // Subtracting eventCnt on both sides leaves availFields == fieldsNo. In an easy
                // round with 5 active, 3 == 3 and the bonus is paid; after one red was removed, 4
                // - 2 = 2 against 3 and nothing is paid.
                timeMeasureObj = GameObject.FindGameObjectWithTag("TimeLeft");
                timeMeasure = timeMeasureObj.GetComponent<TimeMeasure>();
                timeMeasure.TimePassed -= 10.0f;
            }
        }
    }

    /// <summary>
    /// Hides the flag of the lit field's color, then flashes its material. For up to 0.25 s, each
    /// step raises r, g and b by 0.04 toward 1 and alpha by 0.08 toward 0.8; then for up to 0.25 s
    /// each step lowers alpha by 0.08. WaitForSeconds resumes no sooner than the next frame, so the
    /// step count follows the frame rate; alpha from 0 needs 10 steps to reach 0.8.
    /// </summary>
    System.Collections.IEnumerator LightObject(GameObject lightObject)
    {
        float startTime = Time.time;
        flagSearch = false;

        Color color = lightObject.renderer.material.color;

        if (lightObject.tag == "GoldField")
        {
            goldFlag.SetActive(false);
            if (goldFlag2 != null)
                goldFlag2.SetActive(false);
        }
        else if (lightObject.tag == "RedField")
        {
            redFlag.SetActive(false);
        }
        else if (lightObject.tag == "WhiteField")
        {
            whiteFlag.SetActive(false);
        }
        else if (lightObject.tag == "BlueField")
        {
            blueFlag.SetActive(false);
        }

        while ((color.r < 1 || color.g < 1 || color.b < 1 || color.a < 0.8f) 
            && (Time.time - startTime < 0.25f))
        {
            if(color.r < 1)
                color.r += 0.04f;
            if (color.g < 1)
                color.g += 0.04f;
            if (color.b < 1)
                color.b += 0.04f;
            if (color.a < 0.8f)
                color.a += 0.08f;

            lightObject.renderer.material.SetColor("_Color", color);

            yield return new WaitForSeconds(0.001f); 
        }
        
        // Restarts the clock for the fade-out phase.
        startTime = Time.time;

        while (color.a > 0 && (Time.time - startTime < 0.25f))
        {
            color.a -= 0.08f;

            lightObject.renderer.material.SetColor("_Color", color);

            yield return new WaitForSeconds(0.001f);
        }

        yield return null;
    }
}
