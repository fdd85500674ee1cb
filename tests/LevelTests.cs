// The level scenes' jobs (DESIGN.md 14 to 26), played through the host's commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the level scenes through the host's commands and checks the printed screen, GameStatistics
/// fields, the SaveGame.xml read back by SaveFile and the console lines caught by Printed. A test
/// either starts a level straight away or first writes saves with Saved, which the host's start
/// then finds in the same data folder. Play calibrates and skips the intro so the game runs on
/// closeCam. Several tests set Comunicator or GameStatistics fields between commands, so the frames
/// that follow react to those values. Missile builds a missile object by hand for the missile
/// tests.
/// </summary>
public class LevelTests : GameTest
{
	/// <summary>Saves made before the run, as an earlier run of the game would have left them.</summary>
	void Saved(Action<GameStatistics> change)
	{
		// The folder must exist before the save files are written into it.
		Directory.CreateDirectory(data);
		// Set before saving because SaveFile later reads SaveGame.xml from data, so the saves have
		// to land in that folder.
		Application.persistentDataPath = Path.GetFullPath(data);
		// The reset comes before change, so the change is made on the instance that stats returns
		// after the reset.
		GameStatistics.ResetInstance();
		change(stats);
		// Both files are written: the HangarTests show slectedJetId kept in SaveGamePartIII.xml
		// and the other fields in SaveGame.xml.
		stats.SaveDataToFile();
		stats.SaveDataToFileSaveGamePartIII();
	}

	SaveGame SaveFile()
	{
		// The using block closes the file before the game writes it again; a missing file makes
		// File.OpenRead throw, which fails the test.
		using (FileStream file = File.OpenRead(Path.Combine(data, "SaveGame.xml"))) return (SaveGame)new XmlSerializer(typeof(SaveGame)).Deserialize(file);
	}

	/// <summary>What the game prints (the plugin stand-ins' lines) while the action runs.</summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>The level calibrated (key q) and its intro skipped (key i): the game runs on closeCam.</summary>
	string Play(string level)
	{
		Start(level);
		return Run("key q", "key i");
	}

	static AudioSource Music()
	{
		// Single throws unless exactly one source plays music; the prefix matches both musicFile
		// and musicFileLastLevel, the two tracks level 0 rotates.
		return UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(s => s.clip != null && s.clip.name.StartsWith("musicFile"));
	}

	// ---- 14, 15: level start and calibration ----

	[Theory]
	[InlineData("1", 0, "de-DE", 5, "Targets : 0/1")]
	[InlineData("6", 0, "hi-IN", 2, "Targets : 0/1")]   // no SystemLanguage of that name: English
	[InlineData("0", 0, "pt-PT", 2, "Targets : 0")]     // a language without its own text: English
	[InlineData("7", 1, "ru-RU", 10, "Цели")]
	public void LevelStartsFrozenOnTheCalibrationScreen(string level, int language, string culture, int calibrationText, string targets)
	{
		// Jet 4 is saved so the level must build jets_4 and not the default jets_0, checked at the
		// end.
		Saved(s => { s.playerLanguage = language; s.slectedJetId = 4; });
		CultureInfo system = CultureInfo.CurrentCulture;
		// The culture is changed only around Start and the first frame, where the game reads the
		// player's language, and is restored in finally.
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		try { Start(level); host.Frame(); }
		finally { CultureInfo.CurrentCulture = system; }

		// The wait, the gamepad key and the stray tap change nothing: the clock stays at 0.03 s
		// because timeScale is 0 on the calibration screen.
		string screen = Run("wait 2", "key 0", "tap 100 100");
		// Carriage returns are dropped so the check holds with either line ending.
		Assert.StartsWith("-- Level" + level + " at 0.03 s (timeScale 0)\ncameras: introCam\n", screen.Replace("\r", ""));
		Assert.Contains("texture calibrateScreen", screen);
		Assert.Contains("texture calibrateButton", screen);
		Assert.Contains("texture calibrationText = CalibrationLanguages_" + calibrationText + " ", screen);
		Assert.DoesNotContain("text ", screen);
		Assert.Equal((-1, false), (stats.gameState, stats.paused));
		Comunicator game = Script<Comunicator>();
		string[] english = { targets, "Time", "Destroy the primary targets", "Mission Complete" };
		string[] russian = { targets, "Время", "Уничтожьте основные цели", "Миссия выполнена" };
		Assert.Equal(language == 0 ? english : russian, new[] { game.topLeftMessage.text, game.topRightMessage.text, game.bottomRightMessage.text, game.levelCompleteText.text });
		Assert.NotNull(Host.Find("jets_4"));
		Assert.Null(Host.Find("jets_0"));
		// Level 1 unlocks achievement 3 and level 6 achievement 2; any other level unlocks none,
		// and the saved list must agree.
		Assert.Equal((level == "1", level == "6"), (stats.GetAchievementState(3), stats.GetAchievementState(2)));
		Assert.Equal(level == "1" ? new[] { 3 } : level == "6" ? new[] { 2 } : new int[0], SaveFile().unlockedAchievements);
	}

	[Theory]
	[InlineData("tap calibrateButton", -0.5f, 30f, true)]
	[InlineData("key q", 0.5f, 330f, true)]
	[InlineData("key BUTTON_A", -0.5f, 30f, false)]
	public void CalibratingStartsTheGameAndTheBriefing(string command, float accelerationY, float degree, bool sound)
	{
		Saved(s => s.isSoundFxOn = sound);
		Start("1");
		// With z = 0.8660254 (cos 30°) and y = ±0.5 (sin 30°) the device is tilted 30°: y = -0.5
		// gives 30°, y = 0.5 gives 330°, the same tilt the other way wrapped into 0..360, and
		// calibrationValue keeps -y.
		Input.acceleration = new Vector3(0, accelerationY, 0.8660254f);

		// A second of play after calibrating shows the clock running again on the intro camera.
		string screen = Run(command, "wait 1");
		Assert.Contains("(timeScale 1)", screen);
		Assert.Contains("cameras: introCam", screen);
		Assert.DoesNotContain("calibrat", screen);
		Assert.Equal((1, true), (stats.gameState, stats.isCalibrated));
		// The primary briefing starts only when sound effects are on.
		Assert.Equal(sound, Script<GUIManager>().primaryBreifingSource.isPlaying);
		Assert.Equal(-accelerationY, stats.calibrationValue);
		Assert.Equal(degree, stats.calibrationDegree, 2);
	}

	// ---- 16: the intro ----

	[Theory]
	[InlineData("1", "tap skip", true)]
	[InlineData("0", "key i", true)]
	[InlineData("1", "key f3", true)]
	[InlineData("1", "wait 1", false)]  // the briefing's 5 s run out
	public void TheIntroHandsOverToTheGameCamera(string level, string command, bool skipped)
	{
		Start(level);
		// At 4.5 s the intro still runs: controls are hidden and the jet does not move yet.
		Assert.Contains("cameras: introCam", Run("key q", "wait 4.5"));
		Assert.Equal((false, false), (stats.showControls, stats.movePlane));

		// Each case ends the intro; the wait 1 case takes 5.5 s in all, past the briefing's 5 s.
		string screen = Run(command, "wait 0.1");
		Assert.Contains("cameras: closeCam\n", screen.Replace("\r", ""));
		Assert.DoesNotContain("texture skip", screen);
		Assert.Contains("text topLeftMessage", screen);
		Assert.Equal((true, true, false), (stats.showControls, stats.movePlane, stats.godMode));
		// a skip mutes the briefing; on the jet level it also ends the intro's formation
		Assert.Equal(skipped ? 0f : 1f, Script<GUIManager>().primaryBreifingSource.volume);
		// formationJet_0 is gone after the intro only on level 0, the jet level.
		Assert.Equal(level == "0", Host.Find("formationJet_0") == null);
	}

	// ---- 17, 18: cameras and the pause menu ----

	[Fact]
	public void KeysAndThePauseMenuSwitchCameras()
	{
		Play("1");
		// Keys 3, 2 and 1 pick fpsCam, farCam and closeCam at once, without the pause menu.
		Assert.Contains("cameras: fpsCam", Run("key 3"));
		Assert.Contains("cameras: farCam", Run("key 2"));
		Assert.Contains("cameras: closeCam", Run("key 1"));

		// In the pause menu a tap only changes the highlighted camera button; the camera itself
		// stays closeCam until resume.
		string screen = Run("tap pauseButton", "tap firstPersonOn");
		Assert.Contains("texture firstPersonOn = firstPersonOn ", screen);
		Assert.Contains("texture birdsEyeOn = birdsEyeOff ", screen);
		screen = Run("tap orthogonalOn", "tap orthogonalOn");  // the second is the camera in use: no change
		Assert.Contains("texture orthogonalOn = orthogonalOn ", screen);
		Assert.Contains("texture firstPersonOn = firstPersonOff ", screen);
		Assert.Contains("texture birdsEyeOn = birdsEyeOff ", screen);
		Assert.Contains("cameras: closeCam", screen);
		// The menu's choice takes effect on resume: orthogonalOn gives farCam, saved as camera
		// setting 2.
		Assert.Contains("cameras: farCam", Run("tap resumeButton", "wait 0.1"));
		Assert.Equal(2, SaveFile().currentCamSettings);
	}

	[Theory]
	[InlineData("tap pauseButton")]
	[InlineData("key l")]
	[InlineData("key 0")]
	[InlineData("key BUTTON_START")]
	public void ThePauseMenuTogglesSettingsSavedOnResume(string command)
	{
		Play("1");
		// The second wait does not move the clock past 1.20 s because the pause sets timeScale to
		// 0.
		string screen = Run("wait 1", command, "wait 1");
		Assert.Contains("at 1.20 s", screen);
		Assert.Contains("(timeScale 0)", screen);
		Assert.Contains("texture resumeButton", screen);
		Assert.Contains("texture restartButton", screen);
		Assert.DoesNotContain("texture pauseButton", screen);
		Assert.DoesNotContain("text ", screen);
		Assert.False(Music().isPlaying);

		screen = Run("tap soundFxOn", "tap musicOn", "tap joystickOn");
		Assert.Contains("texture soundFxOn = soundFxOff ", screen);
		Assert.Contains("texture musicOn = musicOff ", screen);
		Assert.Contains("texture joystickOn = joystickOn ", screen);
		Assert.Contains("texture simulatorOn = simulatorOff ", screen);
		// The toggles are not written while paused: the file still has sound effects on.
		Assert.True(SaveFile().isSoundFxOn);

		screen = Run("tap resumeButton", "wait 0.5");
		Assert.Contains("(timeScale 1)", screen);
		Assert.Contains("texture pauseButton", screen);
		Assert.Contains("text topRightMessage", screen);
		Assert.DoesNotContain("resumeButton", screen);
		Assert.DoesNotContain("restartButton", screen);
		SaveGame saved = SaveFile();
		// Resume writes the toggles: sound and music off, control setting 3 with the old joystick
		// and not the tilt one.
		Assert.Equal((false, false, 3, true, false), (saved.isSoundFxOn, saved.isMusicOn, saved.currentControlSettings, saved.oldJoystick, saved.newTiltJoystick));
		Assert.Equal(0f, Script<Controls>().jetSoundSource.volume);
		// Music resumes playing, but at volume 0 because music is off.
		Assert.Equal((true, 0f), (Music().isPlaying, Music().volume));
	}

	/// <summary>The gamepad's cursor: right and left wrap over items 0..7, b or A selects.</summary>
	[Fact]
	public void TheGamepadCursorWorksThePauseMenu()
	{
		Play("1");
		// From item 0: left wraps to 7, b toggles; DPAD_LEFT to 6, b toggles; left to 5, A
		// selects; this turns music and sound off and picks camera 3, leaving the cursor on item
		// 5.
		Run("key 0", "key left", "key b", "key BUTTON_DPAD_LEFT", "key b", "key left", "key BUTTON_A");
		Assert.Equal((true, 5, false, false, 3), (stats.paused, stats.mogaPauseMenuItemId, stats.isMusicOn, stats.isSoundFxOn, stats.cameraInUse));
		// Three steps right from 5 run 6, 7 and wrap to 0.
		Run("key right", "key right", "key BUTTON_DPAD_RIGHT");
		Assert.Equal(0, stats.mogaPauseMenuItemId);
		// Item 0 resumes: the cursor goes back to -1 and camera 3 (fpsCam) is saved.
		string screen = Run("key b", "wait 0.1");
		Assert.Contains("(timeScale 1)", screen);
		Assert.Contains("cameras: fpsCam", screen);
		Assert.Equal((false, -1, 3), (stats.paused, stats.mogaPauseMenuItemId, SaveFile().currentCamSettings));
	}

	// ---- 19: the HUD ----

	[Theory]
	[InlineData("1", "Targets  :  2/3", "Time  -  0:50")]
	[InlineData("13", "Targets : 4", "Time")]  // jets counted, no countdown
	[InlineData("8", "Targets  :  2/3", "Time")]
	public void TheHudCountsDownAndCountsTargets(string level, string targets, string time)
	{
		Start(level);
		// Set before calibrating so the HUD counts against three targets.
		Script<Comunicator>().numberOfPrimaryTargets = 3;
		// After 10 s of play level 1 shows 0:50 left; levels 13 and 8 show no countdown.
		Run("key q", "key i", "wait 10");
		stats.NumberOfPrimaryTargetsDestroyed = 2;
		stats.numberOfJetsDestroyed = 4;
		// The flag is consumed: the next frame shows the texture and clears it, and 0.5 s later
		// the texture is gone.
		stats.showTargetDestroyed = true;

		string screen = Run("wait 0.1");
		Assert.Contains("text topLeftMessage = \"" + targets + "\"", screen);
		Assert.Contains("text topRightMessage = \"" + time + "\"", screen);
		Assert.Contains("texture targetDestroyed", screen);
		Assert.False(stats.showTargetDestroyed);
		Assert.DoesNotContain("targetDestroyed", Run("wait 0.5"));
	}

	[Fact]
	public void LevelZeroRotatesItsTwoTracks()
	{
		Start("0");
		// A long clock keeps the level from ending during the 318 s of waits.
		Script<Comunicator>().primarySeconds = 600;
		Run("key q", "key i", "wait 122");
		// At 122 s the last-level track plays, at 124 s the main one, still at 315 s, and at 318 s
		// the last-level track again.
		Assert.Equal(("musicFileLastLevel", true), (Music().clip.name, Music().isPlaying));
		Run("wait 2");
		Assert.Equal(("musicFile", true), (Music().clip.name, Music().isPlaying));
		Run("wait 191");
		Assert.Equal("musicFile", Music().clip.name);
		Run("wait 3");
		Assert.Equal(("musicFileLastLevel", true), (Music().clip.name, Music().isPlaying));
	}

	// ---- 20, 21: the mission's end ----

	[Fact]
	public void TheMissionCompletesThroughBothPhases()
	{
		Play("1");
		// One primary target destroyed starts the secondary phase: introCam_2 with tanks, 120 s on
		// the clock, the secondary briefing and controls off.
		stats.NumberOfPrimaryTargetsDestroyed = 1;
		Assert.Contains("cameras: introCam_2", Run("wait 4.8"));
		Comunicator game = Script<Comunicator>();
		Assert.All(new[] { "tank", "tank1", "tank2", "tank3", "tank4", "tank5" }, tank => Assert.NotNull(Host.Find(tank)));
		Assert.Equal(("Destroy the secondary targets", 120, true), (game.bottomRightMessage.text, game.primarySeconds, game.secondaryBreifingSource.isPlaying));
		Assert.Equal((false, false, true), (stats.showControls, stats.movePlane, stats.godMode));

		// Half a second later play returns to closeCam counting secondary targets.
		string screen = Run("wait 0.5");
		Assert.Contains("cameras: closeCam", screen);
		Assert.Contains("text topLeftMessage = \"Secondary targets  :  0/1\"", screen);
		Assert.Equal(1, stats.gameState);

		UnityEngine.Random.InitState(1);  // the first Range(0, 3) is 0: an ad
		stats.NumberOfSecondaryTargetsDestroyed = 1;
		// The frames run inside Printed so the score post and the interstitial lines can be
		// checked.
		string printed = Printed(() => screen = Run("wait 1"));
		Assert.Contains("(timeScale 0)", screen);
		Assert.Contains("text levelCompleteText = \"Mission Complete\"", screen);
		Assert.Contains("texture nextLevelButton", screen);
		Assert.Equal((3, true, true), (stats.gameState, stats.isLevelConfirmed, game.IsSecondaryLevelComplete));
		int score = SaveFile().bestScore;
		Assert.InRange(score, 5, 6);
		// The score read back from the file is posted exactly once.
		Assert.Single(printed.Split('\n'), line => line.Contains("score " + score + " posted"));
		Assert.Contains("interstitial shown", printed);
	}

	/// <summary>The primary group's end: level 6 only adds time and a new message, a level without a
	/// secondary group is complete.</summary>
	[Theory]
	[InlineData("6", "Destroy the secondary targets")]
	[InlineData("9", "Mission Complete")]
	public void ThePrimaryGroupEndsOrExtendsTheMission(string level, string message)
	{
		Play(level);
		// The end of the primary group: level 6 sets its clock to 120 s and shows the secondary
		// message, level 9 keeps 60 s and completes; neither spawns level 1's tanks.
		stats.NumberOfPrimaryTargetsDestroyed = 1;
		string screen = Run("wait 1");
		Assert.Contains("cameras: closeCam", screen);
		Assert.Contains(message, screen);
		Assert.Equal(level == "6" ? 120 : 60, Script<Comunicator>().primarySeconds);
		Assert.Null(Host.Find("tank"));
	}

	/// <summary>The clock ends the missile and jet levels: a target is counted 5 s before the end, the
	/// jet level counts them all at 1 s, else the time is up.</summary>
	[Theory]
	[InlineData("9", 1, "Mission Complete")]
	[InlineData("0", 3, "Mission Complete")]
	[InlineData("9", 3, "Mission Failed : Time's Up")]
	public void TheClockEndsTheMissileAndJetLevels(string level, int targets, string message)
	{
		Start(level);
		Script<Comunicator>().numberOfPrimaryTargets = targets;
		// No key i here: the intro runs, and at 54 s no target is counted yet while the game state
		// is still 1.
		Run("key q", "wait 54");
		Assert.Equal((0, 1), (stats.NumberOfPrimaryTargetsDestroyed, stats.gameState));
		Assert.Contains(message, Run("wait 6"));
		// Only a completed mission sets isLevelConfirmed.
		Assert.Equal(message == "Mission Complete", stats.isLevelConfirmed);
	}

	[Fact]
	public void TimeOutLaunchesTheScudThenFailsTheMission()
	{
		Play("1");
		Transform scud = Host.Find("scud").transform;
		// At 58 s the scud has not launched; by 60 s its ending camera and smoke show and it has
		// moved past z 200.
		Assert.DoesNotContain("endingCamScudLaunch", Run("wait 58"));

		string screen = Run("wait 2");
		Assert.Contains("cameras: endingCamScudLaunch\n", screen.Replace("\r", ""));
		Assert.DoesNotContain("text ", screen);
		Assert.NotNull(Host.Find("scudSmoke"));
		Assert.True(scud.position.z > 200);
		Run("wait 160");  // about 4800 frames of the 5000 the sequence counts
		// The scud sequence has not ended: the game state is still 1.
		Assert.Equal(1, stats.gameState);
		Assert.NotEqual(0f, scud.eulerAngles.x);  // pitching up since 3500 frames

		// Within the next 10 s the mission fails with state 4 and the score is posted.
		string printed = Printed(() => screen = Run("wait 10"));
		Assert.Contains("text levelCompleteText = \"Mission Failed\"", screen);
		Assert.Contains("(timeScale 0)", screen);
		Assert.Contains("texture restartButton", screen);
		Assert.DoesNotContain("nextLevelButton", screen);
		Assert.Equal((4, true, false), (stats.gameState, stats.isMissionStateConfirmed, stats.isLevelConfirmed));
		int score = SaveFile().bestScore;
		Assert.InRange(score, 220, 230);
		Assert.Contains("score " + score + " posted", printed);
	}

	[Theory]
	[InlineData("3", "time", "Mission Failed : Time's Up")]  // no scud on the level
	[InlineData("1", "scud", "Mission Failed : Time's Up")]  // the scud destroyed
	[InlineData("2", "dead", "Mission Failed")]
	public void WithoutAScudOrAPlayerTheMissionFailsAtOnce(string level, string how, string message)
	{
		// Each case fails at once: level 3 has no scud, the destroyed scud cannot launch, and a
		// dead player fails after a second; wait 120 covers the clock running out.
		Play(level);
		if (how == "scud") UnityEngine.Object.Destroy(Host.Find("scud"));
		if (how == "dead") stats.IsPlayerAlive = false;
		string screen = Run(how == "dead" ? "wait 1" : "wait 120");
		Assert.Contains("text levelCompleteText = \"" + message + "\"", screen);
		Assert.Contains("(timeScale 0)", screen);
		Assert.DoesNotContain("texture pauseButton", screen);
		Assert.Equal((4, true), (stats.gameState, stats.isMissionStateConfirmed));
	}

	// ---- 22, 23: the nuke and the camera shake ----

	[Fact]
	public void TheNukeHidesTheHudAndCountsEveryTarget()
	{
		Play("1");
		stats.nukeUsed = true;
		// The nuke switches to nukeCam, shows the nuke object and hides every text and texture.
		string screen = Run("wait 1");
		Assert.Contains("cameras: nukeCam\n", screen.Replace("\r", ""));
		Assert.NotNull(Host.Find("nuke"));
		Assert.DoesNotContain("text ", screen);
		Assert.DoesNotContain("texture ", screen);

		// At 8.8 s nothing is counted yet; half a second later every primary and secondary target
		// is counted and the mission is complete.
		Run("wait 8.8");
		Assert.Equal((0, 0, 1), (stats.NumberOfPrimaryTargetsDestroyed, stats.NumberOfSecondaryTargetsDestroyed, stats.gameState));
		screen = Run("wait 0.5");
		Assert.Equal((1, 1), (stats.NumberOfPrimaryTargetsDestroyed, stats.NumberOfSecondaryTargetsDestroyed));
		Assert.Contains("text levelCompleteText = \"Mission Complete\"", screen);
		Assert.Contains("texture nextLevelButton", screen);
	}

	[Fact]
	public void TheCameraShakesWhileStatsAskForIt()
	{
		Play("1");
		CameraShakeScript shake = Script<CameraShakeScript>();
		Transform cam = Host.Find("closeCam").transform;
		Vector3 still = cam.localPosition;
		stats.shakeCamera = true;
		Run("wait 0.5");
		// The shake script is enabled on the close camera and moves it.
		Assert.Equal((true, cam), (shake.enabled, shake.camTransform));
		Assert.NotEqual(still, cam.localPosition);
		stats.shakeCamera = false;
		Run("wait 0.1");
		// Clearing the flag disables the shake and puts the camera back where it was.
		Assert.Equal((false, still), (shake.enabled, cam.localPosition));

		// the shake runs out after 5 s while stats still ask: the camera is put back
		stats.shakeCamera = true;
		Run("wait 5.2");
		Assert.Equal((true, still), (shake.enabled, cam.localPosition));
	}

	// ---- 24: the ending buttons ----

	[Theory]
	[InlineData(false, "restartButton", "Level1")]
	[InlineData(false, "mainMenuButton", "MainMenu")]
	[InlineData(true, "mainMenuButton", "MainMenu")]
	public void TheEndingButtonsLoadTheirScene(bool complete, string button, string scene)
	{
		Play("1");
		if (complete)
		{
			stats.NumberOfPrimaryTargetsDestroyed = 1;
			Run("wait 6");
			stats.NumberOfSecondaryTargetsDestroyed = 1;
			Assert.Contains("texture nextLevelButton", Run("wait 0.5"));
		}
		else
		{
			// The other path uses the pause menu, which has the restart and main menu buttons but
			// no next level.
			Assert.DoesNotContain("nextLevelButton", Run("tap pauseButton"));
		}
		string screen = Run("tap " + button);
		// The button loads its scene; only Level1 shows the calibration button again, and the
		// stats start over unpaused with state -1.
		Assert.StartsWith("-- " + scene + " ", screen);
		Assert.Equal(scene == "Level1", screen.Contains("texture calibrateButton"));
		Assert.DoesNotContain("restartButton", screen);
		Assert.Equal((-1, false, false), (stats.gameState, stats.paused, stats.isMissionStateConfirmed));
	}

	// ---- 25, 26: the missile and the scrolling texture ----

	/// <summary>A missile as its prefab is made: a back arrow and a locator child, a renderer, a particle
	/// renderer, a collider with a rigidbody, and an explosion prefab carrying SmoothLookAt.</summary>
	static MissileScript Missile(Transform target, float damping, float x = 0)
	{
		var missile = new GameObject("missile");
		missile.transform.position = new Vector3(x, 0, 0);
		// SetParent appends, so the back arrow is child 0, turned 180° in yaw, and the locator is
		// child 1.
		new GameObject("backArrow").transform.SetParent(missile.transform);
		missile.transform.GetChild(0).localRotation = Quaternion.Euler(0, 180, 0);
		new GameObject("locator").transform.SetParent(missile.transform);
		missile.AddComponent<MeshRenderer>();
		missile.AddComponent<ParticleRenderer>();
		missile.AddComponent<Collider>();
		missile.AddComponent<Rigidbody>();
		var explosion = new GameObject("explosion");
		explosion.transform.position = new Vector3(0, -1000, 0);
		explosion.AddComponent<SmoothLookAt>();
		// Fields are set after AddComponent, so they hold before the missile's first frame runs.
		MissileScript script = missile.AddComponent<MissileScript>();
		script.speed = 20;
		script.damping = damping;
		script.target = target;
		script.explosion = explosion;
		return script;
	}

	[Fact]
	public void TheMissileHomesDropsATargetBehindAndRemovesItself()
	{
		Play("1");
		Transform aside = new GameObject("aside").transform;
		aside.position = new Vector3(-70, 0, 40);
		Transform ahead = new GameObject("ahead").transform;
		ahead.position = new Vector3(3, 0, 20);
		// The homing missile starts at x -100 with its target at x -70, z 40, so it must turn
		// right to reach it.
		MissileScript homing = Missile(aside, 2, -100);
		// Damping 0 flies straight at a target nearly dead ahead at z 20.
		MissileScript straight = Missile(ahead, 0);
		// heading 190, so its back arrow points at 10 and a target at 330 lies behind it across the wrap
		Transform behind = new GameObject("behind").transform;
		behind.position = new Vector3(90, 0, 17.3f);
		MissileScript turned = Missile(behind, 2, 100);
		turned.transform.rotation = Quaternion.Euler(0, 190, 0);

		Run("wait 0.5");
		Assert.Null(turned.target);
		// After 0.5 s the straight missile has sped from 20 to 25 and flown 12.5 units.
		Assert.Equal(25f, straight.speed);
		Assert.Equal(12.5f, straight.transform.position.z, 0);
		Assert.InRange(homing.transform.eulerAngles.y, 10f, 80f);
		Assert.Equal((aside, ahead), (homing.target, straight.target));
		// By 1 s it is past z 20: it drops its target and keeps heading 0.
		Run("wait 0.5");  // 25 units: the straight one has passed its target
		Assert.Equal((aside, null), (homing.target, straight.target));
		Assert.Equal(0f, straight.transform.eulerAngles.y);

		Run("wait 3.9");
		Assert.NotNull(Host.Find("missile"));
		// The missile exists at 4.9 s of waits and is gone after 5.1 s.
		Run("wait 0.2");  // 5 s of life
		Assert.Null(Host.Find("missile"));
	}

	[Theory]
	[InlineData("Untagged", true)]
	[InlineData("Turret_Trigger", false)]
	[InlineData("BorderTrigger", false)]
	[InlineData("Void", false)]
	[InlineData("DropZone", false)]
	[InlineData("Plane_Missile", false)]
	public void TheMissileExplodesOnACollisionButNotOnTriggers(string tag, bool explodes)
	{
		Play("1");
		var wall = new GameObject("wall") { tag = tag };
		wall.transform.position = new Vector3(0, 0, 10);
		// A sphere of radius 1 at z 10 lies on the missile's straight path.
		wall.AddComponent<Collider>().radius = 1;
		MissileScript missile = Missile(null, 0);
		// A 10 s life keeps the lifetime from removing the missile during the 3 s of waits.
		missile.destroyAfterSeconds = 10;

		Run("wait 1");
		GameObject explosion = Host.Find("explosion(Clone)");
		Assert.Equal(explodes, explosion != null);
		// On a hit the missile's renderer and particles are turned off; on a trigger they stay on
		// and it flies past z 20.
		Assert.Equal(!explodes, missile.renderer.enabled);
		Assert.Equal(!explodes, missile.GetComponent<ParticleRenderer>().enabled);
		if (!explodes)
		{
			Assert.True(missile.transform.position.z > 20);
			return;
		}
		// The explosion's clone turns to face PlayerPlane.
		Assert.Same(Host.Find("PlayerPlane").transform, explosion.GetComponent<SmoothLookAt>().target);
		float z = missile.transform.position.z;
		Run("wait 1");
		// After the hit the missile no longer moves.
		Assert.Equal(z, missile.transform.position.z);
		Run("wait 1");  // 2.3 s after the hit
		Assert.Null(Host.Find("missile"));
	}

	[Fact]
	public void MoveTextureScrollsItsOffsets()
	{
		Start("1");
		var plane = new GameObject("plane");
		plane.AddComponent<MeshRenderer>();
		MoveTexture both = plane.AddComponent<MoveTexture>();
		both.mainTexture = both.main_xAxis = both.main_yAxis = true;
		both.bump_xAxis = both.bump_yAxis = true;  // its offsets grow, but no bump texture is set
		// Ten frames scroll each enabled offset by 0.001 a frame, to 0.01.
		for (int i = 0; i < 10; i++) host.Frame();

		// scrollingGround is the level's own scrolling object; it scrolls only along x.
		Material ground = Host.Find("scrollingGround").GetComponent<Renderer>().material;
		Assert.Equal(0.01f, ground.GetTextureOffset("_MainTex").x, 5);
		Assert.Equal(0f, ground.GetTextureOffset("_MainTex").y);
		Material material = plane.GetComponent<Renderer>().material;
		Assert.Equal(0.01f, material.GetTextureOffset("_MainTex").x, 5);  // both axes scroll together
		Assert.Equal(0.01f, material.GetTextureOffset("_MainTex").y, 5);
		// The bump offsets count up in the script but reach the material only while bumpTexture is
		// on.
		Assert.Equal(Vector2.zero, material.GetTextureOffset("_BumpMap"));
		Assert.Equal(0.01f, both.bumpOffsetX, 5);
		both.bumpTexture = true;
		host.Frame();
		// One more frame makes 0.011, now written to _BumpMap on both axes.
		Assert.Equal(0.011f, material.GetTextureOffset("_BumpMap").x, 5);
		Assert.Equal(0.011f, material.GetTextureOffset("_BumpMap").y, 5);
	}
}
