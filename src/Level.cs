/*
 * Describes one level as parallel arrays indexed by obstacle: type, position, optional movement
 * delegate, and the scale and reward derived from them. SetupParameters fills scale and reward
 * from each obstacle's type and whether it moves. SetBias then turns the average reward into
 * copper, silver and gold thresholds for time-only levels. The properties return the arrays
 * themselves, so callers share them with this object.
 */
using UnityEngine;

public class Level {
	private int level;
	private ObstacleType[] obstacles;
	private Vector3[] position;
	private Vector3[] scale;
	private int[] reward;
	private bool useKeeper;
	private bool booster;
	//bias
	private int copper;
	private int silver;
	private int gold;

	public Movement[] delegates;
	public LevelMode levelMode;

	/// <summary>
	/// positions and movements must be at least as long as obstacleTypes, since SetupParameters
	/// indexes them by obstacle.
	/// </summary>
	public Level(ObstacleType[] obstacleTypes, Vector3[] positions, Movement[] movements, LevelMode mode, bool withKeeper, bool withBooster, int number) {
		obstacles = obstacleTypes;
		position = positions;
		delegates = movements;
		useKeeper = withKeeper;
		booster = withBooster;
		level = number;
		levelMode = mode;

		SetupParameters();
	}

	public Level(ObstacleType[] obstacleTypes, Vector3[] positions, LevelMode mode, bool withKeeper, bool withBooster, int number) {
		obstacles = obstacleTypes;
		position = positions;
		useKeeper = withKeeper;
		booster = withBooster;
		level = number;
		levelMode = mode;

		// Every slot is null, so every obstacle gets its static reward.
		delegates = new Movement[obstacles.Length];
		for(int i = 0; i < obstacles.Length; i++) {
			delegates[i] = null;
		}

		SetupParameters();
	}

	/// <summary>
	/// Shield scales step down by a quarter from full size; boxes use 0.4.
	/// </summary>
	private static Vector3 BigShield = Vector3.one;
	private static Vector3 MediumShield = Vector3.one * 0.75f;
	private static Vector3 SmallShield = Vector3.one * 0.50f;
	private static Vector3 TinyShield = Vector3.one * 0.25f;
	private static Vector3 NormalCan = Vector3.one;
	private static Vector3 boxSize = Vector3.one * 0.4f;

	/// <summary>
	/// Suffixes: N for static, M1 for moving within the central area, M2 for moving outside it.
	/// Boxes give nothing.
	/// </summary>
	private static int rBigSN = 100;
	private static int rBigSM1 = 125;
	private static int rBigSM2 = 150;
	private static int rMediumSN = 200;
	private static int rMediumSM1 = 250;
	private static int rMediumSM2 = 300;
	private static int rSmallSN = 300;
	private static int rSmallSM1 = 375;
	private static int rSmallSM2 = 450;
	private static int rTinySN = 500;
	private static int rTinySM1 = 625;
	private static int rTinySM2 = 750;
	private static int rBox = 0;
	private static int rCanN = 1000;
	private static int rCanM1 = 1500;

	public void SetupParameters() {
		reward = new int[obstacles.Length];
		scale = new Vector3[obstacles.Length];
		for(int i = 0; i < obstacles.Length; i++) {
			// A type matched by no branch keeps a zero scale and a reward of 0.
			if(obstacles[i] == ObstacleType.BigShield) {
				scale[i] = BigShield;
				if(delegates == null) {
					reward[i] = rBigSN;
				}
				else {
					if(delegates[i] == null) {
						reward[i] = rBigSN;
					}
					else {
						// Outside means x beyond 2.5 on either side or y above 1.2: a moving big
						// shield at x = 3 earns 150, and at x = 0, y = 1.0 it earns 125.
						if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f) {
							reward[i] = rBigSM2;
						}
						else {
							reward[i] = rBigSM1;
						}
					}
				}
			}
			else if(obstacles[i] == ObstacleType.MediumShield) {
				scale[i] = MediumShield;
				if(delegates == null) {
					reward[i] = rMediumSN;
				}
				else {
					if(delegates[i] == null) {
						reward[i] = rMediumSN;
					}
					else {
						if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f) {
							reward[i] = rMediumSM2;
						}
						else {
							reward[i] = rMediumSM1;
						}
					}
				}
			}
			else if(obstacles[i] == ObstacleType.SmallShield) {
				scale[i] = SmallShield;
				if(delegates == null) {
					reward[i] = rSmallSN;
				}
				else {
					if(delegates[i] == null) {
						reward[i] = rSmallSN;
					}
					else {
						if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f) {
							reward[i] = rSmallSM2;
						}
						else {
							reward[i] = rSmallSM1;
						}
					}
				}
			}
			else if(obstacles[i] == ObstacleType.TinyShield) {
				scale[i] = TinyShield;
				if(delegates == null) {
					reward[i] = rTinySN;
				}
				else {
					if(delegates[i] == null) {
						reward[i] = rTinySN;
					}
					else {
						if(position[i].x > 2.5f || position[i].x < -2.5f || position[i].y > 1.2f) {
							reward[i] = rTinySM2;
						}
						else {
							reward[i] = rTinySM1;
						}
					}
				}
			}
			else if(obstacles[i] == ObstacleType.Box) {
				scale[i] = boxSize;
				reward[i] = rBox;
			}
			else if(obstacles[i] == ObstacleType.Can) {
				scale[i] = NormalCan;
				if(delegates == null || delegates[i] == null) {
					reward[i] = rCanN;
				}
				else {
					reward[i] = rCanM1;
				}
			}
		}
	}

	public void SetBias() {
		if(levelMode == LevelMode.OnlyTimeMode) {
			float count = 0;
			float sumReward = 0;
			for(int i = 0; i < obstacles.Length; i++) {
				if(obstacles[i] == ObstacleType.Box) continue;
				count++;
				sumReward += reward[i];
			}
			
			int averRew = Mathf.RoundToInt(sumReward / count);
			
			// Boxes are left out of the average, and the factor drops by 0.05 per level from 0.7
			// at level 0. Example: a single moving centred big shield (125) at level 1 gives 125 *
			// 30 * 0.65 = 2437.5, rounded up to 2438, so copper, silver and gold are 1707, 1951
			// and 2195. Other modes leave all three at 0.
			int averScore = Mathf.CeilToInt(averRew * 30 * (1 - ((level * 5 + 30) / 100.0f))); 
			
			copper = Mathf.CeilToInt(averScore * 0.7f);
			silver = Mathf.CeilToInt(averScore * 0.8f);
			gold = Mathf.CeilToInt(averScore * 0.9f);
		}
	}

	public int Copper {
		get { return copper; }
	}
	
	
	public int Silver {
		get { return silver; }
	}
	
	
	public int Gold {
		get { return gold; }
	}

	/// <summary>
	/// Only Position has a setter, and replacing it does not recompute rewards.
	/// </summary>
	public Vector3[] Position {
		get { return position; }
		set { position = value; }
	}
	
	
	
	public Vector3[] Scale {
		get { return scale; }
	}
	
	
	public int[] Reward {
		get { return reward; }
	}

	public ObstacleType[] Obstacles {
		get { return obstacles; }
	}
	
	
	public bool UseKeeper {
		get { return useKeeper; }
	}
	

	/// <summary>
	/// Counts shields only; boxes and cans are excluded.
	/// </summary>
	public int Count {
		get {
			int count = 0;
			for(int i = 0; i < obstacles.Length; i++) {
				if(obstacles[i] == ObstacleType.BigShield ||
				   obstacles[i] == ObstacleType.MediumShield ||
				   obstacles[i] == ObstacleType.SmallShield ||
				   obstacles[i] == ObstacleType.TinyShield) {
					count++;
				}
			}

			return count;
		}
	}

	public bool Booster {
		get { return booster; }
	}

	public int LevelNumber {
		get { return level; }
	}
}
