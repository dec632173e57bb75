// The "MainMenu" scene: the objects that its scripts find or are wired to. An orthographic camera shows
// x -1.78..1.78, y 0..2; the popups slide between y -1.22 (hidden, below the view) and 1.02 (MMControlNFL),
// the carousels use PaneSwipeNew's 0.9 and SwipeNewMenu's 0.8 pane steps, with the centre pane at x 0.
using System.Reflection;
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
		Kit.Cam("Main Camera", new Vector3(0f, 1f, -10f), true, 1f, 0f, -1, "MainCamera");

		MMControlNFL control = Kit.Add<MMControlNFL>(Kit.Obj("MainMenuControl"));
		control.statistics = Kit.Add<Statistics>(Kit.Obj("Statistics"));
		control.gray = new Material(Shader.Find("GrayScale"));

		// Top bar: player level and gold, seen from the home screen and the equipment store.
		control.playerLevelLabel = Kit.Label("LevelLabel", null, "", -1.4f, 1.9f);
		control.playerLevelFill = Kit.Obj("LevelFill", null, -1.4f, 1.8f);
		control.playerLevelFill.transform.localScale = new Vector3(1f, 0.05f, 1f);
		Kit.Add<MeshRenderer>(control.playerLevelFill);
		GameObject credits = Kit.Obj("CreditsSlot", null, 1.3f, 1.9f);
		Kit.Add<GoldController>(credits).goldStatus = Kit.Label("GoldLabel", credits.transform, "0");

		GameObject home = Kit.Obj("HomeScreen");
		GameObject panes = BuildModeCarousel(home.transform, control);
		BuildSwipeMenu(home.transform, control);
		Btn("SettingsButton", home.transform, -1.4f, 0.15f, control, "Settings");
		Btn("StatisticsButton", home.transform, -0.7f, 0.15f, control, "Statistics");
		Btn("ExitButton", home.transform, 1.4f, 0.15f, control, "ShowExitPopup");

		BuildShopPopup(control);
		BuildSettingsPopup(control);
		BuildStatisticsPopup(control);
		control.noInternetPopup = Popup("NoInternetPopup", "NO INTERNET CONNECTION", control, "HideNoInternetPopup");
		control.thanksVideoPopup = Popup("ThanksVideoPopup", "THANKS FOR WATCHING", control, "HideThanksVideo");
		control.TimeAttackUnlockedPopup = Popup("TimeAttackUnlockedPopup", "ARCADE UNLOCKED", control, "HideTAUnlockedPopup");
		control.ExitPopup = Popup("ExitPopup", "EXIT GAME?", control, "HideExitPopup");
		Btn("ExitYes", control.ExitPopup.transform, -0.5f, -0.4f, control, "Exit", -0.1f);

		GoToShop store = Kit.Add<GoToShop>(Kit.Quad("StoreButton", home.transform, 0.7f, 0.15f, 0.4f, 0.2f));
		store.homeScreen = home;
		store.panes = panes;
		store.equipmentStore = BuildEquipmentStore();
		store.shopStatsAssets = Kit.Obj("ShopStatsAssets", null, 0f, 1f, -1f);
		store.shopStatsAssets.SetActive(false);
	}

	// PaneSwipeNew's carousel: the panes with SelectMode (TimeAttack 0, Arcade 1, Training 2, Shop 3), the
	// descriptions under them, the shine behind the centre pane and a drag area behind all.
	private static GameObject BuildModeCarousel(Transform home, MMControlNFL control)
	{
		GameObject root = Kit.Obj("Panes", home, 0f, 1.15f);
		GameObject area = Kit.Obj("PaneSwipe", root.transform, 0f, 0f, 0.5f);
		Kit.Box(area, 3.6f, 0.8f, 0.1f);
		PaneSwipeNew swipe = Kit.Add<PaneSwipeNew>(area);
		swipe.shine = Kit.Obj("Shine", root.transform, 0f, 0f, 0.4f);
		Kit.Add<MeshRenderer>(swipe.shine);
		string[] names = { "TimeAttack", "Arcade", "Training", "Shop" };
		string[] texts = { "TIME ATTACK", "ARCADE", "TRAINING", "SHOP" };
		swipe.panes = new Transform[names.Length];
		swipe.descriptions = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject pane = Kit.Quad("Pane" + names[i], root.transform, 0.9f * i, 0f, 0.7f, 0.7f);
			SelectMode select = Kit.Add<SelectMode>(pane);
			select.control = swipe;
			select.panelNum = i;
			select.mmControlNFL = control;
			ItemPulse pulse = Kit.Add<ItemPulse>(pane);
			pulse.scaleFactor = 1.05f;
			pulse.pulseFreq = 0.5f;
			pulse.parentObj = root;
			ItemShine shine = Kit.Add<ItemShine>(pane);
			shine.shineTime = 1f;
			shine.parentObj = root;
			swipe.panes[i] = pane.transform;
			swipe.descriptions[i] = Kit.Label(names[i] + "Text", root.transform, texts[i], 0.9f * i, -0.45f).transform;
		}
		// The level gate greys the Arcade pane and shows its lock below level 2.
		swipe.panes[1].GetComponent<MeshRenderer>().sharedMaterial = control.gray;
		control.timeAttactLockText = Kit.Label("ArcadeLock", swipe.panes[1], "LEVEL 2", 0f, 0f, -0.05f).gameObject;
		return root;
	}

	// SwipeNewMenu's strip: panes 0.8 apart (Shop, TimeAttack, Training, Arcade), moved along x.
	private static void BuildSwipeMenu(Transform home, MMControlNFL control)
	{
		GameObject strip = Kit.Obj("SwipeMenu", home, 0f, 0.5f, 0.5f);
		Kit.Box(strip, 3.6f, 0.3f, 0.1f);
		SwipeNewMenu menu = Kit.Add<SwipeNewMenu>(strip);
		menu.mmControlNFL = control;
		menu.panes = Kit.Obj("SwipePanes", home, 0f, 0.5f).transform;
		string[] texts = { "SHOP", "TIME ATTACK", "TRAINING", "ARCADE" };
		for (int i = 0; i < texts.Length; i++) Kit.Label("Swipe" + i, menu.panes, texts[i], 0.8f * i, 0f);
	}

	// The gold packs: ShopPrices' labels, ShopItemClick with the billing items' "<priceVal> Gold Coins".
	private static void BuildShopPopup(MMControlNFL control)
	{
		GameObject popup = Kit.Obj("ShopPopup", null, 0f, -1.22f, -2f);
		Kit.Box(popup, 3.6f, 2f, 0.1f);
		control.shopPopup = popup;
		Kit.Add<ShopPrices>(popup).prices = Kit.Packs(popup.transform, "Pack", "Price", 0.8f);
		Btn("ShopClose", popup.transform, 1.5f, 0.8f, control, "HideShop", -0.1f);
	}

	// The Music and Sound rows: the ON/OFF text calls MusicClick/SoundClick, the switch is an OptionClick
	// (it takes its setting from its parent's name).
	private static void BuildSettingsPopup(MMControlNFL control)
	{
		GameObject popup = Kit.Obj("SettingsPopup", null, 0f, -1.22f, -2f);
		Kit.Box(popup, 3.6f, 2f, 0.1f);
		control.settingsPopup = popup;
		OptionsElementsController blend = Kit.Add<OptionsElementsController>(popup);
		foreach (string setting in new[] { "Music", "Sound" })
		{
			GameObject row = Kit.Obj(setting, popup.transform, -0.5f, setting == "Music" ? 0.3f : -0.3f, -0.1f);
			TextMesh text = Kit.Label(setting + "Text", row.transform, "", 0f, 0f);
			Kit.Box(text.gameObject, 0.4f, 0.2f, 0.1f);
			Button button = Kit.Add<Button>(text.gameObject);
			button.control = control;
			button.methodToCall = setting + "Click";
			Kit.Add<OptionClick>(Kit.Quad(setting + "Switch", row.transform, 0.8f, 0f, 0.4f, 0.2f)).optionsElementsController = blend;
			if (setting == "Music") control.musicText = text;
			else control.soundText = text;
		}
		Btn("SettingsClose", popup.transform, 1.5f, 0.8f, control, "HideSettings", -0.1f);
	}

	// ShowStats' labels (named after its fields) in the list that StatsSwipe scrolls and MMControlNFL fades.
	private static void BuildStatisticsPopup(MMControlNFL control)
	{
		GameObject popup = Kit.Obj("StatisticsPopup", null, 0f, -1.22f, -2f);
		Kit.Box(popup, 3.6f, 2f, 0.1f);
		control.statisticsPopup = popup;
		control.statisticsList = Kit.Obj("StatisticsList", popup.transform, 0f, -0.18f, -0.05f);
		ShowStats stats = Kit.Add<ShowStats>(popup);
		float y = 0.6f;
		foreach (FieldInfo f in typeof(ShowStats).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			f.SetValue(stats, Kit.Label(f.Name, control.statisticsList.transform, "", 0.5f, y));
			y -= 0.12f;
		}
		Kit.Add<StatsSwipe>(popup).stats = control.statisticsList;
		Btn("StatisticsClose", popup.transform, 1.5f, 0.8f, control, "HideStatistics", -0.2f);
		popup.SetActive(false);
	}

	// A popup that MMControlNFL switches on and off, with its text and its close button.
	private static GameObject Popup(string name, string text, MMControlNFL control, string hide)
	{
		GameObject popup = Kit.Obj(name, null, 0f, 1f, -3f);
		Kit.Box(popup, 3.6f, 2f, 0.1f);
		Kit.Label(name.Replace("Popup", "Text"), popup.transform, text, 0f, 0.3f, -0.05f);
		Btn(name.Replace("Popup", "Close"), popup.transform, 0.5f, -0.4f, control, hide, -0.1f);
		popup.SetActive(false);
		return popup;
	}

	// The equipment store (GoToShop): ItemsSelect tabs for ShopController's four groups; gold packs, and
	// items (ShopItemClick numbers 4..12) whose EquipItem child equips one and unequips the others.
	private static GameObject BuildEquipmentStore()
	{
		GameObject store = Kit.Obj("EquipmentStore", null, 0f, 1f, -1f);
		ShopController shop = Kit.Add<ShopController>(store);
		string[] tabs = { "Gold", "Shirts", "Gloves", "Boosts" };
		for (int i = 0; i < tabs.Length; i++)
		{
			ItemsSelect tab = Kit.Add<ItemsSelect>(Kit.Quad("Tab" + tabs[i], store.transform, -1.2f + 0.8f * i, 0.7f, 0.6f, 0.2f));
			tab.itemsNum = i;
			tab.shopController = shop;
		}
		shop.goldItems = Kit.Obj("GoldItems", store.transform, 0f, -0.1f);
		shop.prices = Kit.Packs(shop.goldItems.transform, "StorePack", "StorePrice", 0.8f);
		shop.shirtsItems = Items(store.transform, "Shirt", 4);
		shop.glovesItems = Items(store.transform, "Gloves", 7);
		shop.boostsItems = Items(store.transform, "Boost", 10);
		store.SetActive(false);
		return store;
	}

	private static GameObject Items(Transform store, string name, int firstItemNo)
	{
		GameObject group = Kit.Obj(name + "Items", store, 0f, -0.1f);
		EquipItem[] equips = new EquipItem[3];
		for (int i = 0; i < equips.Length; i++)
		{
			GameObject item = Kit.Obj(name + (i + 1), group.transform, -0.8f + 0.8f * i, 0f);
			Kit.Add<ShopItemClick>(item).itemNo = firstItemNo + i;
			Kit.Label(name + (i + 1) + "Name", item.transform, name.ToUpper() + " " + (i + 1), 0f, 0.2f);
			equips[i] = Kit.Add<EquipItem>(Kit.Quad(name + (i + 1) + "Equip", item.transform, 0f, -0.3f, 0.5f, 0.2f, -0.05f));
		}
		for (int i = 0; i < equips.Length; i++)
			equips[i].otherItems = new[] { equips[(i + 1) % 3], equips[(i + 2) % 3] };
		group.SetActive(false);
		return group;
	}

	// The game's Button (OnMouseDown -> control.Invoke(methodToCall)) on a small quad.
	private static GameObject Btn(string name, Transform parent, float x, float y, MonoBehaviour control, string method, float z = 0f)
	{
		GameObject go = Kit.Quad(name, parent, x, y, 0.4f, 0.2f, z);
		Button b = Kit.Add<Button>(go);
		b.control = control;
		b.methodToCall = method;
		return go;
	}
}
