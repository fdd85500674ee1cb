// The scene builder: makes the MainMenu scene and the level scenes in code, in their plainest form,
// from the game's real scripts, as Unity would deserialize them from the scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>Scene i's name: "Level0".."Level13" for 0..13, "MainMenu" at 14.</summary>
	public static readonly string[] Names = Enumerable.Range(0, 14).Select(i => "Level" + i).Append("MainMenu").ToArray();

	public const int MainMenu = 14;

	/// <summary>How many elements the scripts index in each array field.</summary>
	public static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int>
	{
		["CalibrationLanguages"] = 15, // GUIManager.CalibrationTextSelector reads 0..14
		["newJets"] = 13,              // jet ids 0..12
		["statsScreenTexture"] = 13,   // indexed by jet id
		["planeTextureList"] = 11,     // skins 0..10
		["rewardsTextures"] = 7,       // days 1..7
		["day2"] = 5,                  // day2[a - 2] for a up to 6
		["jets"] = 13,                 // Comunicator.jets[slectedJetId]
	};

	/// <summary>Viewport position (x, y) of the GUI elements the scripts hit-test but never place, and a
	/// pixel size (w, h) for the few whose size no script sets (0 = the script sizes it). Screen 1280x720:
	/// a tap at an element's centre hits no other element live on the same screen, and the screen
	/// centre (where full-screen overlays are tapped) is clear of the main menu's buttons.</summary>
	public static readonly Dictionary<string, (float x, float y, float w, float h)> Layout = new Dictionary<string, (float, float, float, float)>
	{
		// main menu: a column of four big buttons (644x183, overlapping by 13 px) on the left,
		// small buttons on the right; settingsButton places itself at (0.9, 0.86)
		["newGameButton"] = (-0.01f, 0.7083f, 0, 0),
		["hangarButton"] = (-0.01f, 0.4722f, 0, 0),
		["instructionsButton"] = (-0.01f, 0.2361f, 0, 0),
		["aboutUsButton"] = (-0.01f, 0f, 0, 0),
		["leaderBoard"] = (0.55f, 0.05f, 0, 0),
		["achievement"] = (0.70f, 0.05f, 0, 0),
		["googleServices"] = (0.86f, 0.05f, 0, 0),
		["facebook"] = (0.55f, 0.75f, 0, 0),
		["loggedIn"] = (0.55f, 0.78f, 0, 0),
		["likeUs"] = (0.70f, 0.78f, 0, 0),
		["zoomIn"] = (0.62f, 0.90f, 0, 0),
		["zoomOut"] = (0.68f, 0.90f, 0, 0),
		// every sub-screen: back at the top left
		["back"] = (0.01f, 0.87f, 0, 0),
		// quit dialog
		["closeGame"] = (0.21f, 0.32f, 0, 0),
		["yes"] = (0.25f, 0.36f, 0, 0),
		["no"] = (0.58f, 0.36f, 0, 0),
		// loading
		["loading"] = (0.36f, 0.10f, 0, 0),
		// hangar: category buttons in a column on the left, panels on the right, rotation arrows at the
		// bottom right (the slider is x 397..1037, y 0..58)
		["artilleryButton"] = (0.01f, 0.68f, 0, 0),
		["skinsButton"] = (0.01f, 0.47f, 0, 0),
		["healthButton"] = (0.01f, 0.26f, 0, 0),
		["jets"] = (0.01f, 0.085f, 0, 0),
		["coinsIcon"] = (0.70f, 0.86f, 0, 0),
		["numberOfCoins"] = (0.79f, 0.93f, 0, 0),
		["addsWillBeRemovedMessage"] = (0.42f, 0.70f, 0, 0),
		["arrowLeft"] = (0.78f, 0.09f, 0, 0),
		["arrowRight"] = (0.94f, 0.09f, 0, 0),
		["arrowUp"] = (0.845f, 0.22f, 0, 0),
		["arrowDown"] = (0.845f, 0.005f, 0, 0),
		// hangar artillery
		["artilleryBackground"] = (0.41f, 0.25f, 0, 0),
		["artilleryPrices"] = (0.41f, 0.25f, 0, 0),
		["nukePurchaseButton"] = (0.41f, 0.70f, 0, 0),
		["missilePurchaseButton"] = (0.41f, 0.55f, 0, 0),
		["gunPurchaseButton"] = (0.41f, 0.40f, 0, 0),
		["coin_Nuke"] = (0.92f, 0.70f, 96, 60),
		["coin_Missile"] = (0.92f, 0.55f, 96, 60),
		["coin_Gun"] = (0.92f, 0.40f, 96, 60),
		["missile_1"] = (0.42f, 0.51f, 0, 0),
		["missile_2"] = (0.49f, 0.51f, 0, 0),
		["missile_3"] = (0.56f, 0.51f, 0, 0),
		["gun_1"] = (0.42f, 0.36f, 0, 0),
		["gun_2"] = (0.49f, 0.36f, 0, 0),
		["gun_3"] = (0.56f, 0.36f, 0, 0),
		// hangar health
		["healthBackground"] = (0.41f, 0.25f, 0, 0),
		["healthPrices"] = (0.41f, 0.25f, 0, 0),
		["healthPackButton"] = (0.41f, 0.70f, 0, 0),
		["healthBagButton"] = (0.41f, 0.55f, 0, 0),
		["healthCartonButton"] = (0.41f, 0.40f, 0, 0),
		["coin_healthPack"] = (0.92f, 0.70f, 96, 60),
		["coin_healthBag"] = (0.92f, 0.55f, 96, 60),
		["coin_healthCarton"] = (0.92f, 0.40f, 96, 60),
		// hangar skins
		["skinsPurchaseBackground"] = (0.41f, 0.62f, 0, 0),
		["stockButton"] = (0.42f, 0.70f, 0, 0),
		["camoflaugeButton"] = (0.60f, 0.70f, 0, 0),
		["stylizedButton"] = (0.78f, 0.70f, 0, 0),
		["skinsThumbnailBackground"] = (0.41f, 0.40f, 0, 0),
		["stock_original"] = (0.42f, 0.40f, 0, 0),
		["stock_Red"] = (0.53f, 0.40f, 0, 0),
		["stock_Green"] = (0.64f, 0.40f, 0, 0),
		["stock_Blue"] = (0.75f, 0.40f, 0, 0),
		["camo_Desert"] = (0.42f, 0.40f, 0, 0),
		["camo_Forest"] = (0.53f, 0.40f, 0, 0),
		["camo_Sea"] = (0.64f, 0.40f, 0, 0),
		["camo_Snow"] = (0.75f, 0.40f, 0, 0),
		["style_Dark"] = (0.42f, 0.40f, 0, 0),
		["style_Death"] = (0.57f, 0.40f, 0, 0),
		["style_Scarlet"] = (0.72f, 0.40f, 0, 0),
		["purchaseButton"] = (0.42f, 0.33f, 0, 0),
		["coin_skin"] = (0.60f, 0.32f, 96, 60),
		["skinPrice"] = (0.75f, 0.31f, 0, 0),
		// hangar jet selection
		["leftNextJet"] = (0.42f, 0.45f, 0, 0),
		["rightNextJet"] = (0.92f, 0.45f, 0, 0),
		["statsScreen"] = (0.55f, 0.40f, 0, 0),
		["jetNames"] = (0.55f, 0.75f, 0, 0),
		["purchaseButtonJets"] = (0.45f, 0.33f, 0, 0),
		["coin_jetPack"] = (0.70f, 0.32f, 96, 60),
		["migPack"] = (0.08f, 0.12f, 0, 0),
		["flankerPack"] = (0.08f, 0.12f, 0, 0),
		["yesJet"] = (0.30f, 0.18f, 0, 0),
		["noJet"] = (0.55f, 0.18f, 0, 0),
		// level: calibration, HUD (the pause menu's buttons, skip and the ending buttons place themselves)
		["calibrateScreen"] = (0f, 0f, 1280, 720),
		["calibrateButton"] = (0.33f, 0.12f, 0, 0),
		["calibrationText"] = (0f, 0.70f, 0, 0),
		["pauseButton"] = (0.95f, 0.90f, 0, 0),
		["targetDestroyed"] = (0.37f, 0.80f, 0, 0),
		["levelCompleteText"] = (0.40f, 0.50f, 0, 0),
	};

	/// <summary>What the scripts switch on later (only ever SetActive(true) in response to something)
	/// starts off, per scene.</summary>
	public static readonly HashSet<string> MenuOff = new HashSet<string>
	{
		"graphicsPopup", "dailyRewardGuiTexture", "rewardGuiTextures", "loadingScreen", "loading", "overlay",
		"instructionsScreen", "aboutUsScreen", "back", "loggedIn", "likeUs", "coinsIcon", "numberOfCoins",
		"addsWillBeRemovedMessage", "artilleryButton", "healthButton", "skinsButton", "jets",
		"artilleryBackground", "artilleryPrices", "healthPrices", "nukePurchaseButton", "missilePurchaseButton",
		"gunPurchaseButton", "coin_Gun", "coin_Missile", "coin_Nuke", "coin_healthPack", "coin_healthBag",
		"coin_healthCarton", "coin_skin", "coin_jetPack", "healthBackground", "healthPackButton", "healthBagButton",
		"healthCartonButton", "skinsPurchaseBackground", "stockButton", "camoflaugeButton", "stylizedButton",
		"skinsThumbnailBackground", "stock_original", "stock_Red", "stock_Green", "stock_Blue", "camo_Desert",
		"camo_Forest", "camo_Sea", "camo_Snow", "style_Dark", "style_Death", "style_Scarlet", "purchaseButton",
		"skinPrice", "gun_1", "gun_2", "gun_3", "missile_1", "missile_2", "missile_3", "arrowUp", "arrowDown",
		"arrowLeft", "arrowRight", "rightNextJet", "leftNextJet", "statsScreen", "purchaseButtonJets", "migPack",
		"flankerPack", "yesJet", "noJet", "jetNames", "closeGameMenu", "guiGameObject", "levelModels",
	};

	public static readonly HashSet<string> LevelOff = new HashSet<string>(Enumerable.Range(0, 13).Select(i => "jets_" + i))
	{
		"pauseButton", "pauseBackground", "resumeButton", "joystickOn", "tiltOn", "soundFxOn", "musicOn",
		"birdsEyeOn", "orthogonalOn", "firstPersonOn", "simulatorOn", "targetDestroyed", "scudSmoke", "nuke",
		"nukeCam", "introCam_2", "endingCamScudLaunch", "tank", "tank1", "tank2", "tank3", "tank4", "tank5",
	};

	static HashSet<string> off = MenuOff;

	/// <summary>The builder PlayerLoop calls for scene i.</summary>
	public static void Build(int index)
	{
		off = index == MainMenu ? MenuOff : LevelOff;
		if (index == MainMenu) BuildMainMenu();
		else BuildLevel(index);
	}

	// ---- the main menu ----

	static void BuildMainMenu()
	{
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();

		// the hangar: pivot (with a renderer) turns the camera arm, its child 0; the jet stands at the pivot
		GameObject pivot = Obj("pivot");
		pivot.AddComponent<MeshRenderer>();
		GameObject arm = Obj("pivotArm", pivot);
		arm.transform.localRotation = Quaternion.Euler(340, 0, 0);
		GameObject hangarCam = Obj("hangarCam", arm);
		hangarCam.transform.localPosition = new Vector3(0, 0, -8);
		hangarCam.AddComponent<Camera>();
		GameObject jf17 = Obj("JF_17");

		// level select: menuCam looks along +z at levelModels (obj, scrolled between x 22.22 and 25.85);
		// children 0..9 are the campaign's levels (named 1..10), 10..12 the modes (11 challenge,
		// 12 campaign, 13 survival), each with a collider a ray from menuCam can hit
		GameObject menuCam = Obj("menuCam");
		menuCam.transform.position = new Vector3(22.2f, 0, -10);
		Camera menuCamera = menuCam.AddComponent<Camera>();
		menuCamera.enabled = false;
		GameObject levelModels = Obj("levelModels");
		levelModels.transform.position = new Vector3(22.2f, 0, 0);
		for (int i = 0; i < 13; i++)
		{
			GameObject model = Obj((i + 1).ToString(), levelModels);
			model.transform.localPosition = i < 10 ? new Vector3(-6 + 3 * (i % 5), i < 5 ? 2.2f : -2.2f, 0) : new Vector3(-4 + 4 * (i - 10), 0, 0);
			model.AddComponent<Collider>().radius = 1f;
			model.AddComponent<MeshRenderer>();
			if (i < 10) model.SetActive(false);
		}
		GameObject levelSelectionBackGround = Obj("levelSelectionBackGround");
		Obj("levelSelectionMesh", levelSelectionBackGround).AddComponent<MeshRenderer>();

		GameObject fb = Obj("FBObject");
		fb.AddComponent<FacebookIntegration>();

		// the settings screen's GUI lives under guiGameObject
		GameObject gui = Obj("guiGameObject");
		// the quit dialog
		GameObject closeGameMenu = Obj("closeGameMenu");
		GuiTexture("closeGame", closeGameMenu);
		GuiTexture("yes", closeGameMenu);
		GuiTexture("no", closeGameMenu);
		// the daily reward: seven day slots (161x385, overlapping, their centres right of the menu's
		// buttons so the tap that closes the reward screen presses nothing) and a full-screen backdrop
		GameObject rewards = Obj("rewardGuiTextures");
		for (int i = 0; i < 8; i++)
		{
			GUITexture slot = GuiTexture("rewardGuiTextures_" + i, rewards);
			slot.transform.position = i < 7 ? new Vector3(0.5f + 0.06f * i, 0.2333f, 0) : Vector3.zero;
		}

		GameObject menu = Obj("MainMenuGuiManager");
		var manager = menu.AddComponent<MainMenuGuiManager>();
		var settings = menu.AddComponent<MainMenuSettingsScript>();
		settings.enabled = false;

		manager.pivot = pivot.transform;
		manager.hangarCam = hangarCam.GetComponent<Camera>();
		manager.menuCam = menuCamera;
		manager.JF_17 = jf17.transform;
		manager.obj = levelModels.transform;
		manager.levelModels = levelModels;
		manager.levelSelectionBackGround = levelSelectionBackGround;
		manager.FBObject = fb;
		manager.guiGameObject = gui;
		manager.closeGameMenu = closeGameMenu;
		manager.closeGame = closeGameMenu.transform.GetChild(0).guiTexture;
		manager.yes = closeGameMenu.transform.GetChild(1).guiTexture;
		manager.no = closeGameMenu.transform.GetChild(2).guiTexture;
		manager.rewardGuiTextures = rewards;
		// each coin button has a GUIText child showing its price
		foreach (FieldInfo f in typeof(MainMenuGuiManager).GetFields().Where(k => k.Name.StartsWith("coin_") && k.FieldType == typeof(GUITexture)))
		{
			GUITexture coin = GuiTexture(f.Name);
			Obj(f.Name + "_label", coin.gameObject).AddComponent<GUIText>().transform.position = coin.transform.position;
			f.SetValue(manager, coin);
		}
		// one plain set of coin prices
		manager.coin_Gun_price = 100;
		manager.coin_Missile_price = 150;
		manager.coin_Nuke_price = 200;
		manager.coin_healthPack_price = 50;
		manager.coin_healthBag_price = 100;
		manager.coin_healthCarton_price = 150;
		manager.coin_skin_price = 300;
		manager.coin_jetPack_price = 500;

		settings.main = manager.hangarCam;
		Fill(settings, gui);
		Fill(manager, null);
	}

	// ---- the levels ----

	static void BuildLevel(int level)
	{
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();

		GameObject plane = Obj("PlayerPlane");
		plane.tag = "PlayerPlane";
		plane.AddComponent<Controls>();

		GameObject ground = Obj("scrollingGround");
		ground.AddComponent<MeshRenderer>();
		MoveTexture scroll = ground.AddComponent<MoveTexture>();
		scroll.mainTexture = true;
		scroll.main_xAxis = true;

		GameObject formation = Obj("formation");
		formation.transform.position = new Vector3(0, 50, 100);
		for (int i = 0; i < 3; i++) Obj("formationJet_" + i, formation).transform.localPosition = new Vector3(-10 + 10 * i, 0, -5 * (i % 2));

		GameObject scud = null;
		if (level == 1 || level == 2 || level == 5)
		{
			scud = Obj("scud");
			scud.transform.position = new Vector3(0, 0, 200);
		}

		GameObject game = Obj("LevelManager");
		var comunicator = game.AddComponent<Comunicator>();
		var guiManager = game.AddComponent<GUIManager>();
		var ending = game.AddComponent<GameEndingManager>();
		var shake = game.AddComponent<CameraShakeScript>();
		shake.enabled = false;
		var hide = game.AddComponent<HideEverything>();
		hide.enabled = false;
		var jetsFormation = game.AddComponent<JetsFormationMovement>();
		jetsFormation.formation = formation.transform;
		jetsFormation.speed = 10f;

		// one plain set of inspector values for every level
		comunicator.primarySeconds = 60;
		comunicator.secondarySeconds = 60;
		comunicator.primaryBreifingTime = 5f;
		comunicator.secondaryBreifingTime = 5f;
		comunicator.numberOfPrimaryTargets = 1;
		comunicator.numberOfSecondaryTargets = 1;
		comunicator.SecondaryLevelExists = level != 0 && level != 9 && level != 13;
		comunicator.topLeftMessageText = "Targets";
		comunicator.topLeftMessageTextRussian = "Цели";
		comunicator.topLeftSecondMessageText = "Secondary targets";
		comunicator.topLeftSecondMessageTextRussian = "Вторичные цели";
		comunicator.topRightMessageText = "Time";
		comunicator.topRightMessageTextRussian = "Время";
		comunicator.topRightSecondText = "Time";
		comunicator.topRightSecondTextRussian = "Время";
		comunicator.bottomRightMessageText = "Destroy the primary targets";
		comunicator.bottomRightMessageTextRussian = "Уничтожьте основные цели";
		comunicator.secondaryRightMessageText = "Destroy the secondary targets";
		comunicator.secondaryRightMessageTextRussian = "Уничтожьте вторичные цели";

		guiManager.scud = scud;
		Fill(comunicator, null);
		Fill(guiManager, null, "scud");
		Fill(ending, null);
		Fill(plane.GetComponent<Controls>(), null);
		Fill(shake, null, "camTransform");
	}

	// ---- placeholders ----

	/// <summary>Gives every null public reference field of the script a blank placeholder named after the
	/// field (under parent, when given), except the fields listed in keepNull.</summary>
	public static void Fill(MonoBehaviour script, GameObject parent, params string[] keepNull)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType.IsValueType || f.FieldType == typeof(string) || keepNull.Contains(f.Name)) continue;
			object value = f.GetValue(script);
			if (value is Object o ? o : value != null) continue;
			object made = Make(f.FieldType, f.Name, parent);
			if (made != null) f.SetValue(script, made);
		}
	}

	static object Make(Type type, string name, GameObject parent)
	{
		if (type.IsArray)
		{
			if (!ArraySizes.TryGetValue(name, out int count)) return null;
			Array array = Array.CreateInstance(type.GetElementType(), count);
			for (int i = 0; i < count; i++) array.SetValue(Make(type.GetElementType(), name + "_" + i, parent), i);
			return array;
		}
		if (type == typeof(GameObject)) return Obj(name, parent);
		if (type == typeof(Transform)) return Obj(name, parent).transform;
		if (type == typeof(GUITexture)) return GuiTexture(name, parent);
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject g = Obj(name, parent);
			return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
		}
		if (typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	/// <summary>A GameObject placed by the Layout table (viewport x, y), off when listed in Off.</summary>
	public static GameObject Obj(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		if (Layout.TryGetValue(name, out var place)) g.transform.position = new Vector3(place.x, place.y, 0);
		if (off.Contains(name)) g.SetActive(false);
		return g;
	}

	/// <summary>A GUITexture showing a texture named after it, sized by the Layout table when no script
	/// sizes it.</summary>
	public static GUITexture GuiTexture(string name, GameObject parent = null)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		t.texture = new Texture { name = name };
		if (Layout.TryGetValue(name, out var place)) t.pixelInset = new Rect(0, 0, place.w, place.h);
		return t;
	}
}
