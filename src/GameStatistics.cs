using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The game's shared state: one instance for the whole run, surviving scene loads. It holds the
/// running level's state, the settings, the shop's purchases and the scores, and saves them in three
/// XML files in Application.persistentDataPath. Coins are not here: the main menu keeps them in
/// PlayerPrefs "coins".
/// </summary>
public class GameStatistics
{
	private static GameStatistics instance;

	public static GameStatistics GetInstance(string caller)
	{
		if (instance == null)
		{
			instance = new GameStatistics();
		}
		return instance;
	}

	/// <summary>
	/// Forgets the instance, so the next GetInstance starts from first-launch values. The host calls
	/// it when it starts a fresh run.
	/// </summary>
	public static void ResetInstance()
	{
		instance = null;
	}

	/// <summary>
	/// Reads the saves at once, so that a run started in a level scene, which never passes the main
	/// menu's loadValues, does not save first-launch values over them.
	/// </summary>
	private GameStatistics()
	{
		ResetLevelState();
		loadValues();
	}

	#region Level state
	public int level;
	/// <summary>
	/// -1 waiting for calibration, 1 running, 0 paused, 3 complete, 4 failed.
	/// </summary>
	public int gameState;
	public bool showControls;
	public bool movePlane;
	public bool godMode;
	public bool paused;
	public bool resumed;
	public bool isCalibrated;
	public bool launchScud;
	public bool nukeUsed;
	public bool shakeCamera;
	public bool showTargetDestroyed;
	public bool isLevelConfirmed;
	public bool isMissionStateConfirmed;
	public bool IsPlayerAlive;
	public string missionFailMessage;
	public int minutesRemaining;
	public int secondsRemaining;
	public int numberOfJetsDestroyed;
	public int cameraInUse;
	public Camera currentCamera;
	public Camera introCam;
	public float calibrationValue;
	public float calibrationDegree;
	public int mogaPauseMenuItemId;
	public int mogaPauseMenuItemSelectedId;

	public int NumberOfPrimaryTargets;
	public int NumberOfSecondaryTargets;
	public int NumberOfPrimaryTargetsDestroyed;
	public int NumberOfSecondaryTargetsDestroyed;

	/// <summary>
	/// The other name for nukeUsed: the player has fired the nuke.
	/// </summary>
	public bool isNuked
	{
		get { return nukeUsed; }
		set { nukeUsed = value; }
	}

	public bool IsPrimaryLevelComplete
	{
		get { return NumberOfPrimaryTargetsDestroyed >= NumberOfPrimaryTargets; }
	}

	public void setNumberOfPrimaryTargets(int number)
	{
		NumberOfPrimaryTargets = number;
		NumberOfPrimaryTargetsDestroyed = 0;
	}

	public void setNumberOfSecondaryTargets(int number)
	{
		NumberOfSecondaryTargets = number;
		NumberOfSecondaryTargetsDestroyed = 0;
	}

	/// <summary>
	/// Puts the level state back to its starting values, so the next scene starts clean.
	/// GameEndingManager calls it before it loads a scene.
	/// </summary>
	public void ResetLevelState()
	{
		level = 0;
		gameState = -1;
		showControls = false;
		movePlane = false;
		// The intro plays with the player unhurt, as the secondary intro does.
		godMode = true;
		paused = false;
		resumed = false;
		isCalibrated = false;
		launchScud = false;
		nukeUsed = false;
		shakeCamera = false;
		showTargetDestroyed = false;
		isLevelConfirmed = false;
		isMissionStateConfirmed = false;
		IsPlayerAlive = true;
		missionFailMessage = "Mission Failed";
		minutesRemaining = 0;
		secondsRemaining = 0;
		numberOfJetsDestroyed = 0;
		cameraInUse = currentCamSettings;
		currentCamera = null;
		introCam = null;
		calibrationValue = 0;
		calibrationDegree = 0;
		mogaPauseMenuItemId = -1;
		mogaPauseMenuItemSelectedId = -1;
		NumberOfPrimaryTargets = 0;
		NumberOfSecondaryTargets = 0;
		NumberOfPrimaryTargetsDestroyed = 0;
		NumberOfSecondaryTargetsDestroyed = 0;
	}
	#endregion

	#region Settings
	/// <summary>
	/// 1 bird's eye, 2 orthogonal, 3 first person.
	/// </summary>
	public int currentCamSettings = 1;
	/// <summary>
	/// 1 simulator, 2 tilt, 3 joystick.
	/// </summary>
	public int currentControlSettings = 1;
	public bool newTiltJoystick = true;
	public bool oldTilt;
	public bool oldJoystick;
	public bool isSoundFxOn = true;
	public bool isMusicOn = true;
	/// <summary>
	/// 0 English, 1 Russian.
	/// </summary>
	public int playerLanguage;
	public int graphicsQuality = 1;
	public bool graphicsPopupShown;
	public int slectedJetId;
	public int currentSkinInUse;
	private int storedSkin;
	private bool trailerStatus;

	public void SetSimulatorControlsOn()
	{
		currentControlSettings = 1;
	}

	public void SetTiltControlsOn()
	{
		currentControlSettings = 2;
	}

	public void SetJoystickControlsOn()
	{
		currentControlSettings = 3;
	}

	/// <summary>
	/// The camera in use becomes the saved camera setting.
	/// </summary>
	public void StorePauseMenuSettings()
	{
		currentCamSettings = cameraInUse;
	}

	/// <summary>
	/// The skin in use becomes the one SaveDataToFile writes.
	/// </summary>
	public void StoreCurrentSkinInUse()
	{
		storedSkin = currentSkinInUse;
	}

	public bool GetTrailerStatus()
	{
		return trailerStatus;
	}

	public void setTrailerStatus(bool status)
	{
		trailerStatus = status;
	}

	public bool GetMogaStatus()
	{
		return Moga_Input.connected;
	}
	#endregion

	#region Shop
	public bool isStockPurchased = true;
	public bool isCamoflaugePurchased;
	public bool isStylizedPurchased;
	public bool isJetPack_2_Purchased;
	public bool isJetPack_3_Purchased;
	public int gunUpdgradeLevel = 1;
	public int missileUpgradeLevel;
	public int numberOfHealthPacks;
	public int numberOfHealthBags;
	public int numberOfHealthCartons;
	public int numberOfNukes;
	/// <summary>
	/// Raised when a jet pack becomes owned; the main menu clears it once it has hidden the buy
	/// buttons.
	/// </summary>
	public bool resetJetPurchaseButton;
	/// <summary>
	/// Set by a paid store purchase: ads stop showing.
	/// </summary>
	public bool isInappDone;

	/// <summary>
	/// The coins have already been taken by the menu, so the item is granted at once.
	/// </summary>
	public void PurchaseProductWithCoins(string id)
	{
		if (Grant(id))
		{
			SaveDataToFile();
		}
	}

	/// <summary>
	/// Asks the store; only a purchase the store reports paid grants the item.
	/// </summary>
	public void PurchaseProduct(string storeId)
	{
		if (Store.Purchase(storeId) && Grant(storeId))
		{
			isInappDone = true;
			SaveDataToFile();
		}
	}

	/// <summary>
	/// Starts the store and restores what it reports owned. Consumables are used up when bought,
	/// so only items that stay bought come back this way.
	/// </summary>
	public void PurchaseStartupFunctions()
	{
		Store.Start();
		bool restored = false;
		foreach (string id in Store.OwnedProducts())
		{
			restored |= Grant(id);
		}
		if (restored)
		{
			isInappDone = true;
			SaveDataToFile();
		}
	}

	/// <summary>
	/// Grants the item of a coin id or a store id; false for an unknown id. Upgrades never go down.
	/// </summary>
	private bool Grant(string id)
	{
		switch (id)
		{
		case "skin_camouflage": isCamoflaugePurchased = true; break;
		case "skin_stylized": isStylizedPurchased = true; break;
		case "healthpack": case "health_pack": numberOfHealthPacks++; break;
		case "healthbag": case "health_bag": numberOfHealthBags++; break;
		case "healthcarton": case "health_carton": numberOfHealthCartons++; break;
		case "nuke": case "planet_buster": numberOfNukes++; break;
		case "missile_1": missileUpgradeLevel = System.Math.Max(missileUpgradeLevel, 1); break;
		case "missile_2": missileUpgradeLevel = System.Math.Max(missileUpgradeLevel, 2); break;
		case "missile_3": missileUpgradeLevel = System.Math.Max(missileUpgradeLevel, 3); break;
		case "machinegun_2": case "blueshift_laser_upgrade": gunUpdgradeLevel = System.Math.Max(gunUpdgradeLevel, 2); break;
		case "machinegun_3": case "redshift_laser_upgrade": gunUpdgradeLevel = System.Math.Max(gunUpdgradeLevel, 3); break;
		case "space_ship_pack_alpha": isJetPack_2_Purchased = true; resetJetPurchaseButton = true; break;
		case "space_ship_pack_beta": isJetPack_3_Purchased = true; resetJetPurchaseButton = true; break;
		default: return false;
		}
		return true;
	}
	#endregion

	#region Scores and achievements
	private List<int> unlockedAchievements = new List<int>();
	private int bestScore;

	public bool GetAchievementState(int number)
	{
		return unlockedAchievements.Contains(number);
	}

	public void StoreUnlockedAchievementId(int number, string id)
	{
		if (!unlockedAchievements.Contains(number))
		{
			unlockedAchievements.Add(number);
		}
		SaveDataToFile();
		gameServicesManager.getInstance().unlockAchievement(id);
	}

	public void PostAndStoreScoreToLeaderboard(int score)
	{
		if (score > bestScore)
		{
			bestScore = score;
		}
		SaveDataToFile();
		gameServicesManager.getInstance().submitScore(score);
	}
	#endregion

	#region Saves
	private SaveGamePartII partII = new SaveGamePartII();
	private SaveGamePartIII partIII = new SaveGamePartIII();

	/// <summary>
	/// Part I: settings, purchases, upgrades, item counts, skin, trailer flag, achievements and best
	/// score.
	/// </summary>
	public void SaveDataToFile()
	{
		Write("SaveGame.xml", new SaveGame {
			currentCamSettings = currentCamSettings,
			currentControlSettings = currentControlSettings,
			newTiltJoystick = newTiltJoystick,
			oldTilt = oldTilt,
			oldJoystick = oldJoystick,
			isSoundFxOn = isSoundFxOn,
			isMusicOn = isMusicOn,
			playerLanguage = playerLanguage,
			isInappDone = isInappDone,
			isCamoflaugePurchased = isCamoflaugePurchased,
			isStylizedPurchased = isStylizedPurchased,
			isJetPack_2_Purchased = isJetPack_2_Purchased,
			isJetPack_3_Purchased = isJetPack_3_Purchased,
			gunUpdgradeLevel = gunUpdgradeLevel,
			missileUpgradeLevel = missileUpgradeLevel,
			numberOfHealthPacks = numberOfHealthPacks,
			numberOfHealthBags = numberOfHealthBags,
			numberOfHealthCartons = numberOfHealthCartons,
			numberOfNukes = numberOfNukes,
			currentSkinInUse = storedSkin,
			trailerStatus = trailerStatus,
			unlockedAchievements = unlockedAchievements,
			bestScore = bestScore });
	}

	public void SaveDataToObjectPartII()
	{
		partII.graphicsPopupShown = graphicsPopupShown;
		partII.graphicsQuality = graphicsQuality;
	}

	/// <summary>
	/// The settings screen calls this without SaveDataToObjectPartII, so the object is filled here
	/// too and the file always gets the current values.
	/// </summary>
	public void SaveDataToFileSaveGamePartII()
	{
		SaveDataToObjectPartII();
		Write("SaveGamePartII.xml", partII);
	}

	public void SaveDataToObjectPartIII()
	{
		partIII.slectedJetId = slectedJetId;
	}

	public void SaveDataToFileSaveGamePartIII()
	{
		SaveDataToObjectPartIII();
		Write("SaveGamePartIII.xml", partIII);
	}

	/// <summary>
	/// Reads the three files; a missing or unreadable file leaves its values as they are.
	/// </summary>
	public void loadValues()
	{
		SaveGame save = Read<SaveGame>("SaveGame.xml");
		if (save != null)
		{
			currentCamSettings = save.currentCamSettings;
			currentControlSettings = save.currentControlSettings;
			newTiltJoystick = save.newTiltJoystick;
			oldTilt = save.oldTilt;
			oldJoystick = save.oldJoystick;
			isSoundFxOn = save.isSoundFxOn;
			isMusicOn = save.isMusicOn;
			playerLanguage = save.playerLanguage;
			isInappDone = save.isInappDone;
			isCamoflaugePurchased = save.isCamoflaugePurchased;
			isStylizedPurchased = save.isStylizedPurchased;
			isJetPack_2_Purchased = save.isJetPack_2_Purchased;
			isJetPack_3_Purchased = save.isJetPack_3_Purchased;
			gunUpdgradeLevel = save.gunUpdgradeLevel;
			missileUpgradeLevel = save.missileUpgradeLevel;
			numberOfHealthPacks = save.numberOfHealthPacks;
			numberOfHealthBags = save.numberOfHealthBags;
			numberOfHealthCartons = save.numberOfHealthCartons;
			numberOfNukes = save.numberOfNukes;
			currentSkinInUse = storedSkin = save.currentSkinInUse;
			trailerStatus = save.trailerStatus;
			unlockedAchievements = save.unlockedAchievements;
			bestScore = save.bestScore;
		}
		SaveGamePartII saveII = Read<SaveGamePartII>("SaveGamePartII.xml");
		if (saveII != null)
		{
			partII = saveII;
			graphicsPopupShown = saveII.graphicsPopupShown;
			graphicsQuality = saveII.graphicsQuality;
		}
		SaveGamePartIII saveIII = Read<SaveGamePartIII>("SaveGamePartIII.xml");
		if (saveIII != null)
		{
			partIII = saveIII;
			slectedJetId = saveIII.slectedJetId;
		}
	}

	private static void Write<T>(string file, T data)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = new FileStream(Path.Combine(Application.persistentDataPath, file), FileMode.Create))
		{
			new XmlSerializer(typeof(T)).Serialize(stream, data);
		}
	}

	private static T Read<T>(string file) where T : class
	{
		try
		{
			using (FileStream stream = File.OpenRead(Path.Combine(Application.persistentDataPath, file)))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}
		catch (System.Exception)
		{
			return null;
		}
	}
	#endregion
}

/// <summary>
/// SaveGame.xml: settings, purchases, upgrades, item counts, skin, trailer flag, achievements and
/// best score.
/// </summary>
public class SaveGame
{
	public int currentCamSettings;
	public int currentControlSettings;
	public bool newTiltJoystick;
	public bool oldTilt;
	public bool oldJoystick;
	public bool isSoundFxOn;
	public bool isMusicOn;
	public int playerLanguage;
	public bool isInappDone;
	public bool isCamoflaugePurchased;
	public bool isStylizedPurchased;
	public bool isJetPack_2_Purchased;
	public bool isJetPack_3_Purchased;
	public int gunUpdgradeLevel;
	public int missileUpgradeLevel;
	public int numberOfHealthPacks;
	public int numberOfHealthBags;
	public int numberOfHealthCartons;
	public int numberOfNukes;
	public int currentSkinInUse;
	public bool trailerStatus;
	public List<int> unlockedAchievements = new List<int>();
	public int bestScore;
}

/// <summary>
/// SaveGamePartII.xml: the graphics popup and quality.
/// </summary>
public class SaveGamePartII
{
	public bool graphicsPopupShown;
	public int graphicsQuality;
}

/// <summary>
/// SaveGamePartIII.xml: the selected jet.
/// </summary>
public class SaveGamePartIII
{
	public int slectedJetId;
}
