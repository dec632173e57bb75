/*
 * Builds the match scene once when it loads. Awake sets up the HUD text for the string game mode
 * in Global and resets the global score counters. SetupGameController then spawns the results,
 * scene-asset and coin-flip prefabs and branches on the MatchInfo enum mode. That enum is read
 * separately from the string mode. Each branch adds a game controller to controlObject, wires in
 * the UI, cameras, audio and models, and calls the controller's init. It then unpacks the scene
 * assets, reparents the spawned objects and destroys what that mode leaves unused. CleanUp runs
 * last: it removes the anchors and this object and unloads unreferenced assets.
 */
using UnityEngine;

/// <summary>
/// Serializable so Unity can show and edit it as a nested block in the inspector.
/// </summary>
[System.Serializable]
public class OtherModels
{
	public ResultsModels resultsModels;
	public GameObject coinFlipModels;
	public Material coinFlipPlayerMat;
	public Material coinFlipOpponentMat;
	public CoinFlipAnim refereeAnim;
}

public class Initializator : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake to the instance being set up, so other scripts can reach it without a
	/// reference.
	/// </summary>
	public static Initializator instantiate;

	public GameObject controlObject;
	public GameObject levelObject;

	public GameObject resultsModelsPrefab;
	public GameObject gameSceneAssetsPrefab;
	public GameObject coinFlipModelsPrefab;

	public GameObject uiChallengePrefab;
	public GameObject uiPenaltyPrefab;

	public Transform resultsModelsAnchor;
	public Transform coinFlipAnchor;

	public Transform shield;
	public Transform box;
	public Transform can;

	public GameSceneCameras cams;
	public Uniforms uniforms;
	public Material[] ballMats;
	/// <summary>
	/// Static alias of ballsObj, assigned in Awake, for code that holds no Initializator reference;
	/// it points at the same array.
	/// </summary>
	public static GameObject[] ballsGO;
	public GameObject[] ballsObj;
	public AudioControl audioControl;
	public VariableEnvElement stadiumEnvElement;

	public GameObject goalContact;

	public ShadowController shadowController;

	/// <summary>
	/// The fields below are filled by SetupGameController and read by whichever mode method it
	/// calls.
	/// </summary>
	private MatchInfo matchInfo;
	private GameObject resultsObject;
	private GameObject gameSceneObject;
	private GameObject coinFlipModelsObject;


	public Transform booster;

	//tutorial
	public Transform fingerPrefab;
	public GameObject fadeForTutorialPrefab;

	public Animator animator;
	
	
	public TextMesh ballsLeft;
	public TextMesh score;
	public TextMesh combo;
	public TextMesh timeLeft;
	public TextMesh timeLeftTime;
	public Texture2D ballOnTex;
	public GameObject ballsLeftObj;
	private GameSceneAssets gameSceneScript;

	void Awake()
	{
		instantiate = this;

		// With no match prepared in Global, a debug match is used, so the scene can also be
		// started on its own.
		matchInfo = Global.matchInfo ?? MatchInfo.DebugMatch();
		// A missing string mode becomes TimeAttack, which is then handled by the TimeAttack branch
		// below.
		if(Global.actualGameMode == null){
			Global.actualGameMode="TimeAttack";
		}
		// The modes are compared as strings; a value that matches none of the three leaves the HUD
		// objects as authored.
		if (Global.actualGameMode == "Training") {
			ballsLeft.gameObject.SetActive(false);
			ballsLeftObj.SetActive(false);
			score.gameObject.SetActive(false);
			combo.gameObject.SetActive(false);
			timeLeft.gameObject.SetActive(false);
			timeLeftTime.gameObject.SetActive(false);
		}
		if(Global.actualGameMode == "Arcade"){
			// Arcade starts with 3 balls, so the label reads "Balls left:3".
			Global.ballsLeft  = 3;
			ballsLeft.text = "Balls left:" + Global.ballsLeft;
			timeLeft.gameObject.SetActive(false);
			timeLeftTime.gameObject.SetActive(false);
		}
		if(Global.actualGameMode == "TimeAttack"){
			ballsLeft.gameObject.SetActive(false);
			ballsLeftObj.SetActive(false);
			timeLeft.gameObject.SetActive(true);
			timeLeftTime.gameObject.SetActive(true);
			TimeMeasure.measureEnabled = true;
			combo.gameObject.SetActive(true);
		}
		// Static game state lives on between scene loads, so it is reset here on every load.
		Global.ballsFired = 0;
		Global.score = 0;
		Global.multiplier = 1;
		PointFieldsController.streak = 0;
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		ballsGO = ballsObj;
		// Setup must come before CleanUp, because it reads the anchors' positions and parents,
		// which CleanUp destroys.
		SetupGameController();
		CleanUp();
	}

	void SetBallsLEftIcons(int ballsCnt){
	}
	
	/// <summary>
	/// Spawns the shared prefabs and then hands off to one mode method; the GameSceneAssets
	/// component found here is used by every mode.
	/// </summary>
	private void SetupGameController()
	{
		resultsObject = Instantiate(resultsModelsPrefab, resultsModelsAnchor.position, resultsModelsAnchor.rotation) as GameObject;
		gameSceneObject = Instantiate(gameSceneAssetsPrefab) as GameObject;
		coinFlipModelsObject = Instantiate(coinFlipModelsPrefab, coinFlipAnchor.position, coinFlipAnchor.rotation) as GameObject;
		gameSceneScript = gameSceneObject.GetComponent<GameSceneAssets>();
		
		switch (matchInfo.gameMode)
		{
		case MatchInfo.GameMode.ChallengeSP:
			ChallengeSP();
			break;
		case MatchInfo.GameMode.PenaltySP:
			PenaltySP();
			break;
		case MatchInfo.GameMode.Training:
			Training();
			break;
		case MatchInfo.GameMode.Tutorial:
			Tutorial();
			break;
		// Any mode without its own case is set up as a penalty match.
		default:
			PenaltySP();
			break;
		}
	}
	
	/// <summary>
	/// Challenge mode uses a LevelController on levelObject for the shield, box and can, and a
	/// booster. The same GameControllerChallenge is handed to every UI part that sends input.
	/// </summary>
	private void ChallengeSP()
	{
		GameControllerChallenge gameController = controlObject.AddComponent<GameControllerChallenge>();
		GameObject uiObject = Instantiate(uiChallengePrefab) as GameObject;
		
		SPUIControl ui = uiObject.GetComponent<SPUIControl>();
		LevelController levelController = levelObject.AddComponent<LevelController>();
		levelController.box = box;
		levelController.shield = shield;
		levelController.can = can;
		levelController.control = gameController;
		ui.control = gameController;
		ui.levelController = levelController;
		ui.swipeControl.control = gameController;
		ui.popup.control = gameController;
		ui.powerupPopup.control = gameController;
		// The next-challenge button talks to the level controller, not to the game controller.
		ui.resultsPane.nextChallenge.GetComponentInChildren<SPNextLevel>().control = levelController;
		
		gameController.ball = gameSceneScript.ball;
		gameController.keeper = gameSceneScript.keeper;
		gameController.levelController = levelController;
		gameController.cams = cams;
		gameController.resultsModels = resultsObject.GetComponent<ResultsModels>();
		gameController.resultsMaterial = uniforms.resultsMat;
		gameController.ballMats = ballMats;
		gameController.audioControl = audioControl;
		gameController.ui = ui;

		
		// The booster is cloned from a Transform prefab, renamed and linked both ways with the
		// level controller.
		Transform boosterTransform = Instantiate(this.booster) as Transform;
		boosterTransform.name = "Booster";
		SPBooster booster = boosterTransform.GetComponent<SPBooster>();
		booster.levelController = levelController.transform;
		levelController.booster = booster;
		
		shadowController.AddShadow(gameSceneScript.ball.transform, false);
		shadowController.AddShadow(gameSceneScript.keeper.hips, true);

		// The match is initialised before the keeper is detached and the assets are unpacked, and
		// before the results model is reparented.
		gameController.InitMatch(matchInfo);
		// Setting the parent to null makes the keeper a root object, outside the scene-asset
		// hierarchy.
		gameSceneScript.keeper.transform.parent = null;
		gameSceneScript.UnpackForChallenge();
		resultsObject.transform.parent = resultsModelsAnchor.parent;
		
		// Challenge mode keeps levelObject, but drops the coin-flip models and goalContact.
		Destroy(coinFlipModelsObject);
		Destroy(goalContact);
	}
	
	/// <summary>
	/// Penalty mode adds the shooter, coin-flip models and stadium element to the controller, and
	/// it needs no level controller.
	/// </summary>
	private void PenaltySP()
	{
		GameControllerPenalty gameController = controlObject.AddComponent<GameControllerPenalty>();
		
		GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
		UIControl ui = uiObject.GetComponent<UIControl>();
		ui.control = gameController;
		ui.swipeControl.control = gameController;
		gameController.animator = animator;
		
		gameController.ball = gameSceneScript.ball;
		gameController.keeper = gameSceneScript.keeper;
		gameController.shooter = gameSceneScript.shooter;
		gameController.cams = cams;
		gameController.uniforms = uniforms;
		gameController.coinFlipModels = coinFlipModelsObject.GetComponent<CoinFlipModels>();
		gameController.resultsModels = resultsObject.GetComponent<ResultsModels>();
		gameController.resultsMaterial = uniforms.resultsMat;
		gameController.envElement = stadiumEnvElement;
		gameController.audioControl = audioControl;
		gameController.ui = ui;
		
		
		shadowController.AddShadow(gameSceneScript.ball.transform, false);
		shadowController.AddShadow(gameSceneScript.keeper.hips, true);
		shadowController.AddShadow(gameSceneScript.shooter.hips, true);
		
		gameController.Init(matchInfo);
		gameSceneScript.keeper.transform.parent = null;
		// The coin-flip models are kept here and moved under their anchor's parent, unlike in
		// challenge mode.
		gameSceneScript.UnpackForPenalty();
		resultsObject.transform.parent = resultsModelsAnchor.parent;
		coinFlipModelsObject.transform.parent = coinFlipAnchor.parent;
		Destroy(levelObject);
	}
	
	/// <summary>
	/// Wired like penalty mode with a training controller. The keeper gets no shadow and is not
	/// detached from the scene assets.
	/// </summary>
	private void Training()
	{
		GameControllerTraining gameController = controlObject.AddComponent<GameControllerTraining>();
		GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
		UIControl ui = uiObject.GetComponent<UIControl>();
		ui.control = gameController;
		ui.swipeControl.control = gameController;
		gameController.animator = animator;
		gameController.ball = gameSceneScript.ball;
		gameController.keeper = gameSceneScript.keeper;
		gameController.shooter = gameSceneScript.shooter;
		gameController.cams = cams;
		gameController.uniforms = uniforms;
		gameController.coinFlipModels = coinFlipModelsObject.GetComponent<CoinFlipModels>();
		gameController.resultsModels = resultsObject.GetComponent<ResultsModels>();
		gameController.resultsMaterial = uniforms.resultsMat;
		gameController.envElement = stadiumEnvElement;
		gameController.audioControl = audioControl;
		gameController.ui = ui;
		
		shadowController.AddShadow(gameSceneScript.ball.transform, false);
		shadowController.AddShadow(gameSceneScript.shooter.hips, true);
		
		gameController.Init(matchInfo);
		gameSceneScript.UnpackForPenalty();
		resultsObject.transform.parent = resultsModelsAnchor.parent;
		coinFlipModelsObject.transform.parent = coinFlipAnchor.parent;
		Destroy(levelObject);
	}
	
	/// <summary>
	/// Wired like penalty mode with a tutorial controller, which also receives the finger and fade
	/// prefabs for its guidance overlays.
	/// </summary>
	private void Tutorial()
	{
		GameControllerTutorial gameController = controlObject.AddComponent<GameControllerTutorial>();
		
		GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
		UIControl ui = uiObject.GetComponent<UIControl>();
		ui.control = gameController;
		ui.swipeControl.control = gameController;
		gameController.animator = animator;
		
		gameController.ball = gameSceneScript.ball;
		gameController.keeper = gameSceneScript.keeper;
		gameController.shooter = gameSceneScript.shooter;
		gameController.cams = cams;
		gameController.uniforms = uniforms;
		gameController.coinFlipModels = coinFlipModelsObject.GetComponent<CoinFlipModels>();
		gameController.resultsModels = resultsObject.GetComponent<ResultsModels>();
		gameController.resultsMaterial = uniforms.resultsMat;
		gameController.envElement = stadiumEnvElement;
		gameController.audioControl = audioControl;
		gameController.fingerPrefab = fingerPrefab;
		gameController.fadePrefab = fadeForTutorialPrefab;
		gameController.ui = ui;
		
		shadowController.AddShadow(gameSceneScript.ball.transform, false);
		shadowController.AddShadow(gameSceneScript.keeper.hips, true);
		shadowController.AddShadow(gameSceneScript.shooter.hips, true);
		gameController.Init(matchInfo);
		gameSceneScript.keeper.transform.parent = null;
		gameSceneScript.UnpackForPenalty();
		resultsObject.transform.parent = resultsModelsAnchor.parent;
		coinFlipModelsObject.transform.parent = coinFlipAnchor.parent;
		Destroy(levelObject);
	}
	
	/// <summary>
	/// Destroy acts at the end of the frame, so the objects created and wired above are already in
	/// place. Removing this object ends the initializer after one setup.
	/// </summary>
	private void CleanUp()
	{
		Destroy(resultsModelsAnchor.gameObject);
		Destroy(coinFlipAnchor.gameObject);
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
