// The "Stadium01".."Stadium04" scenes (the soccer matches that "Menu" loads by Global.matchInfo): the same
// Initializator, prefabs and field as "GameScene" (the scripts are the same and read the same objects), plus what
// the soccer modes reach: the goal net that the keeper's view swaps (StadiumEnvElement), the achievement toast,
// the tutorial's finger hint and fade, and the in-match menu and swipe area seen by "NewUICam" so that they can be
// tapped.
using UnityEngine;

public static class StadiumScene
{
	private static Transform finger;
	private static GameObject fade;

	public static void Build(int stadium)
	{
		GameScene.Build();
		MenuScene.AchievementPrefab();

		Initializator init = GameObject.Find("Initializator").GetComponent<Initializator>();
		GameObject net = Kit.Obj("GoalNet", null, 0f, 1.2f, 60f);
		Kit.Add<MeshRenderer>(net);
		StadiumEnvElement env = Kit.Add<StadiumEnvElement>(net);
		env.goalRenderer = net.GetComponent<Renderer>();
		env.withNetMaterial = new[] { MatchAssets.Mat("GoalWithNet") };
		env.withoutNetMaterial = new[] { MatchAssets.Mat("GoalWithoutNet") };
		init.stadiumEnvElement = env;

		if (finger == null)
		{
			finger = Kit.Label("Finger", Kit.Prefab("FingerHint").transform, "Swipe").transform.parent;
			fade = Kit.Prefab("TutorialFade");
			Kit.Label("Finger", fade.transform, "Swipe");
		}
		init.fingerPrefab = finger;
		init.fadeForTutorialPrefab = fade;

		GameObject.Find("NewUICam").GetComponent<Camera>().cullingMask |= 1 << MatchAssets.SwipeLayer;

		StadiumPenalty.Build(init);

		// Challenge mode: its UI, obstacles and booster; the obstacles 2.6 in front of the goal (z 59.6), 3.8 to 6.8
		// high, where the kicks pass (Ball.Fire leaves the foot at 8.6 m/s upwards at least).
		if (Global.matchInfo != null && Global.matchInfo.gameMode == MatchInfo.GameMode.ChallengeSP)
			ChallengeAssets.Fill(init, GameScene.UiOrigin, new Vector3(0f, 4.8f, 57f), MatchAssets.SwipeLayer);
	}
}
