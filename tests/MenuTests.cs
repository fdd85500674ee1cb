// The main menu's jobs 1, 2, 3, 9, 10, 11, 12 and 13 (../shared/DESIGN.md): launch, instructions and
// about, settings, level select, game services, Facebook, the quit dialog, and the date recorded on
// pause and quit; driven through the start command's Host with taps, keys and waits.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests start with Launch and then check one of several results: the screen text that Run
/// returns, PlayerPrefs, the stats fields, the save files in the data directory, or what the game
/// prints to the console.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>A first launch up to the main menu: one tap after 3 s closes the graphics popup, the next
	/// the day's reward.</summary>
	string Launch()
	{
		// Waiting 3.5 s passes the three seconds before the popup accepts a tap. The first tap
		// closes the graphics popup and the second closes the reward, and the returned text is the
		// screen 0.2 s later.
		Start();
		return Run("wait 3.5", "tap 640 360", "tap 640 360", "wait 0.2");
	}

	/// <summary>What the game prints while the action runs.</summary>
	static string Printed(Action action)
	{
		// Console output goes into a StringWriter while the action runs. The finally restores the
		// previous writer, so an action that throws or fails an assertion does not leave later
		// output going into this buffer.
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>Stores the date the daily reward reads as if the last session had been days ago.</summary>
	static void LastSessionDaysAgo(int days)
	{
		// Going back from today rather than now gives a date at midnight. For example, days = 1
		// stores yesterday's year, month and day, and the loop zeroes the hour, minute and second
		// prefs.
		DateTime then = DateTime.Today.AddDays(-days);
		PlayerPrefs.SetInt("current_year", then.Year);
		PlayerPrefs.SetInt("current_month", then.Month);
		PlayerPrefs.SetInt("current_days", then.Day);
		foreach (string unit in new[] { "hour", "min", "sec" }) PlayerPrefs.SetInt("current_" + unit, 0);
		PlayerPrefs.Save();
	}

	string SaveFile(string name)
	{
		// Reads the file as written to disk in the test's data directory, not the in-memory stats,
		// so the assertions show what was actually saved.
		return File.ReadAllText(Path.Combine(data, name));
	}

	/// <summary>
	/// A getter, so Script is called each time Menu is read rather than one instance being kept.
	/// </summary>
	MainMenuGuiManager Menu { get { return Script<MainMenuGuiManager>(); } }

	// ---- job 1: launch ----

	[Fact]
	public void FirstLaunch_ShowsPopupRewardAndTrailer_ATapAfterThreeSecondsDismisses()
	{
		string screen = null;
		// Start runs inside Printed so the PlayMovie line printed during launch is captured. The
		// tap at one second comes before three seconds have passed, so the popup and the reward
		// are both still on screen.
		string printed = Printed(() => { Start(); screen = Run("wait 1", "tap 640 360"); });
		Assert.Contains("PlayMovie: Trailer.mp4", printed);
		Assert.Contains("texture graphicsPopup", screen);
		Assert.Contains("texture dailyRewardGuiTexture = rewardsTextures_0", screen);
		// a fresh install's grant alone (the default date lies years back)
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		// Both counters start at one on the first grant.
		Assert.Equal(1, PlayerPrefs.GetInt("cDaysPlayed"));
		Assert.Equal(1, PlayerPrefs.GetInt("consecutive"));

		// Another 2.5 s takes the total past three seconds, so this tap is accepted, but it closes
		// only the popup.
		screen = Run("wait 2.5", "tap 640 360", "wait 0.2");
		Assert.DoesNotContain("graphicsPopup", screen);
		Assert.Contains("texture dailyRewardGuiTexture", screen);  // the popup's tap leaves the reward up
		// The second tap closes the reward, and the popup's shown flag is then found in the second
		// save file.
		screen = Run("tap 640 360", "wait 0.2");
		Assert.DoesNotContain("rewardGuiTextures", screen);
		Assert.DoesNotContain("dailyRewardGuiTexture", screen);
		Assert.Contains("<graphicsPopupShown>true</graphicsPopupShown>", SaveFile("SaveGamePartII.xml"));

		// the trailer plays once a run: the menu loaded again from a level does not replay it
		printed = Printed(() => { host.Start("MainMenu"); Run("wait 0.2"); });
		Assert.DoesNotContain("PlayMovie", printed);
	}

	[Fact]
	public void SecondLaunchSameDay_ReadsSavesAndPrefs_MenuAtOnce()
	{
		// Launch has already granted today's reward and saved the popup flag, so the second Start
		// shows neither and the coin count stays at 10.
		Launch();
		Start();
		string screen = Run("wait 0.1");
		Assert.DoesNotContain("graphicsPopup", screen);
		Assert.DoesNotContain("dailyRewardGuiTexture", screen);
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		Assert.Contains("text numberOfCoins = \": 10\"", Run("tap hangarButton"));
	}

	[Fact]
	public void RewardScreenWithoutPopup_OnlyATapAfterOneSecondClosesIt()
	{
		// A new Host over the same data directory, the popup flag saved, one consecutive day and a
		// session one day old together model a return visit the next day, started without Launch.
		host = new Host(data);
		stats.graphicsPopupShown = true;
		stats.SaveDataToFileSaveGamePartII();
		PlayerPrefs.SetInt("cDaysPlayed", 1);
		PlayerPrefs.SetInt("consecutive", 1);
		LastSessionDaysAgo(1);
		host.Start("MainMenu");

		// An immediate tap leaves the reward up, now texture 1, because the tap comes before the
		// one second has passed.
		string screen = Run("tap 640 360");
		Assert.Contains("texture dailyRewardGuiTexture = rewardsTextures_1", screen);
		// After one second the tap closes the reward, and the instructions button then responds,
		// which shows nothing else was waiting behind it.
		screen = Run("wait 1", "tap 640 360");
		Assert.DoesNotContain("dailyRewardGuiTexture", screen);
		Assert.DoesNotContain("rewardGuiTextures", screen);
		Assert.Contains("texture instructionsScreen", Run("tap instructionsButton"));
	}

	// ---- job 2: instructions and about ----

	[Theory]
	[InlineData("instructionsButton", "instructionsScreen")]
	[InlineData("aboutUsButton", "aboutUsScreen")]
	public void InfoScreen_OpensAndBackReturns(string button, string page)
	{
		Launch();
		string screen = Run("tap " + button);
		Assert.Contains("texture " + page, screen);
		Assert.Contains("texture back", screen);
		Assert.DoesNotContain("newGameButton", screen);
		// After Back, the page and its back texture are gone and the main-screen buttons are drawn
		// again.
		screen = Run("tap back");
		Assert.DoesNotContain(page, screen);
		Assert.DoesNotContain("texture back", screen);
		Assert.Contains("texture newGameButton", screen);
		Assert.Contains("texture settingsButton", screen);
	}

	// ---- job 3: settings ----

	[Fact]
	public void Settings_ByTouch_SavedOnBack_SurviveANewRun()
	{
		Launch();
		string screen = Run("tap settingsButton", "wait 0.1");
		Assert.Contains("texture joystickOn = joystickOff", screen);
		Assert.Contains("texture simulatorOn = simulatorOn", screen);
		Assert.DoesNotContain("newGameButton", screen);
		// Each tap flips one setting. Music off sets the music source's volume to zero at once,
		// before Back is tapped.
		Run("tap joystickOn", "tap firstPersonOn", "tap soundFxOn", "tap musicOn", "tap graphicsHigh", "wait 0.1");
		Assert.Equal(0f, Menu.musicFileSource.volume);
		Assert.Contains("texture newGameButton", Run("tap back"));

		// A new run reads back what Back saved: control 3 (joystick, with the old joystick flag),
		// camera 3 (first person), both sounds off and quality 0 (low), matching the textures
		// checked below.
		Start();
		Assert.Equal(3, stats.currentControlSettings);
		Assert.True(stats.oldJoystick);
		Assert.Equal(3, stats.currentCamSettings);
		Assert.False(stats.isSoundFxOn);
		Assert.False(stats.isMusicOn);
		Assert.Equal(0, stats.graphicsQuality);
		screen = Run("tap settingsButton", "wait 0.1");
		Assert.Contains("texture joystickOn = joystickOn", screen);
		Assert.Contains("texture simulatorOn = simulatorOff", screen);
		Assert.Contains("texture tiltOn = tiltOff", screen);
		Assert.Contains("texture firstPersonOn = firstPersonOn", screen);
		Assert.Contains("texture birdsEyeOn = birdsEyeOff", screen);
		Assert.Contains("texture soundFxOn = soundFxOff", screen);
		Assert.Contains("texture musicOn = musicOff", screen);
		Assert.Contains("texture graphicsHigh = graphicsLow", screen);
	}

	[Fact]
	public void Settings_ByGamepadCursor_WrapsBothWays()
	{
		Launch();
		// Key b presses the item under the cursor, which starts on item 0. Pressing it sets
		// control 3, the joystick.
		Run("tap settingsButton", "key b");
		Assert.Equal(3, stats.currentControlSettings);
		Run("key left", "key b");                      // 0 wraps to 7: music
		Assert.False(stats.isMusicOn);
		Run("key right", "key right", "key b");        // 7 wraps to 0, then 1: tilt
		Assert.Equal(2, stats.currentControlSettings);
		Run("key right", "key right", "key right", "key b"); // 4: orthogonal
		// Camera 2 is the orthogonal view chosen at cursor position 4.
		Assert.Equal(2, stats.cameraInUse);

		// the next run's settings screen starts from the tilt and orthogonal choices saved on Back
		Run("tap back");
		// The new run keeps tilt and orthogonal, music stays off from the earlier press, and
		// cameraInUse is still 2.
		Start();
		string screen = Run("tap settingsButton", "wait 0.1");
		Assert.Contains("texture tiltOn = tiltOn", screen);
		Assert.Contains("texture joystickOn = joystickOff", screen);
		Assert.Contains("texture simulatorOn = simulatorOff", screen);
		Assert.Contains("texture orthogonalOn = orthogonalOn", screen);
		Assert.Contains("texture birdsEyeOn = birdsEyeOff", screen);
		Assert.Contains("texture firstPersonOn = firstPersonOff", screen);
		Assert.Contains("texture musicOn = musicOff", screen);
		Assert.Equal(2, stats.cameraInUse);
	}

	// ---- job 9: level select ----

	[Fact]
	public void LevelSelect_CampaignModelLoadsItsLevelBehindTheLoadingScreen()
	{
		Launch();
		// The level select uses the menu camera and shows the mode models 11 and 13, with no
		// campaign model.
		string screen = Run("tap newGameButton");
		Assert.Contains("cameras: menuCam", screen);
		Assert.Contains("model 11 at", screen);
		Assert.Contains("model 13 at", screen);
		Assert.DoesNotContain("model 1 at", screen);
		Assert.DoesNotContain("newGameButton", screen);

		// Model 12 opens the campaign, which shows models 1 to 10 without the loading screen and
		// hides model 12 itself.
		screen = Run("tap 12");
		Assert.DoesNotContain("loadingScreen", screen);
		Assert.DoesNotContain("model 12 at", screen);
		for (int i = 1; i <= 10; i++) Assert.Contains("model " + i + " at", screen);

		// The object is taken before the tap, so the assertion reads this same object after Level3
		// has loaded.
		GameObject loading = Menu.loadingScreen.gameObject;
		Run("tap 3");
		Assert.True(loading.activeSelf);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	/// <summary>
	/// Model 13 loads Level12, so a model's number and its scene name can differ.
	/// </summary>
	[Theory]
	[InlineData("11", "Level11")]
	[InlineData("13", "Level12")]
	public void LevelSelect_ModeModelLoadsItsScene(string model, string scene)
	{
		Launch();
		Run("tap newGameButton", "tap " + model);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelect_DragScrollsWithinItsEnds_BackResetsThenLeaves()
	{
		Launch();
		Run("tap newGameButton", "tap 12");
		Transform models = Menu.obj;
		Run("drag 0 100 1000 100");                 // already at the left end
		Assert.Equal(22.2f, models.position.x, 3);
		Run("drag 1000 100 0 100");                 // ten moves of 100 px, 0.1 each
		Assert.Equal(23.2f, models.position.x, 2);
		// Four more such drags would add 4.0 and reach 27.2, but the position stops at the right
		// end, about 25.9.
		for (int i = 0; i < 4; i++) Run("drag 1000 100 0 100");
		Assert.InRange(models.position.x, 25.85f, 25.96f);

		// The first Back returns x to 22.2 and shows the first page with model 12 again. The
		// second Back leaves for the main screen with no models drawn.
		string screen = Run("tap back");
		Assert.Equal(22.2f, models.position.x, 3);
		Assert.Contains("model 12 at", screen);
		Assert.DoesNotContain("model 3 at", screen);
		screen = Run("tap back");
		Assert.Contains("texture newGameButton", screen);
		Assert.DoesNotContain("model ", screen);
	}

	[Fact]
	public void LevelSelect_ATouchEndingOnAnotherModelLoadsNothing()
	{
		Launch();
		// The touch starts on model 12's place and ends 187 px to the right, so the release
		// selects nothing and MainMenu stays loaded.
		Run("tap newGameButton", "tap 12", "drag 640 497 827 497");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	// ---- job 10: game services ----

	static void SignedOutOfGameServices()
	{
		// Sets the private static instance field to null by reflection, so the test starts with no
		// game-services instance, which is the signed-out state.
		typeof(gameServicesManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	[Fact]
	public void LeaderboardAndAchievements_SignInFirst_ThenShow()
	{
		SignedOutOfGameServices();
		Launch();
		// With no instance, the first tap only signs in and shows no achievements. Later taps show
		// the leaderboard and the achievements.
		string printed = Printed(() => Run("tap achievement"));
		Assert.Contains("Game services: signed in", printed);
		Assert.DoesNotContain("Achievements:", printed);
		printed = Printed(() => Run("tap leaderBoard", "tap achievement"));
		Assert.Contains("Leaderboard: best score", printed);
		Assert.Contains("Achievements: none unlocked", printed);
	}

	[Fact]
	public void GoogleSignIn_OnlyFromTheMainScreen()
	{
		SignedOutOfGameServices();
		Launch();
		// The button's position is taken on the main screen and then tapped directly while the
		// instructions screen is up, where the tap does not sign in.
		Vector2 button = host.Locate("googleServices");
		Run("tap instructionsButton");
		Assert.DoesNotContain("signed in", Printed(() => host.Tap(button)));
		Run("tap back");
		Assert.Contains("Game services: signed in", Printed(() => Run("tap googleServices")));
		Assert.True(gameServicesManager.getInstance().isUserLoggedIn());
	}

	// ---- job 11: Facebook ----

	[Fact]
	public void Facebook_LoginThenLikeUsOpensThePageOnce()
	{
		Launch();
		string screen = null;
		// After login the Facebook button is replaced by the logged-in text.
		string printed = Printed(() => screen = Run("tap facebook", "wait 0.1"));
		Assert.Contains("Facebook: logged in", printed);
		Assert.DoesNotContain("texture facebook", screen);
		Assert.DoesNotContain("overlay", screen);  // it covers the screen only while the login runs
		Assert.Contains("text loggedIn", screen);

		// The like-us button appears once the main screen is drawn again by going to instructions
		// and back.
		Assert.Contains("texture likeUs", Run("tap instructionsButton", "tap back"));
		// Like us opens the app page and, 1.2 s later with the app still running, the web page. A
		// second tap opens neither page.
		printed = Printed(() => Run("tap likeUs", "wait 1.2"));
		Assert.Contains("OpenURL: fb://page/", printed);
		Assert.Contains("OpenURL: https://", printed);
		Assert.DoesNotContain("OpenURL", Printed(() => Run("tap likeUs", "wait 1.2")));

		// the app left for the social app within the second: the web page is not opened as well
		Launch();
		// The login is repeated in the new run so that the like-us button is shown again.
		Run("tap facebook", "tap instructionsButton", "tap back");
		printed = Printed(() => Run("tap likeUs", "pause", "wait 1.2"));
		Assert.Contains("OpenURL: fb://page/", printed);
		Assert.DoesNotContain("OpenURL: https://", printed);
	}

	// ---- job 12: the quit dialog ----

	[Fact]
	public void QuitDialog_NoClosesIt_OnlyItsButtonsWorkMeanwhile()
	{
		Launch();
		// Escape on the main screen opens the dialog. While the dialog is up, New Game leaves the
		// hangar camera in place instead of switching to the menu camera.
		string screen = Run("key escape");
		Assert.Contains("texture closeGame", screen);
		Assert.Contains("texture yes", screen);
		Assert.Contains("texture no", screen);
		Assert.Contains("cameras: hangarCam", Run("tap newGameButton"));

		// No closes the dialog without ending the host, and New Game works again.
		screen = Run("tap no");
		Assert.DoesNotContain("closeGame", screen);
		Assert.False(host.Ended);
		Assert.Contains("cameras: menuCam", Run("tap newGameButton"));
	}

	[Fact]
	public void QuitDialog_YesSavesResetsTrailerAndQuits()
	{
		Launch();
		// Yes ends the host and saves trailerStatus as false, which makes the next Start play the
		// trailer again.
		Run("key escape", "tap yes");
		Assert.True(host.Ended);
		Assert.Contains("<trailerStatus>false</trailerStatus>", SaveFile("SaveGame.xml"));
		Assert.Contains("PlayMovie: Trailer.mp4", Printed(() => { Start(); Run("wait 0.1"); }));
	}

	[Fact]
	public void QuitDialog_EscapeOffTheMainScreenOpensNothing()
	{
		Launch();
		// Escape on the instructions screen leaves that screen up and opens no dialog.
		string screen = Run("tap instructionsButton", "key escape");
		Assert.DoesNotContain("closeGame", screen);
		Assert.Contains("texture instructionsScreen", screen);

		// the back key leaves settings for the main screen, and opens no quit dialog on the way
		screen = Run("tap back", "tap settingsButton", "key escape");
		Assert.DoesNotContain("closeGame", screen);
		Assert.Contains("texture newGameButton", screen);
	}

	// ---- job 13: the date on pause and quit ----

	[Theory]
	[InlineData("pause")]
	[InlineData("quit")]
	public void PauseAndQuit_RecordTodaySoTheNextRunGrantsNoReward(string command)
	{
		Launch();
		int coins = PlayerPrefs.GetInt("coins");
		// Yesterday is stored after launch. The pause or quit command has to write today over it,
		// or the next Start would show the reward and add coins.
		LastSessionDaysAgo(1);
		Run(command);

		Start();
		string screen = Run("wait 0.1");
		Assert.DoesNotContain("dailyRewardGuiTexture", screen);
		Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
	}
}
