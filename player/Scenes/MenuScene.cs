// The "Menu" scene (the soccer menu): MMControl with its 11 panes and the fader, WindowManager and its windows,
// the touch router, and the buttons: MMButton (touch, methodToCall on MMControl) on the Default layer, Button
// (mouse, methodToCall on a pane or window) on the UI layer, which the touch router does not see.
// One orthographic camera tagged MainCamera, centred where the panes' own tween targets lie (x -78..27,
// y 2..63); VolumeSlider reads world x -15..15 as volume 0..1, so the options sliders span that range.
// Depth (z): fader 305, windows 330-340, achievement toast 360 (AchievementPrefab), panes 370-381, main 395.
using UnityEngine;

/// <summary>
/// Builds the soccer menu in code. The two static fields below are shared by the helpers, and Build
/// must set them before any helper that reads them runs.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Set in Build before MMBtn and Pane run. Both helpers copy it into each new MMButton or pane,
	/// so a button made earlier would get a null control.
	/// </summary>
	static MMControl control;
	/// <summary>
	/// The WindowManager that Btn callers pass as target, and that BuildWindows and
	/// BuildAchievements fill with their windows.
	/// </summary>
	static WindowManager windows;

	/// <summary>
	/// The order matters. The kept objects and the achievement prefab come first, then the camera
	/// and touch router. Next come MMControl and WindowManager, linked both ways, then the fader,
	/// music, main buttons, popups and windows. Last come the panes, and control.panes must exist
	/// before the four Build*Pane calls store into it.
	/// </summary>
	public static void Build()
	{
		// The kept objects that the stadium scenes read (GlobalController in AudioControl.Awake, "AdController" in
		// TimeMeasure.Start): the soccer flow starts here, not at the boot scene, so this scene brings them once.
		if (GlobalController.instantiate == null) Kit.Add<GlobalController>(Kit.Obj("GlobalController"));
		// AdController and AdManagerClick share one object, added only while AdController.ac is
		// null. This mirrors the GlobalController check above, so building the scene again adds no
		// second set.
		if (AdController.ac == null)
		{
			GameObject ads = Kit.Obj("AdController");
			Kit.Add<AdController>(ads);
			Kit.Add<AdManagerClick>(ads);
		}
		// BuildAchievements loads the same Resources path ("Prefabs/Achievement"), so this call
		// has to come before BuildWindows.
		AchievementPrefab();

		// The camera sits at z 300 and every menu object lies beyond it, so a lower z is nearer
		// the viewer. Its mask draws both Default and UI, while the touch router below is limited
		// to Default.
		Camera cam = Kit.Cam("MenuCamera", new Vector3(-25f, 33f, 300f), true, 33f, 0f, Kit.Mask("Default", "UI"), "MainCamera");
		STouchSCamController touch = Kit.Add<STouchSCamController>(Kit.Obj("_TouchControl"));
		touch.cam = cam;
		touch.layerMask = Kit.Mask("Default");

		GameObject ctrl = Kit.Obj("MMControl");
		control = Kit.Add<MMControl>(ctrl);
		windows = Kit.Add<WindowManager>(Kit.Obj("WindowManager"));
		windows.control = control;
		control.windowManager = windows;

		// The quad is 120 x 70, centred on the camera's x and y. At z 305 it is the nearest object
		// to the camera, so when it is shown it covers panes and windows alike.
		control.fader = Kit.Quad("Fader", null, -25f, 33f, 120f, 70f, 305f);
		// The label is a child at local z -1, just in front of the fader, and stays hidden until
		// something activates it.
		control.faderLoadingText = Kit.Label("FaderText", control.fader.transform, "Loading...", 0f, 0f, -1f).gameObject;
		control.faderLoadingText.SetActive(false);

		MMAudio music = Kit.Add<MMAudio>(Kit.Obj("MenuMusic"));
		// Three AudioSources sit on the same object, and MMAudio gets them as its bgms array in
		// this order.
		music.bgms = new[] { Kit.Add<AudioSource>(music.gameObject), Kit.Add<AudioSource>(music.gameObject), Kit.Add<AudioSource>(music.gameObject) };

		// The main screen has two columns of buttons. The left one, at x -70, runs from y 58 down
		// in steps of 8 and mostly calls MMControl. The right one, at x 24, calls WindowManager.
		Transform main = Kit.Obj("Main", null, 0f, 0f, 395f).transform;
		MMBtn("Training", main, "Training", -70f, 58f, "TrainingAction");
		MMBtn("Championship", main, "Championship", -70f, 50f, "ChampAction");
		MMBtn("Challenge", main, "Challenge", -70f, 42f, "ChallengeNationPick");
		MMBtn("Trophies", main, "Trophies", -70f, 34f, "TrophyAction");
		MMBtn("Multiplayer", main, "Multiplayer", -70f, 26f, "ShowMPGameModePicker");
		// Tutorial sits in the left column but is a Btn, so it calls
		// WindowManager.ShowTutorialPrompt by mouse rather than going through MMControl.
		Btn("Tutorial", main, "Tutorial", -70f, 18f, windows, "ShowTutorialPrompt");
		Btn("Options", main, "Options", 24f, 58f, windows, "ShowOptions");
		Btn("Achievements", main, "Achievements", 24f, 50f, windows, "ShowAchievements");
		Btn("Credits", main, "Credits", 24f, 42f, windows, "ShowCredits");
		Btn("Feedback", main, "Feedback", 24f, 34f, windows, "Feedback");
		Btn("Quit", main, "Quit", 24f, 26f, windows, "ShowQuitPrompt");

		// At z 330 the challenge popup shares the windows' depth, in front of the panes (370-381)
		// and the main screen (395).
		control.challengePopup = Kit.Obj("ChallengePopup", null, 0f, 33f, 330f);
		control.challengeNameMesh = Kit.Label("ChallengeName", control.challengePopup.transform, "");
		// The challenge pane (MMControl.ChallengeAction, the nation pick's back in challenge mode): play it or close.
		MMBtn("ChallengePlay", control.challengePopup.transform, "Play", -8f, -8f, "Game");
		// "HidePopups" is called on MMControl, like "Game" on the Play button.
		MMBtn("ChallengeClose", control.challengePopup.transform, "Close", 8f, -8f, "HidePopups");
		control.challengePopup.SetActive(false);
		// Window's default z of 330 applies to these three overlays, and each one starts inactive.
		control.alreadyPickedOverlay = Window("AlreadyPicked", "AlreadyPickedText", "Already picked");
		control.connectionUnavailableOverlay = Window("ConnectionUnavailable", "ConnectionText", "Connection unavailable");
		control.opponentPausedOverlay = Window("OpponentPaused", "OpponentPausedText", "Opponent paused");

		BuildWindows();
		control.panes = new Panes();
		BuildNationPick();
		BuildStadiumPick();
		BuildChampPanes();
		BuildMPPanes();
	}

	// The toast and achievement row (Resources "Prefabs/Achievement"): name, description, icon, background and
	// a close button, laid out in units of the scale the code gives it (80 x 25 in "Menu", 2 x 0.5 in play).
	public static void AchievementPrefab()
	{
		// Returns early once something is loadable at that path, so a later Build or a call from a
		// play scene does not create a second prefab.
		if (Resources.Load("Prefabs/Achievement") is GameObject) return;
		GameObject go = Kit.Prefab("Achievement", "Prefabs/Achievement");
		// UI layer: the touch router's Default-only mask skips it, and its close button is a mouse
		// Button.
		go.layer = Kit.Layer("UI");
		AchievementPrefab a = Kit.Add<AchievementPrefab>(go);
		a.background = Kit.Add<MeshRenderer>(Kit.Obj("AchievementBackground", go.transform, 0f, 0f, 0.1f));
		a.icon = Kit.Add<MeshRenderer>(Kit.Obj("AchievementIcon", go.transform, -0.4f, 0f, -0.05f));
		a.achievementName = Kit.Label("AchievementName", go.transform, "", 0f, 0.15f, -0.05f);
		a.description = Kit.Label("AchievementDescription", go.transform, "", 0f, -0.2f, -0.05f);
		// The close button is a thin 0.1 x 0.3 quad at the top-right corner (0.45, 0.3), placed at
		// z -0.1 so it sits in front of the name and description at -0.05.
		a.closeButton = Kit.Quad("AchievementClose", go.transform, 0.45f, 0.3f, 0.1f, 0.3f, -0.1f);
		// The Button calls "Close" on the row's own AchievementPrefab, not on a manager.
		Button close = Kit.Add<Button>(a.closeButton);
		close.control = a;
		close.methodToCall = "Close";
	}

	/// <summary>
	/// MMBtn gives each MMButton a 12 x 5 x 1 box for the touch router to hit. It reads the static
	/// control when called, so it is only valid after Build has set that field.
	/// </summary>
	static GameObject MMBtn(string name, Transform parent, string text, float x, float y, string method)
	{
		GameObject go = Kit.Label(name, parent, text, x, y).gameObject;
		Kit.Box(go, 12f, 5f, 1f);
		MMButton b = Kit.Add<MMButton>(go);
		b.control = control;
		b.methodToCall = method;
		return go;
	}

	/// <summary>
	/// The box width defaults to 12, the same as MMBtn. The multiplayer mode pick passes 30 for its
	/// wide buttons.
	/// </summary>
	static GameObject Btn(string name, Transform parent, string text, float x, float y, MonoBehaviour target, string method, float w = 12f)
	{
		GameObject go = Kit.Label(name, parent, text, x, y).gameObject;
		go.layer = Kit.Layer("UI");
		Kit.Box(go, w, 5f, 1f);
		Button b = Kit.Add<Button>(go);
		b.control = target;
		b.methodToCall = method;
		return go;
	}

	/// <summary>
	/// A null textName skips the title label, as the credits window does. Every window is created
	/// inactive.
	/// </summary>
	static GameObject Window(string name, string textName, string text, float z = 330f)
	{
		GameObject go = Kit.Obj(name, null, 0f, 33f, z);
		if (textName != null) Kit.Label(textName, go.transform, text, 0f, 10f);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// An empty object with only a MeshRenderer, used as a placeholder for each frame, bar, flag
	/// and model part.
	/// </summary>
	static GameObject Part(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = Kit.Obj(name, parent, x, y, z);
		Kit.Add<MeshRenderer>(go);
		return go;
	}

	/// <summary>
	/// Each material uses the Diffuse shader, and its name is the only thing that tells one apart
	/// from another.
	/// </summary>
	static Material Mat(string name)
	{
		return new Material(Shader.Find("Diffuse")) { name = name };
	}

	/// <summary>
	/// Each pane gets MMControl as its control and starts inactive. Only the z depth differs
	/// between callers.
	/// </summary>
	static T Pane<T>(string name, float z) where T : MMPane
	{
		GameObject go = Kit.Obj(name, null, 0f, 0f, z);
		T pane = Kit.Add<T>(go);
		pane.control = control;
		go.SetActive(false);
		return pane;
	}

	static void BuildWindows()
	{
		// Options: the two volume sliders (knobs along world x -15..15), the two checkboxes, back.
		GameObject options = Window("OptionsWindow", "OptionsTitle", "Options");
		windows.options = options;
		OptionsWindow ow = Kit.Add<OptionsWindow>(options);
		// The music slider's row is at y 4 and the sound row at y -4. isMusic is the only setting
		// that tells the two VolumeSliders apart.
		Slider("Music", options.transform, 4f, true);
		Slider("Sound", options.transform, -4f, false);
		ow.vibrationsCheckbox = Check("Vibrations", options.transform, -12f, ow, "ToggleVibrations");
		ow.autoAudioCheckbox = Check("AutoAudio", options.transform, -18f, ow, "ToggleAutoAudio");
		Btn("OptionsBack", options.transform, "Back", -20f, -26f, windows, "HideOptions");

		// The credits window has no title, because passing a null textName skips the label.
		GameObject credits = Window("CreditsWindow", null, null);
		windows.credits = Kit.Add<CreditsController>(credits);
		GameObject roller = Kit.Obj("CreditsRoller", credits.transform);
		Kit.Box(roller, 40f, 60f, 1f);
		windows.credits.roller = Kit.Add<CreditsRoller>(roller);
		// The six lines start at local y 20 and fall by 10 each, down to -30. Roller and labels
		// share the CreditsRoller object, and endY is set to 40.
		windows.credits.roller.endY = 40f;
		string[] lines = { "Credits", "Game design", "Programming", "Art", "Sound", "Thank you for playing" };
		for (int i = 0; i < lines.Length; i++) Kit.Label("Credits" + (i + 1), roller.transform, lines[i], 0f, 20f - 10f * i, -1f);
		Btn("CreditsBack", credits.transform, "Back", -20f, -26f, windows, "HideCredits");

		windows.quitPrompt = Window("QuitPrompt", "QuitText", "Do you really want to quit?");
		// Yes is an MMButton, so it calls MMControl.QuitGame through the touch router. No is a
		// mouse Button on WindowManager.
		MMBtn("QuitYes", windows.quitPrompt.transform, "Yes", -8f, 0f, "QuitGame");
		Btn("QuitNo", windows.quitPrompt.transform, "No", 8f, 0f, windows, "HideQuitPrompt");

		windows.tutorialPrompt = Window("TutorialPrompt", "TutorialText", "Play the tutorial?");
		// Both tutorial answers are MMButtons calling MMControl. WindowManager only opens the
		// prompt.
		MMBtn("TutorialYes", windows.tutorialPrompt.transform, "Yes", -8f, 0f, "AcceptTutorialPrompt");
		MMBtn("TutorialNo", windows.tutorialPrompt.transform, "No", 8f, 0f, "RejectTutorialPrompt");

		GameObject rate = Window("RateWindow", "RateText", "Do you like the game? Rate it!");
		windows.appirater = Kit.Add<Appirater>(rate);
		// Both rate buttons target the Appirater component on the window itself.
		Btn("RateYes", rate.transform, "Rate", -8f, 0f, windows.appirater, "RateGame");
		Btn("RateNo", rate.transform, "Later", 8f, 0f, windows.appirater, "Hide");

		// UnlockWindow: "team" 200 / "stadium" 1000, with yes/no, or the not-enough-coins note.
		GameObject unlock = Window("UnlockWindow", "UnlockTitle", "Unlock this for coins?");
		UnlockWindow uw = Kit.Add<UnlockWindow>(unlock);
		windows.unlockWindow = uw;
		uw.typeTM = Kit.Label("UnlockType", unlock.transform, "", -6f, 4f);
		uw.priceTM = Kit.Label("UnlockPrice", unlock.transform, "", 6f, 4f);
		// The yes/no pair and the not-enough-coins note are separate child groups, so either can
		// be switched on its own. No and OK both call CancelAction.
		uw.yesno = Kit.Obj("UnlockYesNo", unlock.transform);
		Btn("UnlockYes", uw.yesno.transform, "Yes", -8f, -6f, uw, "UnlockAction");
		Btn("UnlockNo", uw.yesno.transform, "No", 8f, -6f, uw, "CancelAction");
		uw.notEnoughCurrency = Kit.Obj("NotEnoughCoins", unlock.transform);
		Kit.Label("NotEnoughText", uw.notEnoughCurrency.transform, "Not enough coins", 0f, -2f);
		Btn("UnlockOk", uw.notEnoughCurrency.transform, "OK", 0f, -8f, uw, "CancelAction");

		BuildAchievements();
	}

	/// <summary>
	/// A label sits at x -22. The bar object is at (0, y), and the knob starts at the bar's origin,
	/// which is x 0, the middle of the -15..15 range.
	/// </summary>
	static void Slider(string name, Transform parent, float y, bool music)
	{
		Kit.Label(name + "Label", parent, name, -22f, y);
		GameObject knob = Kit.Obj(name + "Slider", Kit.Obj(name + "Bar", parent, 0f, y).transform);
		Kit.Add<MeshRenderer>(knob);
		Kit.Box(knob, 3f, 4f, 1f);
		VolumeSlider s = Kit.Add<VolumeSlider>(knob);
		s.startX = -15f;
		s.endX = 15f;
		s.isMusic = music;
	}

	/// <summary>
	/// The label and its 16 x 5 box sit at x -8. The "on" tickmark is a child 10 units to the right
	/// that Checkbox holds, and a click calls callbackMethod on the OptionsWindow.
	/// </summary>
	static Checkbox Check(string name, Transform parent, float y, OptionsWindow ow, string callback)
	{
		GameObject go = Kit.Label(name + "Checkbox", parent, name, -8f, y).gameObject;
		Kit.Box(go, 16f, 5f, 1f);
		Checkbox c = Kit.Add<Checkbox>(go);
		c.control = ow;
		c.callbackMethod = callback;
		c.tickmark = Kit.Label(name + "Tick", go.transform, "on", 10f, 0f).gameObject;
		return c;
	}

	// The achievements window: the three group buttons, the rows' roller, the two back buttons.
	static void BuildAchievements()
	{
		// At z 340 this window lies behind the other windows (330). It is positioned at the menu
		// camera's x of -25 instead of Window's default.
		GameObject go = Kit.Obj("AchievementsWindow", null, -25f, 35f, 340f);
		AchievementsController a = Kit.Add<AchievementsController>(go);
		windows.achievements = a;
		a.achievementPrefab = (GameObject)Resources.Load("Prefabs/Achievement");
		a.penaltyIcon = Mat("PenaltyIcon");
		a.challengeIcon = Mat("ChallengeIcon");
		a.otherIcon = Mat("OtherIcon");
		// The two backgrounds are in this order: index 0 is Unlocked and index 1 is Locked.
		a.backgrounds = new[] { Mat("Unlocked"), Mat("Locked") };
		a.menuModel = Part("AchievementsModel", go.transform, 0f, 20f, 5f);
		string[] groups = { "Penalty", "Challenge", "Other" };
		a.icons = new GameObject[3];
		// The group buttons sit at x -20, 0 and 20. Casting i to TypeOfAchievement ties groups[i]
		// to the enum's first three values in this order.
		for (int i = 0; i < 3; i++)
		{
			GameObject icon = Kit.Label(groups[i] + "Achievements", go.transform, groups[i], -20f + 20f * i, 5f).gameObject;
			Kit.Box(icon, 16f, 8f, 1f);
			AchievementButton b = Kit.Add<AchievementButton>(icon);
			b.control = a;
			b.type = (TypeOfAchievement)i;
			a.icons[i] = icon;
		}
		GameObject bars = Kit.Obj("AchievementBars", go.transform, 45f, -20f, 2f);
		// The roller object sits at local (45, -20). Its box centre is shifted by (-45, -50),
		// which puts the 90 x 200 hit area's centre at window-local (0, -70).
		Kit.Box(bars, 90f, 200f, 1f).center = new Vector3(-45f, -50f, 1f);
		Kit.Add<AchievementRoller>(bars).control = a;
		a.bars = bars.transform;
		// Both back buttons share one spot at (-45, -30). Back calls
		// WindowManager.HideAchievements, and Groups calls this controller's ShowAchievements.
		a.backButtons = new[]
		{
			Btn("AchievementsBack", go.transform, "Back", -45f, -30f, windows, "HideAchievements"),
			Btn("AchievementsGroups", go.transform, "Groups", -45f, -30f, a, "ShowAchievements")
		};
		go.SetActive(false);
	}

	// Nation pick: 16 flags a page (4 x 4), padlocks, the two indicators, five page dots, the swipe area, the kit
	// picker (home, away, switch), the shirt model, the name, back and next.
	static void BuildNationPick()
	{
		// At z 375 the nation pick lies behind the other panes (370-373).
		NationPickPane p = Pane<NationPickPane>("NationPickPane", 375f);
		control.panes.nationPick = p;
		Transform t = p.transform;
		p.whiteFrame = Part("NationWhiteFrame", t, -25f, 33f, 5f);
		p.barUp = Part("NationBarUp", t, -73f, 63f, 6f);
		p.wholeFrameBG = Part("NationFrame", t, -25f, 33f, 5f);
		p.barDown = Part("NationBarDown", t, -25f, 63f, 6f);
		p.chooseCountryLabel = Kit.Label("ChooseTeam", t, "Choose your team", -25f, 55f).gameObject;
		p.nationName = Kit.Label("NationName", t, "", 15f, 55f);
		p.backCS = Btn("NationBack", t, "Back", -70f, 6f, p, "PreviousAction");
		p.nextButton = Btn("NationNext", t, "Next", 30f, 6f, p, "NextAction");
		p.model = Kit.Obj("Model", t, 15f, 38f);
		p.uniformRenderer = Part("Shirt", p.model.transform).GetComponent<Renderer>();
		p.poweredBy = Part("NationPoweredBy", t, 15f, 62f);

		p.pageIndicators = Kit.Obj("PageIndicators", t, -25f, 15f);
		p.pickingPagesArrowGroup = Kit.Obj("PageArrows", t);
		Btn("PageLeft", p.pickingPagesArrowGroup.transform, "<", -45f, 33f, p, "PageDown", 5f);
		Btn("PageRight", p.pickingPagesArrowGroup.transform, ">", -5f, 33f, p, "PageUp", 5f);

		GameObject pagesObj = Kit.Obj("NationPages", t, -25f, 33f);
		NationPickPages pages = Kit.Add<NationPickPages>(pagesObj);
		pages.control = p;
		p.nationPages = pages;
		pages.pageDisplayIndicators = new Transform[5];
		// Five page dots at local x -8, -4, 0, 4 and 8 under PageIndicators.
		for (int i = 0; i < 5; i++) pages.pageDisplayIndicators[i] = Part("Page" + (i + 1), p.pageIndicators.transform, -8f + 4f * i).transform;
		pages.nationPicks = new NationPicker[16];
		for (int i = 0; i < 16; i++)
		{
			// The flags form a 4 x 4 grid with columns from i % 4 and rows from i / 4, 7 apart.
			// For example, i = 6 gives column 2 and row 1, so (3.5, 3.5). Each starts at scale
			// zero and so is invisible until something scales it.
			GameObject flag = Part("Flag" + i, pagesObj.transform, -10.5f + 7f * (i % 4), 10.5f - 7f * (i / 4));
			flag.transform.localScale = Vector3.zero;
			Kit.Box(flag, 1f, 1f, 0.1f);
			NationPicker n = Kit.Add<NationPicker>(flag);
			n.control = pages;
			n.nationNum = i;
			pages.nationPicks[i] = n;
			// Each padlock is created at the pages' origin, not at its flag, and is only
			// referenced by its NationPicker.
			n.padlock = Kit.Label("Padlock" + i, pagesObj.transform, "locked", 0f, 0f, -1f).gameObject;
		}
		pages.playerNationIndicator = Kit.Add<NationPickIndicator>(Part("PlayerIndicator", pagesObj.transform, 0f, 0f, -0.5f));
		pages.opponentNationIndicator = Kit.Add<NationPickIndicator>(Part("OpponentIndicator", pagesObj.transform, 0f, 0f, -0.5f));
		// At local z 3 the 30 x 30 swipe area lies behind the flags at z 0 and covers the 21-unit
		// grid.
		GameObject swiper = Kit.Obj("NationSwiper", pagesObj.transform, 0f, 0f, 3f);
		Kit.Box(swiper, 30f, 30f, 0.1f);
		Kit.Add<NationPickSwiper>(swiper).control = pages;

		GameObject kit = Kit.Obj("KitPicker", t, 10f, 22f);
		NationPickUniformVariantPicker v = Kit.Add<NationPickUniformVariantPicker>(kit);
		v.control = p;
		v.home = Kit.Label("KitHome", kit.transform, "Home", -14f, 0f).transform;
		v.away = Kit.Label("KitAway", kit.transform, "Away", 1f, 0f).transform;
		v.switcher = Btn("KitSwitch", kit.transform, "Switch kit", -6f, -6f, v, "SwitchAction").transform;
		p.uniformVariantPicker = v;

		GameObject bets = Kit.Obj("Bets", t, 0f, 0f, -5f);
		BetsController b = Kit.Add<BetsController>(bets);
		b.control = p;
		b.background = Part("BetsBackground", bets.transform);
		b.button = Part("BetsButton", bets.transform, 30f, 14f);
		b.betsChallenge = Kit.Obj("BetsChallenge", bets.transform);
		b.maxValue = Kit.Label("BetsMax", b.background.transform, "");
		b.currentValue = Kit.Label("BetsValue", b.background.transform, "");
		// An empty array rather than null, so code that loops over fadeIn finds nothing to do.
		b.fadeIn = new GameObject[0];
		p.betsController = b;
	}

	// Stadium pick: four balls with padlocks, the preview, back and next.
	static void BuildStadiumPick()
	{
		StadiumPickPane p = Pane<StadiumPickPane>("StadiumPickPane", 370f);
		control.panes.stadiumPick = p;
		Transform t = p.transform;
		p.stadiums = new StadiumPickBall[4];
		p.previewMats = new Material[4];
		for (int i = 0; i < 4; i++)
		{
			// The four stadium balls sit at x -55, -40, -25 and -10, 15 apart. Like the flags,
			// they start at scale zero.
			GameObject ball = Kit.Label("Stadium" + (i + 1), t, "Stadium " + (i + 1), -55f + 15f * i, 20f).gameObject;
			ball.transform.localScale = Vector3.zero;
			Kit.Box(ball, 1f, 1f, 0.1f);
			StadiumPickBall s = Kit.Add<StadiumPickBall>(ball);
			s.control = p;
			s.stadiumNum = i;
			s.rotSpeed = new Vector3(0f, 1f, 0f);
			s.padlock = Kit.Label("StadiumPadlock" + (i + 1), t, "locked", 0f, 20f, -1f).gameObject;
			p.stadiums[i] = s;
			p.previewMats[i] = Mat("StadiumPreview" + (i + 1));
		}
		p.previewPane = Part("StadiumPreview", t, -25f, 45f);
		p.stadiumLabel = Kit.Label("ChooseStadium", t, "Choose the stadium", -63f, 55f).gameObject;
		p.backSS = Btn("StadiumBack", t, "Back", -70f, 6f, p, "PreviousAction");
		p.nextSS = Btn("StadiumNext", t, "Next", 20f, 6f, p, "NextAction");
		p.stadiumBGFrame = Part("StadiumFrame", t, -25f, 33f, 5f);
		p.barsSS = Part("StadiumBars", t, -25f, 33f, 6f);
		p.whiteFrameSS = Part("StadiumWhiteFrame", t, -25f, 33f, 7f);
		p.poweredBy = Part("StadiumPoweredBy", t, 15f, 62f);
	}

	// The championship panes: group table, ladder, resume prompt, won, eliminated, trophy room.
	static void BuildChampPanes()
	{
		ChampGroupPane g = Pane<ChampGroupPane>("ChampGroupPane", 373f);
		control.panes.champGroup = g;
		Transform t = g.transform;
		g.backGP = Btn("GroupBack", t, "Back", -77.7f, 70f, g, "PreviousAction");
		g.nextGP = Btn("GroupNext", t, "Next", 27f, 70f, g, "NextAction");
		g.groupBarUp = Part("GroupBarUp", t, -188f, 48.9f);
		g.groupBG = Part("GroupFrame", t, -25f, 30f, 2f);
		g.groupBarDown = Part("GroupBarDown", t, -25f, 48.9f);
		g.groupLabels = Kit.Label("GroupLabels", t, "Team  P  W  L  +/-", -25f, 54.3f).gameObject;
		g.title = Kit.Label("GroupTitle", t, "Group", -25f, 60f).gameObject;
		g.groupBars = new ChampGroup[4];
		for (int i = 0; i < 4; i++)
		{
			// Each row holds five labels at local x -15, 0, 5, 10 and 15, plus an underlay
			// renderer at z 0.5.
			GameObject row = Kit.Obj("GroupRow" + (i + 1), t, -26.3f, 39.1f, -4f);
			ChampGroup c = Kit.Add<ChampGroup>(row);
			c.teamName = Kit.Label("GroupTeam" + (i + 1), row.transform, "", -15f, 0f);
			c.played = Kit.Label("GroupPlayed" + (i + 1), row.transform, "", 0f, 0f);
			c.wins = Kit.Label("GroupWins" + (i + 1), row.transform, "", 5f, 0f);
			c.losses = Kit.Label("GroupLosses" + (i + 1), row.transform, "", 10f, 0f);
			c.pointDiff = Kit.Label("GroupDiff" + (i + 1), row.transform, "", 15f, 0f);
			c.underlay = Part("GroupUnderlay" + (i + 1), row.transform, 0f, 0f, 0.5f).GetComponent<Renderer>();
			g.groupBars[i] = c;
		}

		ChampLadderPane l = Pane<ChampLadderPane>("ChampLadderPane", 371f);
		control.panes.champLadder = l;
		t = l.transform;
		l.backLD = Btn("LadderBack", t, "Back", -70f, 6f, l, "PreviousAction");
		l.nextLD = Btn("LadderNext", t, "Next", 20f, 6f, l, "NextAction");
		l.ladderBarUp = Part("LadderBarUp", t, -178f, 60.9f);
		l.ladderFinals = Kit.Label("LadderFinals", t, "Finals", -25f, 57f).gameObject;
		l.ladderBG = Part("LadderFrame", t, -25f, 33f, 2f);
		l.ladderBarDown = Part("LadderBarDown", t, -24f, 60.9f);
		l.ladders = new GameObject[22];
		// All 22 ladder parts are created at the same spot, (-25, 33, 1).
		for (int i = 0; i < 22; i++) l.ladders[i] = Part("Ladder" + (i + 1), t, -25f, 33f, 1f);
		// Flags: quarter-finals 0-7, semi-finals 8-11, final 12-13, winner 14.
		l.flags = new Renderer[15];
		for (int i = 0; i < 15; i++)
		{
			// Each round is centred near x -25.2, and the spacing doubles from round to round:
			// 12.8, 25.6, then 51.2. The rows are 12 apart. For example, i = 9 (second semi-final
			// slot) gives x -63.6 + 25.6 = -38 and y 27, while i = 14 (the winner) gives (-25,
			// 51).
			float x = i < 8 ? -70f + 12.8f * i : i < 12 ? -63.6f + 25.6f * (i - 8) : i < 14 ? -50.8f + 51.2f * (i - 12) : -25f;
			float y = i < 8 ? 15f : i < 12 ? 27f : i < 14 ? 39f : 51f;
			l.flags[i] = Part("LadderFlag" + (i + 1), t, x, y, -1f).GetComponent<Renderer>();
		}
		l.indicator = Kit.Add<NationPickIndicator>(Part("LadderIndicator", t, 0f, 0f, -2f));

		ChampLoadPane ld = Pane<ChampLoadPane>("ChampLoadPane", 372f);
		control.panes.champLoad = ld;
		t = ld.transform;
		ld.nationFlagRenderer = Part("ChampLoadFlag", t, -25f, 45f).GetComponent<Renderer>();
		ld.nationName = Kit.Label("ChampLoadNation", t, "", -25f, 36f);
		ld.prompt = Kit.Label("ChampLoadPrompt", t, "Continue the championship?", -25f, 28f).gameObject;
		Btn("ChampContinue", ld.prompt.transform, "Continue", -10f, -8f, ld, "LoadAction");
		Btn("ChampNew", ld.prompt.transform, "New", 10f, -8f, ld, "NewAction");
		ld.backButton = Btn("ChampLoadBack", t, "Back", -70f, 6f, ld, "PreviousAction");

		ChampWonPane w = Pane<ChampWonPane>("ChampWonPane", 372f);
		control.panes.champWon = w;
		t = w.transform;
		w.cup = Part("Cup", t, -25f, 60f);
		w.bg = Part("ChampWonFlash", t, -25f, 33f, 3f);
		w.winnerNationBall = Part("WinnerBall", t, -40f, 30f).transform;
		w.winnerNationBall.gameObject.SetActive(false);
		w.player = Part("WinnerPlayer", t, -10f, 30f);
		w.player.SetActive(false);
		w.winnerUniform = Mat("WinnerUniform");
		w.player.GetComponent<Renderer>().sharedMaterial = w.winnerUniform;
		w.texts = Kit.Label("ChampWonText", t, "You are the champion!", -25f, 50f).gameObject;
		w.texts.SetActive(false);
		w.back = Btn("ChampWonBack", t, "Back", -70f, 6f, w, "PreviousAction");

		ChampEliminatedPane e = Pane<ChampEliminatedPane>("ChampEliminatedPane", 372f);
		control.panes.champEliminated = e;
		Kit.Label("ChampEliminatedText", e.transform, "You have been eliminated", -25f, 40f);
		Btn("ChampEliminatedBack", e.transform, "Back", -70f, 6f, e, "PreviousAction");

		ChampPane c2 = Pane<ChampPane>("ChampPane", 372f);
		control.panes.champPane = c2;
		c2.back = Btn("TrophyBack", c2.transform, "Back", -70f, 6f, c2, "PreviousAction");
		c2.next = Btn("TrophyNext", c2.transform, "Championship", 20f, 6f, c2, "NextAction");
		// A second camera at the menu camera's position, created with false where the menu camera
		// passes true and with a culling mask of 0. It starts inactive and belongs to the trophy
		// pane.
		c2.cam = Kit.Cam("TrophyCamera", new Vector3(-25f, 33f, 300f), false, 60f, -1f, 0);
		c2.cam.gameObject.SetActive(false);
	}

	// The multiplayer panes (no network code): waiting, mode pick, arena.
	static void BuildMPPanes()
	{
		MPWaitingPane wt = Pane<MPWaitingPane>("MPWaitingPane", 372f);
		control.panes.mpWaiting = wt;
		wt.waitingGroup = Kit.Label("MPWaitingText", wt.transform, "Waiting for the opponent...", -25f, 40f).gameObject;
		wt.rejectedText = Kit.Label("MPRejectedText", wt.transform, "The opponent declined", -25f, 34f).gameObject;
		wt.acceptedText = Kit.Label("MPAcceptedText", wt.transform, "The opponent accepted", -25f, 34f).gameObject;
		Btn("MPCancel", wt.transform, "Cancel", -70f, 6f, wt, "CancelConnectionAction");

		MPModePickPane m = Pane<MPModePickPane>("MPModePickPane", 372f);
		control.panes.mpModePick = m;
		m.label = Kit.Label("MPModeLabel", m.transform, "Multiplayer", -25f, 80f).gameObject;
		// These two mode buttons are 30 wide, more than twice the default of 12.
		m.penaltyPane = Btn("MPPenalty", m.transform, "Penalty", -150f, 30f, m, "PenaltyAction", 30f);
		m.timeAttackPane = Btn("MPChallenge", m.transform, "Challenge", 70f, 30f, m, "ChallengeAction", 30f);
		m.back = Btn("MPBack", m.transform, "Back", -70f, 6f, m, "PreviousAction");

		// The arena pane gets only a label, with none of its fields set.
		control.panes.mpArena = Pane<MPArenaPane>("MPArenaPane", 372f);
		Kit.Label("MPArenaText", control.panes.mpArena.transform, "Arena", -25f, 40f);
	}
}
