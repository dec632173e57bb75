// The boot scene ("Boot", first in the build): the loading screen (Loader on "Loading"), the privacy window
// (PrivacyPolicy, uGUI) and the objects that the scene keeps for the others (GlobalController, AdController
// with AdManagerClick, ShopManager, NotificationMain, Statistics, the rewarded-video banner).
using MIVEFEN.Other.Info;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class BootScene
{
	public static void Build()
	{
		Kit.Cam("Main Camera", new Vector3(0f, 0f, -10f), true, 5f, 0f, -1, "MainCamera");

		// The loading screen and its text live under Loader's object, which it keeps for Loader.LoadGame.
		GameObject loading = Kit.Obj("Loading");
		Loader loader = Kit.Add<Loader>(loading);
		loader.loadingScreen = Kit.Obj("LoadingScreen", loading.transform, 0f, 0f, 1f);
		Kit.Add<MeshRenderer>(loader.loadingScreen);
		loader.text = Kit.Label("LoadingText", loading.transform, "LOADING", 0f, -4.5f);
		loader.loadingText = loader.text.gameObject;

		Kit.Add<GlobalController>(Kit.Obj("GlobalController"));
		GameObject ads = Kit.Obj("AdController");
		Kit.Add<AdController>(ads);
		Kit.Add<AdManagerClick>(ads);
		Kit.Add<ShopManager>(Kit.Obj("ShopManager"));
		Kit.Add<NotificationMain>(Kit.Obj("NotificationMain"));
		Kit.Add<Statistics>(Kit.Obj("Statistics"));

		BuildPrivacyWindow();
		BuildVideoBanner();
	}

	// The rewarded-video banner, made once here: InstantVideo keeps its parent across scene loads. It waits right
	// of MainMenu's view and slides in by xMoveOffset; its parent is at the origin, as InstantVideo moves it to the
	// anchor's local position.
	private static void BuildVideoBanner()
	{
		GameObject promo = Kit.Obj("VideoPromo");
		GameObject banner = Kit.Quad("VideoBanner", promo.transform, 2.3f, 1.55f, 0.5f, 0.25f, -0.5f);
		InstantVideo video = Kit.Add<InstantVideo>(banner);
		video.xMoveOffset = -0.8f;
		ButtonNew button = Kit.Add<ButtonNew>(banner);
		button.control = video;
		button.methodToCall = "PlayVideo";
		GameObject shine = Kit.Obj("VideoShine", banner.transform);
		Kit.Add<MeshRenderer>(shine);
		Kit.Add<ShineAdColony>(shine).shineTime = 2f;
	}

	// The consent window: welcome text with its "See details" link (Show), the start button (Close), the
	// progress bar, the scroll view (its content receives the policy's paragraphs) and the event system.
	private static void BuildPrivacyWindow()
	{
		GameObject window = Ui("PrivacyPolicy", null, 0f, 0f);
		PrivacyPolicy policy = window.AddComponent<PrivacyPolicy>();

		policy.initialTextObject = Label("InitialText", window.transform, 0f, 2f,
			"We use device identifiers to personalise content and ads and to analyse our traffic. We share them with our advertising and analytics partners.");
		Tappable(Label("SeeDetails", policy.initialTextObject.transform, 0f, -1f, "See details.").gameObject, policy, "Show");

		policy.errorTextObject = Label("ErrorText", window.transform, 0f, 0f, "No internet connection.");
		policy.startButton = Tappable(Label("StartButton", window.transform, 0f, -3f, "START").gameObject, policy, "Close");
		policy.progressBar = Ui("ProgressBar", window.transform, 0f, -2f).AddComponent<Scrollbar>();

		GameObject scroll = Ui("Scroll", window.transform, 0f, 0.5f);
		scroll.AddComponent<ScrollRect>();
		policy.scroll = scroll.AddComponent<Scrollbar>();
		policy.content = policy.contentRect = (RectTransform)Ui("Content", scroll.transform, 0f, 0f).transform;
		// Download hides the start button; the policy view has its own, so the downloaded text can be accepted.
		Tappable(Label("AcceptButton", scroll.transform, 0f, -4.7f, "ACCEPT").gameObject, policy, "Close");

		policy.paragraphPrefab = Kit.Prefab("Paragraph", null, true);
		policy.paragraphPrefab.AddComponent<Text>();
		policy.LocalVersion = Resources.Load<TextAsset>("PrivacyPolicy");

		Kit.Add<EventSystem>(Kit.Obj("EventSystem", window.transform));
	}

	private static GameObject Ui(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	private static Text Label(string name, Transform parent, float x, float y, string text)
	{
		Text t = Ui(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	// The game's own Button (OnMouseDown -> control.Invoke(methodToCall)) on a collider.
	private static global::Button Tappable(GameObject go, MonoBehaviour control, string method)
	{
		Kit.Box(go, 3f, 0.8f, 0.1f);
		global::Button b = go.AddComponent<global::Button>();
		b.control = control;
		b.methodToCall = method;
		return b;
	}
}
