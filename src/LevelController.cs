/*
 * Builds the obstacle layout for a challenge match from a static table of levels, and keeps the
 * obstacles moving with looping iTween animations. Init picks the table entry indexed by
 * Global.matchInfo.challengeNum and destroys the obstacles spawned by the previous call. For each
 * slot it clones the box, can or shield prefab, parents it under this object, places and scales
 * it, then starts its Movement delegate if one is given. Each Movement loop alternates a static
 * leg and an instance leg: the static method starts a tween whose completion message goes to the
 * GameObject named "_LevelController", and that object's instance method runs the return leg and
 * re-enters the static one. Init also copies the level's mode, keeper flag and, for time-only
 * levels, three reward thresholds into public fields, and BallsInLevel derives a ball budget from
 * the loaded level.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// The tween callbacks reach this component only if it sits on a GameObject named
/// "_LevelController", because every Movement method looks that name up and sends its oncomplete
/// message there.
/// </summary>
public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Holds 35 entries in index order: 0–10 are OnlyBallsMode, 11–21 OnlyTimeMode, and 22–32
    /// BallsAndTimeMode with the same layouts as 0–10. Entry 33 has a single slot (default obstacle
    /// type, origin position, null movement, level number -1), and entry 34 is a nine-shield
    /// OnlyTimeMode layout numbered 8. The trailing int restarts at 0 for each mode, so it is not
    /// the list index: Levels[13] is the time-mode level numbered 2. Within one entry the type,
    /// position and movement arrays run in parallel, and slot i of each describes obstacle i.
    /// </summary>
    public static List<Level> Levels = new List<Level>(new Level[] {
        new Level( // 0
            new ObstacleType[]{ ObstacleType.MediumShield }, 
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0) },
            LevelMode.OnlyBallsMode, false, false, 0
        ),
        new Level( // 1
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield }, 
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(0, 0, 0) },
            LevelMode.OnlyBallsMode, false, false, 1
        ),
         new Level( // 2
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield }, 
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(-2.2f, 0.5f, 0) },
            LevelMode.OnlyBallsMode, false, false, 2
        ),
         new Level( // 3
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield, ObstacleType.SmallShield }, 
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(-2.2f, 0.5f, 0), new Vector3(0, -0.3f, 0) },
            LevelMode.OnlyBallsMode, false, false, 3
        ),
         new Level( // 4
            new ObstacleType[]{ ObstacleType.BigShield, ObstacleType.MediumShield }, 
            new Vector3[]{ new Vector3(-2.0f, -0.2f, 0), new Vector3(0, 2, 0)},
            new Movement[]{ MoveH, null },
            LevelMode.OnlyBallsMode, false, false, 4
        ),
         new Level( // 5
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.BigShield }, 
            new Vector3[]{ new Vector3(-2.0f, -0.4f, 0), new Vector3(3, -0.2f, -1)},
            new Movement[]{ MoveH, MoveV},
            LevelMode.OnlyBallsMode, false, false, 5
        ),
         new Level( // 6
            new ObstacleType[]{ ObstacleType.SmallShield, ObstacleType.MediumShield }, 
            new Vector3[]{ new Vector3(2.2f, 0.6f, 0), new Vector3(-2.0f, -0.4f, 0)},
            new Movement[]{ MoveH, MoveH},
            LevelMode.OnlyBallsMode, false, false, 6
        ),
         new Level( // 7
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.SmallShield, ObstacleType.SmallShield }, 
            new Vector3[]{ new Vector3(2.2f, -0.3f, 0), new Vector3(-2.8f, -0.5f,-1), new Vector3(1.2f, 0.7f, 0)},
            new Movement[]{ MoveH, MoveV, null },
            LevelMode.OnlyBallsMode,
            true, false, 7
        ),
         new Level( // 8
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.SmallShield }, 
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(2.2f, -0.8f, 0), new Vector3(-2.2f, -0.8f, 0), new Vector3(0f, -0.5f, -1f)},
            new Movement[]{ null, null, null , MoveV },
            LevelMode.OnlyBallsMode,
            true, false, 8
        ),
         new Level( // 9
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.SmallShield }, 
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(-2.8f, -0.4f, -1f), new Vector3(2.2f, -0.3f, 0f)},
            new Movement[]{ MoveH, MoveV , MoveH },
            LevelMode.OnlyBallsMode,
            true, false, 9
        ),
         new Level( // 10
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield }, 
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(-2.8f, -0.4f, -1f), new Vector3(2.8f, -0.4f, -1f), new Vector3(2.2f, -0.3f, 0f)},
            new Movement[]{ MoveH, MoveV, MoveV , MoveH },
            LevelMode.OnlyBallsMode,
            true, false, 10
        ),
        new Level( // 0
            new ObstacleType[]{ ObstacleType.BigShield, ObstacleType.MediumShield, ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(0f, 0f, 0f), new Vector3(-1.8f, 0, 0), new Vector3(1.8f, 0, 0) },
            LevelMode.OnlyTimeMode, false, false, 0
        ),
        new Level( // 1
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield, ObstacleType.MediumShield  },
            new Vector3[]{ new Vector3(0, 0 , 0), new Vector3(-2f,0.5f,0), new Vector3(2f, 0.5f, 0) },
            LevelMode.OnlyTimeMode, false, false, 1
        ),
         new Level( // 2
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield, ObstacleType.SmallShield },
            new Vector3[]{ new Vector3(-2.2f, -0.4f, 0f), new Vector3(2.2f, -0.4f, 0), new Vector3(0f, 1, -1f) },
            LevelMode.OnlyTimeMode,
			false,
            true, 2
        ),
         new Level( // 3
            new ObstacleType[]{ ObstacleType.Can, ObstacleType.MediumShield, ObstacleType.SmallShield  },
            new Vector3[]{ new Vector3(2.2f, -1f, -1),new Vector3(-2.2f,0.5f,0), new Vector3(0, -0.4f, 0)},
            LevelMode.OnlyTimeMode, false, false, 3
        ),
         new Level( // 4
            new ObstacleType[]{ ObstacleType.Can, ObstacleType.Can, ObstacleType.MediumShield, ObstacleType.SmallShield},
            new Vector3[]{ new Vector3(2.2f, -1, -1), new Vector3(0f,-1,-1),new Vector3(-2.2f, 1, -1), new Vector3(-2.2f, 0, 0)},
            new Movement[]{ null , null , MoveH , null },
            LevelMode.OnlyTimeMode, false, false, 4
        ),  
         new Level( // 5
            new ObstacleType[]{ ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box,
                                ObstacleType.Can, ObstacleType.MediumShield, ObstacleType.SmallShield  },
            new Vector3[]{ new Vector3(-3, -0.8f, -2f), new Vector3(-2f,-0.8f,-2f), new Vector3(-1f, -0.8f, -2f),  new Vector3(0f, -0.8f, -2f),
                           new Vector3(-2.5f, 0f, -1.9f), new Vector3(-1.5f, 0f, -1.9f), new Vector3(-0.5f, 0f, -1.9f),
                           new Vector3(-2.0f, 0.8f, -1.8f), new Vector3(-1, .8f, -1.8f),
                           new Vector3(-1.5f, 1.6f, -1.7f), new Vector3(-0.8f, -1f, -1f), new Vector3(-2f, 0.5f, 0), new Vector3(2.4f, 0.5f , 0)},
            new Movement[]{ null, null, null, null, null, null, null, null, null, null, null, null, MoveH1 },
            LevelMode.OnlyTimeMode, false, false, 5
         ), 
          new Level( // 6
            new ObstacleType[]{ ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.Can, ObstacleType.Can },
            new Vector3[]{ new Vector3(2.2f, -0.5f, -1), new Vector3(-2.4f,0.7f,0), new Vector3(-2.4f, -0.4f, 0), new Vector3(-1.5f, -0.4f, 0), new Vector3(1.2f, -1, 1), new Vector3(-1.2f, -1, 1)},
            new Movement[]{ MoveV, MoveH , null , null, null, null },
            LevelMode.OnlyTimeMode,
            true, false, 6
        ),
          new Level( // 7
            new ObstacleType[]{ ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box,
                                ObstacleType.SmallShield, ObstacleType.Can, ObstacleType.Can, ObstacleType.SmallShield  },
            new Vector3[]{ new Vector3(-1.5f, -0.8f, -2.5f), new Vector3(-0.5f, -0.8f, -2.5f), new Vector3(0.5f, -0.8f, -2.5f), new Vector3(1.5f, -0.8f, -2.5f),
                           new Vector3(-1f, 0, -2.5f), new Vector3(0, 0, -2.5f), new Vector3(1, 0, -2.5f),
                           new Vector3(-0.5f, 0.8f, -2.5f), new Vector3(0.5f, 0.8f, -2.5f),
                           new Vector3(0, 1.6f, -2.4f), new Vector3(-2.4f, 0.7f, 0), new Vector3(2.4f, -1, -1), new Vector3(-2.4f, -1, -1), new Vector3(2.4f, 1.6f, -1)},
            new Movement[]{ null, null, null, null, null, null, null, null, null, null, MoveH, MoveH2 , MoveH2 , MoveH},
            LevelMode.OnlyTimeMode, false, false, 7
         ), 
         new Level( // 8
            new ObstacleType[]{ ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box,
            ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box },
            new Vector3[]{ new Vector3(-2.5f, -0.6f, 0f), new Vector3(-2.5f,0.5f,0), new Vector3(2.5f, 0.5f, 0),   new Vector3(-2.5f, -0.8f, -2.5f), new Vector3(-1.5f, -0.8f, -2.5f), new Vector3(-0.5f, -0.8f, -2.5f), new Vector3(0.5f, -0.8f, -2.5f), new Vector3(1.5f, -0.8f, -2.5f), new Vector3(2.5f, -0.8f, -2.5f),
            new Vector3(-2.5f, 0, -2.5f), new Vector3(-1.5f, 0, -2.5f), new Vector3(-0.5f, 0, -2.5f), new Vector3(0.5f, 0, -2.5f), new Vector3(1.5f, 0, -2.5f), new Vector3(2.5f, 0, -2.5f),
            new Vector3(-2.5f, 0.8f, -2.5f), new Vector3(-1.5f, 0.8f, -2.5f), new Vector3(-0.5f, 0.8f, -2.5f), new Vector3(0.5f, 0.8f, -2.5f), new Vector3(1.5f, 0.8f, -2.5f), new Vector3(2.5f, 0.8f, -2.5f)},
             new Movement[]{ MoveH, MoveH2, MoveH2, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null},
            LevelMode.OnlyTimeMode,
            true, false, 8
         ), 
         new Level( // 9
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield },
             new Vector3[]{ new Vector3(-2.5f, -0.6f, 0f), new Vector3(-2.5f,0.5f,0), new Vector3(2.5f, 0.5f, 0) },
             new Movement[]{ MoveH, MoveH2 , MoveH2 },
             LevelMode.OnlyTimeMode, false, false, 9
         ),
          new Level( // 10
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box,
            ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box, ObstacleType.Box },
            new Vector3[]{ new Vector3(2.3f, 0.8f, -1), new Vector3(2.3f, -0.8f, -1), new Vector3(-2.5f, -0.8f, -2.5f), new Vector3(-1.5f, -0.8f, -2.5f), new Vector3(-0.5f, -0.8f, -2.5f), new Vector3(0.5f, -0.8f, -2.5f), new Vector3(1.5f, -0.8f, -2.5f), new Vector3(2.5f, -0.8f, -2.5f),
            new Vector3(-2.5f, 0, -2.5f), new Vector3(-1.5f, 0, -2.5f), new Vector3(-0.5f, 0, -2.5f), new Vector3(0.5f, 0, -2.5f), new Vector3(1.5f, 0, -2.5f), new Vector3(2.5f, 0, -2.5f),
            new Vector3(-2.5f, 0.8f, -2.5f), new Vector3(-1.5f, 0.8f, -2.5f), new Vector3(-0.5f, 0.8f, -2.5f), new Vector3(0.5f, 0.8f, -2.5f), new Vector3(1.5f, 0.8f, -2.5f), new Vector3(2.5f, 0.8f, -2.5f)},
             new Movement[]{ MoveH, MoveV, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null},
            LevelMode.OnlyTimeMode,
            true, false, 10
         ),
         new Level( // 0
            new ObstacleType[]{ ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0) },
            LevelMode.BallsAndTimeMode, false, false, 0
        ),
        new Level( // 1
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(0, 0, 0) },
            LevelMode.BallsAndTimeMode, false, false, 1
        ),
         new Level( // 2
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(-2.2f, 0.5f, 0) },
            LevelMode.BallsAndTimeMode, false, false, 2
        ),
         new Level( // 3
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.MediumShield, ObstacleType.SmallShield },
            new Vector3[]{ new Vector3(2.2f, 0.5f, 0), new Vector3(-2.2f, 0.5f, 0), new Vector3(0, -0.3f, 0) },
            LevelMode.BallsAndTimeMode, false, false, 3
        ),
         new Level( // 4
            new ObstacleType[]{ ObstacleType.BigShield, ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(-2.0f, -0.2f, 0), new Vector3(0, 2, 0)},
            new Movement[]{ MoveH, null },
            LevelMode.BallsAndTimeMode, false, false, 4
        ),
         new Level( // 5
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.BigShield },
            new Vector3[]{ new Vector3(-2.0f, -0.4f, 0), new Vector3(3, -0.2f, -1)},
            new Movement[]{ MoveH, MoveV},
            LevelMode.BallsAndTimeMode, false, false, 5
        ),
         new Level( // 6
            new ObstacleType[]{ ObstacleType.SmallShield, ObstacleType.MediumShield },
            new Vector3[]{ new Vector3(2.2f, 0.6f, 0), new Vector3(-2.0f, -0.4f, 0)},
            new Movement[]{ MoveH, MoveH},
            LevelMode.BallsAndTimeMode, false, false, 6
        ),
         new Level( // 7
            new ObstacleType[]{ ObstacleType.MediumShield, ObstacleType.SmallShield, ObstacleType.SmallShield },
            new Vector3[]{ new Vector3(2.2f, -0.3f, 0), new Vector3(-2.8f, -0.5f,-1), new Vector3(1.2f, 0.7f, 0)},
            new Movement[]{ MoveH, MoveV, null },
            LevelMode.BallsAndTimeMode,
			true, false, 7
        ),
         new Level( // 8
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.SmallShield },
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(2.2f, -0.8f, 0), new Vector3(-2.2f, -0.8f, 0), new Vector3(0f, -0.5f, -1f)},
            new Movement[]{ null, null, null , MoveV },
            LevelMode.BallsAndTimeMode,
			true, false, 8
        ),
         new Level( // 9
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.SmallShield },
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(-2.8f, -0.4f, -1f), new Vector3(2.2f, -0.3f, 0f)},
            new Movement[]{ MoveH, MoveV , MoveH },
            LevelMode.BallsAndTimeMode,
			true, false, 9
        ),
         new Level( // 10
            new ObstacleType[]{ ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield },
            new Vector3[]{ new Vector3(-2.2f, 0.8f, 0), new Vector3(-2.8f, -0.4f, -1f), new Vector3(2.8f, -0.4f, -1f), new Vector3(2.2f, -0.3f, 0f)},
            new Movement[]{ MoveH, MoveV, MoveV , MoveH },
            LevelMode.BallsAndTimeMode,
			true, false, 10
        ),
         new Level(new ObstacleType[1], new Vector3[] {new Vector3(0, 0, 0)}, new Movement[1], LevelMode.OnlyTimeMode, false, false, -1),
          new Level(
            new ObstacleType[]{ ObstacleType.BigShield, ObstacleType.TinyShield, 
                ObstacleType.TinyShield, ObstacleType.TinyShield, ObstacleType.TinyShield, 
                ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.SmallShield, ObstacleType.SmallShield},
            new Vector3[]{ new Vector3(0, 0, 0), new Vector3(2.2f, 0.8f, 0), new Vector3(-2.2f, 0.8f, 0), 
                new Vector3(2.2f, -0.4f, 0), new Vector3(-2.2f, -0.4f, 0),  
                new Vector3(3.5f, 0.8f, 0), new Vector3(3.5f, -0.4f, 0), new Vector3(-3.5f, 0.8f, 0), new Vector3(-3.5f, -0.4f, 0)},
            LevelMode.OnlyTimeMode,false, false, 8
            
        ),
         
	});
    /// <summary>
    /// Prefabs cloned by Init: box for ObstacleType.Box, can for ObstacleType.Can, and shield for
    /// every other type.
    /// </summary>
    public Transform shield;
    public Transform box;
    public Transform can;
    /// <summary>
    /// Receives the timer reset and keeper toggle on each Init and is handed to every spawned
    /// shield, so it must be assigned before Init runs.
    /// </summary>
    public GameControllerChallenge control;
    /// <summary>
    /// Optional; when null, Init neither shows nor hides it.
    /// </summary>
    public SPBooster booster;
    

    /// <summary>
    /// Null until Init runs; LevelNumber, ShieldsInLevel and BallsInLevel all read it.
    /// </summary>
    private Level currentLevel;
    /// <summary>
    /// Copies of the loaded level's mode and keeper flag, refreshed on every Init.
    /// </summary>
    public LevelMode currentLevelMode;
    public bool keeperEnabled;
    /// <summary>
    /// Set only when the loaded level is OnlyTimeMode. After loading any other mode they keep the
    /// previous time-only level's values, or zero if none has been loaded.
    /// </summary>
    public int currentCopper;
    public int currentSilver;
    public int currentGold;

    

    /// <summary>
    /// Reads challengeNum straight from Global.matchInfo with no null fallback, unlike Init, which
    /// uses 0 when matchInfo is null. The value is the index into Levels, not the per-mode number.
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            return Global.matchInfo.challengeNum;
        }
    }
    /// <summary>
    /// The per-mode number stored in the table (0–10 within each mode, -1 for the single-slot
    /// entry); valid only after Init.
    /// </summary>
    public int LevelNumber
    {
        get
        {
            return currentLevel.LevelNumber;
        }
    }
    /// <summary>
    /// With 35 entries this yields 33, the index of the single-slot entry; entry 34 lies past it.
    /// </summary>
    public int MaxLevel 
    {
        get
        {
            return Levels.Count - 2;
        }
    }
    /// <summary>
    /// Every GameObject spawned by the last Init, kept so the next Init can destroy them. It is
    /// created in Awake, so Init must not run before Awake.
    /// </summary>
    public List<GameObject> list;
    private void Awake()
    {
        list = new List<GameObject>();
    }

    // Use this for initialization
    public void Init()
    {
        // Restarts the match clock at one minute on every load.
        control.ui.minutes = 1;
        control.ui.seconds = 0;
        // Destroy removes objects at the end of the frame, so the old obstacles can linger briefly
        // beside the new ones; clearing the list leaves only the new ones tracked.
        if (list.Count != 0)
        {            
            foreach (GameObject item in list)
            {
                Destroy(item);
            }
            list.Clear();            
        }
		currentLevel = null;
        // A null matchInfo loads entry 0. An index outside 0–34 makes the List indexer throw
        // ArgumentOutOfRangeException after the old obstacles are destroyed but before any new one
        // is spawned.
        currentLevel = Levels[Global.matchInfo == null ? 0 : Global.matchInfo.challengeNum];
        currentLevelMode = currentLevel.levelMode;
        keeperEnabled = currentLevel.UseKeeper;
        
        //claculate bonus
        if (currentLevel.levelMode == LevelMode.OnlyTimeMode)
        {
            // On time-only levels SetBias is called on the level before its Copper, Silver and
            // Gold are copied out.
            currentLevel.SetBias();
            currentCopper = currentLevel.Copper;
            currentSilver = currentLevel.Silver;
            currentGold = currentLevel.Gold;
        }
        // The loop length comes from Position, so Obstacles, Reward and Scale need at least as
        // many entries.
        for (int i = 0; i < currentLevel.Position.Length; i++)
        {
            Transform obstacle;
            if (currentLevel.Obstacles[i] == ObstacleType.Box)
            {
                obstacle = (Transform)Instantiate(box);
                obstacle.name = "Box";
                obstacle.GetComponent<SPBoxes>().reward = currentLevel.Reward[i];
            }
            else if (currentLevel.Obstacles[i] == ObstacleType.Can)
            {
                obstacle = (Transform)Instantiate(can);
                obstacle.name = "Can";
                // The reward goes to the SPTrashcan on the clone's child named "trashcanplastic",
                // not on its root, so the prefab must keep a child of that name.
                obstacle.FindChild("trashcanplastic").GetComponent<SPTrashcan>().reward = currentLevel.Reward[i];
            }
            else
            {
                // Every type other than Box and Can lands here.
                obstacle = (Transform)Instantiate(shield);
                obstacle.name = "Shield";
                SPShield shieldScript = obstacle.GetComponent<SPShield>();
                // Equals the slot index i, which is also this object's index in list, because each
                // slot adds exactly one entry.
                shieldScript.positionInList = i;
                shieldScript.reward = currentLevel.Reward[i];
                shieldScript.control = control;
            }

            // Parenting comes before localPosition because assigning Transform.parent keeps the
            // world position; reversed, the table position would act as a world position instead
            // of one relative to this object.
            obstacle.parent = transform;
            obstacle.localPosition = currentLevel.Position[i];
            obstacle.localScale = currentLevel.Scale[i];
            // The movement starts only after placement, since every Movement method computes its
            // target from the obstacle's current position. The outer check covers a level with no
            // delegates array, and the inner one covers the null slots for static obstacles.
            if ((currentLevel.delegates != null) && (currentLevel.delegates[i] != null))
                currentLevel.delegates[i](obstacle);
            list.Add(obstacle.gameObject);

        }
        // Show or Hide is called on every load, so a booster left visible by one level is hidden
        // by the next level that lacks one.
        if ((currentLevel.Booster) && (booster != null))
        {
            booster.Show();
        }
        else if ((!currentLevel.Booster) && (booster != null))
        {
            booster.Hide();
        }
        // Called on every load with either true or false, not only when the level uses the keeper.
        control.ToggleKeeper(currentLevel.UseKeeper);

    }
    /// <summary>
    /// Returns the loaded level's Count, or -1 as a sentinel when Init has not loaded a level yet.
    /// </summary>
    public int ShieldsInLevel()
    {
        if (currentLevel != null)
            return currentLevel.Count;
        else
            return -1;
    }
    /// <summary>
    /// Gives about one and a half balls per Count plus one, never fewer than Count + 2.
    /// Mathf.RoundToInt rounds halves to the even integer: Count 3 gives 4.5 → 4, plus 1 = 5, and
    /// Count 1 gives 1.5 → 2, plus 1 = 3. For any Count of 1 or more the formula already reaches
    /// Count + 2, so the floor only lifts Count 0 from 1 to 2. Unlike ShieldsInLevel it has no null
    /// check and needs Init first.
    /// </summary>
    public int BallsInLevel()
    { 
        int shieldCount = currentLevel.Count;
        int ballCount = Mathf.RoundToInt(1.5f * shieldCount) + 1;
        if (ballCount - shieldCount < 2)
            ballCount = shieldCount + 2;
        return ballCount;
    }
    public void NextLevel()
    {
        // Calls the UI's NextMatchAction by name through MonoBehaviour.Invoke with zero delay, so
        // renaming that method is not caught by the compiler.
        control.ui.Invoke("NextMatchAction", 0);
    }
    /// <summary>
    /// Mirrors the obstacle across local x = 0 over four seconds with sine easing, keeping y and z.
    /// On completion iTween sends NonMoveH to "_LevelController", which calls back here to mirror
    /// again, so an obstacle starting at x = -2.0 swings to 2.0 and back indefinitely. An obstacle
    /// at x = 0 gets a zero-length tween but still loops.
    /// </summary>
    public static void MoveH(Transform tr)
    {
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 offset = new Vector3 (-tr.localPosition.x, tr.localPosition.y, tr.localPosition.z);
        iTween.MoveTo (tr.gameObject, iTween.Hash("position", offset, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "NonMoveH", "oncompleteparams", tr));
    }
    /// <summary>
    /// Completion target for MoveH's tween; as an instance method on this component, iTween can
    /// reach it by message name.
    /// </summary>
    public void NonMoveH(Transform tr)
    {
        MoveH(tr);
    }
    /// <summary>
    /// Rises 1.6 above the current local y in four seconds, then NonMoveV lowers it by 1.6 and
    /// MoveVAgain restarts the cycle. A shield starting at y = -0.2 runs between -0.2 and 1.4, and
    /// each step is relative to wherever the obstacle is when its leg starts.
    /// </summary>
    public static void MoveV(Transform tr)
    {
        
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 offset = new Vector3(tr.localPosition.x, tr.localPosition.y + 1.6f, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", offset, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "NonMoveV", "oncompleteparams", tr));

    }
    /// <summary>
    /// Downward leg, chained back to MoveV through MoveVAgain.
    /// </summary>
    public void NonMoveV(Transform tr)
    {
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 offset = new Vector3(tr.localPosition.x, tr.localPosition.y - 1.6f, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", offset, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "MoveVAgain", "oncompleteparams", tr));
    }
    public void MoveVAgain(Transform tr)
    {
        MoveV(tr);
    }
    /// <summary>
    /// Same two-leg pattern along x with a fixed 2.6 step: left first, then NonMoveH1 moves right,
    /// then MoveH1Again repeats. The time-mode shield starting at x = 2.4 travels between 2.4 and
    /// -0.2.
    /// </summary>
    public static void MoveH1(Transform tr)
    {
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 offset = new Vector3(tr.localPosition.x - 2.6f, tr.localPosition.y, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", offset, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "NonMoveH1", "oncompleteparams", tr));
    }
    public void NonMoveH1(Transform tr)
    {
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 offset = new Vector3(tr.localPosition.x + 2.6f, tr.localPosition.y, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", offset, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "MoveH1Again", "oncompleteparams", tr));
    }
    public void MoveH1Again(Transform tr)
    {
        MoveH1(tr);
    }

    /// <summary>
    /// Moves toward x = ±0.5, taking the sign from the obstacle's world x (Mathf.Sign returns 1 for
    /// 0). The starting x is stored in the Hashtable under "b" because the tween overwrites the
    /// position before the return leg needs it. A can starting at positive x = 2.4 goes to 0.5 and
    /// then back to its recorded x.
    /// </summary>
    public static void MoveH2(Transform tr)
    {
        Hashtable ht = new Hashtable();

        float offset = Mathf.Sign(tr.position.x) * 0.5f;
        float x = tr.position.x;
        ht.Add("transform", tr);
        ht.Add("b", x);
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 newpos = new Vector3(offset, tr.localPosition.y, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", newpos, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "NonMoveH2", "oncompleteparams", ht));
    }
    /// <summary>
    /// Unpacks the transform and start x that MoveH2 packed and returns the obstacle to that x. It
    /// then chains to MoveH2Again, which passes only the transform, since MoveH2 records the start
    /// x afresh.
    /// </summary>
    public void NonMoveH2(object param)
    {
        Hashtable ht = (Hashtable)param;
        Transform tr = (Transform)ht["transform"];
        float x = (float)ht["b"];
        GameObject levelControllerObject = GameObject.Find("_LevelController");
        Vector3 newpos = new Vector3(x, tr.localPosition.y, tr.localPosition.z);
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", newpos, "isLocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4f, "oncompletetarget", levelControllerObject, "oncomplete", "MoveH2Again", "oncompleteparams", tr));
    }
    public void MoveH2Again(Transform tr)
    {
        MoveH2(tr);
    }
}
