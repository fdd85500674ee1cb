// The rules the jobs rest on: GameStatistics' saves, the shop's product ids, the daily reward's
// branches, Comunicator's countdown and the level-state reset between levels.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	/// <summary>A new run on this test's data folder, without a scene: a fresh GameStatistics reads the saves.</summary>
	GameStatistics NewRun()
	{
		host = new Host(data);
		return stats;
	}

	/// <summary>What the shop grants, one key=value each.</summary>
	static string Owned(GameStatistics s)
	{
		return "camo=" + s.isCamoflaugePurchased + " stylized=" + s.isStylizedPurchased + " pack=" + s.numberOfHealthPacks
			+ " bag=" + s.numberOfHealthBags + " carton=" + s.numberOfHealthCartons + " nuke=" + s.numberOfNukes
			+ " missile=" + s.missileUpgradeLevel + " gun=" + s.gunUpdgradeLevel + " jet2=" + s.isJetPack_2_Purchased
			+ " jet3=" + s.isJetPack_3_Purchased + " reset=" + s.resetJetPurchaseButton;
	}

	const string Nothing = "camo=False stylized=False pack=0 bag=0 carton=0 nuke=0 missile=0 gun=1 jet2=False jet3=False reset=False";

	/// <summary>Nothing, with the given key=value pairs changed.</summary>
	static string With(string changes)
	{
		string owned = " " + Nothing + " ";
		foreach (string change in changes.Split(' '))
		{
			string key = change.Substring(0, change.IndexOf('=') + 1);
			int at = owned.IndexOf(" " + key) + 1;
			owned = owned.Substring(0, at) + change + owned.Substring(owned.IndexOf(' ', at));
		}
		return owned.Trim();
	}

	// ---- saves ----

	[Fact]
	public void SavesAreReadBackByANewRun()
	{
		GameStatistics s = NewRun();
		s.currentCamSettings = 3;
		s.SetJoystickControlsOn();
		s.isSoundFxOn = false;
		s.isMusicOn = false;
		s.playerLanguage = 1;
		s.numberOfNukes = 2;
		s.setTrailerStatus(true);
		s.currentSkinInUse = 5;
		s.StoreCurrentSkinInUse();
		// a skin previewed but not stored is not the one saved
		s.currentSkinInUse = 7;
		s.PurchaseProductWithCoins("missile_2");
		s.PostAndStoreScoreToLeaderboard(120);
		s.PostAndStoreScoreToLeaderboard(80);
		s.graphicsPopupShown = true;
		s.graphicsQuality = 2;
		s.SaveDataToObjectPartII();
		s.SaveDataToFileSaveGamePartII();
		s.slectedJetId = 4;
		s.SaveDataToObjectPartIII();
		s.SaveDataToFileSaveGamePartIII();
		s.StoreUnlockedAchievementId(1, "achievement_level_1");

		GameStatistics r = NewRun();
		Assert.NotSame(s, r);
		Assert.Equal((3, 3, false, false, 1), (r.currentCamSettings, r.currentControlSettings, r.isSoundFxOn, r.isMusicOn, r.playerLanguage));
		Assert.Equal(With("nuke=2 missile=2"), Owned(r));
		Assert.Equal((true, 5, true, false), (r.GetTrailerStatus(), r.currentSkinInUse, r.GetAchievementState(1), r.GetAchievementState(6)));
		Assert.Equal((true, 2, 4), (r.graphicsPopupShown, r.graphicsQuality, r.slectedJetId));
		Assert.Contains("<bestScore>120</bestScore>", File.ReadAllText(Path.Combine(data, "SaveGame.xml")));
	}

	[Theory]
	[InlineData(null)]
	[InlineData("<?xml version=\"1.0\"?><SaveGame><currentCamSettings>3</curr")]
	public void AMissingOrUnreadableSaveLeavesFirstLaunchValues(string saveGame)
	{
		Directory.CreateDirectory(data);
		if (saveGame != null) File.WriteAllText(Path.Combine(data, "SaveGame.xml"), saveGame);
		File.WriteAllText(Path.Combine(data, "SaveGamePartIII.xml"), "not xml");
		File.WriteAllText(Path.Combine(data, "SaveGamePartII.xml"), "<?xml version=\"1.0\"?><SaveGamePartII><graphicsPopupShown>true</graphicsPopupShown><graphicsQuality>0</graphicsQuality></SaveGamePartII>");

		Start();
		Assert.Equal((1, 1, true, true, true, 0), (stats.currentCamSettings, stats.currentControlSettings, stats.newTiltJoystick, stats.isSoundFxOn, stats.isMusicOn, stats.playerLanguage));
		Assert.Equal(Nothing, Owned(stats));
		Assert.Equal((true, false, 0, 0), (stats.isStockPurchased, stats.isInappDone, stats.currentSkinInUse, stats.slectedJetId));
		// the readable part still loads, and the menu runs
		Assert.Equal((true, 0), (stats.graphicsPopupShown, stats.graphicsQuality));
		Assert.Contains("texture newGameButton", Run("wait 4", "tap 640 360", "wait 1"));
	}

	// ---- the shop's ids ----

	[Theory]
	[InlineData("skin_camouflage", "skin_camouflage", "camo=True")]
	[InlineData("skin_stylized", "skin_stylized", "stylized=True")]
	[InlineData("healthpack", "health_pack", "pack=1")]
	[InlineData("healthbag", "health_bag", "bag=1")]
	[InlineData("healthcarton", "health_carton", "carton=1")]
	[InlineData("nuke", "planet_buster", "nuke=1")]
	[InlineData("missile_1", "missile_1", "missile=1")]
	[InlineData("missile_2", "missile_2", "missile=2")]
	[InlineData("missile_3", "missile_3", "missile=3")]
	[InlineData("machinegun_2", "blueshift_laser_upgrade", "gun=2")]
	[InlineData("machinegun_3", "redshift_laser_upgrade", "gun=3")]
	[InlineData("space_ship_pack_alpha", "space_ship_pack_alpha", "jet2=True reset=True")]
	[InlineData("space_ship_pack_beta", "space_ship_pack_beta", "jet3=True reset=True")]
	public void EachProductIdGrantsItsItemWithCoinsOrWhenTheStoreReportsItPaid(string coinId, string storeId, string grants)
	{
		string granted = With(grants);
		// resetJetPurchaseButton is the menu's signal for this run, not saved
		string saved = With(grants.Replace(" reset=True", ""));

		NewRun().PurchaseProductWithCoins(coinId);
		Assert.Equal(granted, Owned(stats));
		Assert.Equal((saved, false), (Owned(NewRun()), stats.isInappDone));

		Directory.Delete(data, true);
		GameStatistics s = NewRun();
		s.PurchaseProduct(storeId);
		Assert.Equal(Nothing, Owned(s));
		Assert.False(s.isInappDone);
		Assert.False(File.Exists(Path.Combine(data, "SaveGame.xml")));

		Store.MarkPaidForTest(storeId);
		s.PurchaseProduct(storeId);
		Assert.Equal((granted, true), (Owned(s), s.isInappDone));
		Assert.Equal((saved, true), (Owned(NewRun()), stats.isInappDone));
	}

	// ---- the daily reward ----

	/// <summary>Last played daysAgo days before today (-1: never), with those streak counters and
	/// coins; then the main menu starts.</summary>
	[Theory]
	[InlineData(-1, 0, 0, 0, 10, 1, 1, "rewardsTextures_0", 0)]   // first launch: day 1 once
	[InlineData(0, 3, 3, 100, 100, 3, 3, null, 0)]                 // same day: nothing
	[InlineData(1, 1, 1, 100, 300, 2, 2, "rewardsTextures_1", 1)]  // next day: the streak's day 2
	[InlineData(1, 6, 6, 100, 300, 7, 1, "rewardsTextures_6", 6)]  // next day: day 7, the streak wraps to 1
	[InlineData(1, 7, 3, 100, 300, 7, 4, "day2Done", 3)]           // next day after a full week
	[InlineData(1, 3, 1, 100, 300, 3, 2, "day2Done", 1)]           // next day, counters apart since a missed day
	[InlineData(2, 3, 3, 100, 110, 3, 1, "rewardsTextures_0", 0)]  // a missed day: back to day 1
	public void DailyReward(int daysAgo, int daysPlayed, int consecutive, int coins, int coinsAfter, int daysPlayedAfter, int consecutiveAfter, string shown, int slot)
	{
		host = new Host(data);
		if (daysAgo >= 0)
		{
			DateTime last = DateTime.Today.AddDays(-daysAgo);
			PlayerPrefs.SetInt("current_year", last.Year);
			PlayerPrefs.SetInt("current_month", last.Month);
			PlayerPrefs.SetInt("current_days", last.Day);
			foreach (string unit in new[] { "hour", "min", "sec" }) PlayerPrefs.SetInt("current_" + unit, 0);
			PlayerPrefs.SetInt("cDaysPlayed", daysPlayed);
			PlayerPrefs.SetInt("consecutive", consecutive);
			PlayerPrefs.SetInt("coins", coins);
			PlayerPrefs.Save();
		}
		host.Start("MainMenu");
		string screen = Run("wait 0.1");

		Assert.Equal((coinsAfter, daysPlayedAfter, consecutiveAfter), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("cDaysPlayed"), PlayerPrefs.GetInt("consecutive")));
		string[] saved = File.ReadAllLines(Path.Combine(data, "PlayerPrefs.txt"));
		Assert.Contains("coins=" + coinsAfter, saved);
		Assert.Contains("consecutive=" + consecutiveAfter, saved);
		Assert.Contains("current_days=" + DateTime.Today.Day, saved);
		if (shown == null)
		{
			Assert.DoesNotContain("dailyRewardGuiTexture", screen);
			return;
		}
		Assert.Contains("texture dailyRewardGuiTexture = " + shown + " ", screen);
		Assert.Equal(Host.Find("rewardGuiTextures_" + slot).transform.position, Host.Find("dailyRewardGuiTexture").transform.position);
		// the reward screen holds the menu until a tap after the popup's closes it
		Assert.DoesNotContain("texture dailyRewardGuiTexture", Run("wait 4", "tap 640 360", "tap 640 360", "wait 0.5"));
	}

	// ---- the countdown ----

	/// <summary>Minutes and seconds left, seconds borrowing a minute; the scud is launched once they read
	/// 0 and at most 1, whatever the budget's leftover seconds.</summary>
	[Theory]
	[InlineData(150, 100, 0, 50, false)]   // 2:30, 1:40 gone
	[InlineData(150, 148.5, 0, 2, false)]  // two seconds shown: still running
	[InlineData(150, 149.5, 0, 1, true)]   // one second shown: the scud goes
	public void CountdownBorrowsAMinuteAndLaunchesTheScudAtOneSecond(int primarySeconds, double elapsed, int minutes, int seconds, bool scud)
	{
		Start("1");
		Script<Comunicator>().primarySeconds = primarySeconds;
		string screen = Run("tap calibrateButton", "wait " + elapsed.ToString(System.Globalization.CultureInfo.InvariantCulture));

		Assert.Equal((minutes, seconds, scud), (stats.minutesRemaining, stats.secondsRemaining, stats.launchScud));
		Assert.Equal(scud, screen.Contains("cameras: endingCamScudLaunch"));
		// the scud sequence hides the HUD
		if (!scud) Assert.Contains("text topRightMessage = \"Time  -  " + minutes + ":" + seconds + "\"", screen);
	}

	// ---- the level-state reset ----

	/// <summary>After a mission the ending button loads the next scene clean: no flag of the last
	/// mission carries over (a dead player or a confirmed mission would end the new one at once).</summary>
	[Theory]
	[InlineData(true, "nextLevelButton", "Level4")]
	[InlineData(false, "restartButton", "Level3")]
	public void AfterAMissionTheNextLevelStartsClean(bool complete, string button, string next)
	{
		Start("3");
		Run("tap calibrateButton", "wait 6");
		stats.shakeCamera = true;
		stats.showTargetDestroyed = true;
		if (complete)
		{
			stats.NumberOfPrimaryTargetsDestroyed = 1;
			Run("wait 6");
			stats.NumberOfSecondaryTargetsDestroyed = 1;
			stats.nukeUsed = true;
		}
		else
		{
			stats.IsPlayerAlive = false;
		}
		Assert.Contains(complete ? "Mission Complete" : "Mission Failed", Run("wait 1"));
		Assert.True(stats.isMissionStateConfirmed);

		string screen = Run("tap " + button, "wait 0.5");
		Assert.StartsWith("-- " + next + " ", screen);
		Assert.Contains("texture calibrateButton", screen);
		Assert.DoesNotContain("texture restartButton", screen);
		Assert.DoesNotContain("texture nextLevelButton", screen);
		Assert.DoesNotContain("Mission", screen);
		Assert.Equal((-1, false, false, false), (stats.gameState, stats.isMissionStateConfirmed, stats.isLevelConfirmed, stats.launchScud));
		Assert.Equal((false, false, false, true), (stats.nukeUsed, stats.shakeCamera, stats.showTargetDestroyed, stats.IsPlayerAlive));
		Assert.Equal(("Mission Failed", 1, 0, 0), (stats.missionFailMessage, stats.NumberOfPrimaryTargets, stats.NumberOfPrimaryTargetsDestroyed, stats.NumberOfSecondaryTargetsDestroyed));

		// and it plays: calibrated, it runs rather than ending at once
		Run("tap calibrateButton", "wait 2");
		Assert.Equal((1, false), (stats.gameState, stats.isMissionStateConfirmed));
	}
}
