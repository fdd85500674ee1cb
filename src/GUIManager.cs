/*
 * Runs an in-level HUD and pause menu built from GUITextures. At level start it freezes time until
 * the player calibrates the tilt sensor. After that, each LateUpdate reads touch, keyboard and
 * Moga controller input, tests the first touch against button rectangles, and sends presses to
 * handlers that switch camera, control, sound and music choices. All state shared with the rest of
 * the game goes through the GameStatistics object fetched in Start, so nothing here may run before
 * Start. Each option button holds two images that SwapTextures exchanges to mark the selected
 * choice; the class also plays briefing audio and alternating music, and runs a scud-launch
 * failure sequence.
 */
using UnityEngine;
using System;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Set once in Start from GameStatistics.GetInstance. Every other method reads or writes game
	/// state through this reference, so it must be set before LateUpdate or any handler runs.
	/// </summary>
	private GameStatistics stats;

	#region Controls
	// Level Start Textures
	public GUITexture calibrateScreen;

	public GUITexture calibrateButton;

	// Pause Menu Textures
	public GUITexture pauseButton;

	public GUITexture pauseBackground;

	public GUITexture resumeButton;

	/// <summary>
	/// Each *Off Texture is the alternate image for its *On GUITexture. After every SwapTextures
	/// call the field holds whichever image is not being shown, so each pair always keeps both
	/// images between the two fields.
	/// </summary>
	public GUITexture joystickOn;

	public Texture joystickOff;

	public GUITexture tiltOn;

	public Texture tiltOff;

	public GUITexture soundFxOn;

	public Texture soundFxOff;

	public GUITexture musicOn;

	public Texture musicOff;
	
	public GUITexture birdsEyeOn;

	public Texture birdsEyeOff;
	
	public GUITexture orthogonalOn;

	public Texture orthogonalOff;
	
	public GUITexture firstPersonOn;

	public Texture firstPersonOff;
	
	public GUITexture simulatorOn;

	public Texture simulatorOff;

	#endregion

	/// <summary>
	/// Local calibration flag, set together with stats.isCalibrated in
	/// CalibratePressedOnLevelStart. It gates the key and Moga calibration path; the touch path
	/// checks stats.isCalibrated as well.
	/// </summary>
	private bool calibrated;
	public GameObject scud;
	public GameObject scudSmoke;
	/// <summary>
	/// Despite its name, this works as a per-frame counter for the scud sequence. LateUpdate
	/// compares it with the thresholds 3.5 and 5.0.
	/// </summary>
	public float scudSpeed = 0.001f; //0.005f is good for longer distance, 0.01f is nice for close distances.
	private float transAmount;
	public bool isScudSequence = true;
	/// <summary>
	/// Distance per second the scud travels along its local z axis; it is scaled by Time.deltaTime
	/// each frame.
	/// </summary>
	public float speed =10f;//final
	/// <summary>
	/// True only when a pause interrupted a briefing that was playing. ResumeButtonPressed restarts
	/// the briefing only in that case.
	/// </summary>
	private bool isSoundPaused;
	public AudioClip primaryBreifingSound;
	public AudioSource primaryBreifingSource;
	public AudioClip musicFile;
	public AudioClip musicFileLastLevel;
	/// <summary>
	/// Created in Start. The music setting mutes it through volume (0 or 1) and never stops it, so
	/// the play/pause logic driven by showControls works the same whether music is on or off.
	/// </summary>
	private AudioSource musicFileSource;
	public Texture mogaTextureOn;
	public Texture mogaTextureOff;
	public GUITexture targetDestroyed;
	/// <summary>
	/// Level time at which the target-destroyed message was last shown; the message hides 0.5 s
	/// after it.
	/// </summary>
	private float destroyTime;
	/// <summary>
	/// Used only on level 0: 0 means musicFileLastLevel is playing, 1 means musicFile is playing.
	/// </summary>
	private int currentTrack;
	private float trackChangeTime;

	public GUITexture calibrationText;
	/// <summary>
	/// Indexed by CalibrationTextSelector. It needs at least 15 entries, and entry 2 is also the
	/// fallback for every unlisted language.
	/// </summary>
	public Texture[] CalibrationLanguages;

	// Use this for initialization
	void Start ()
	{ 
		stats = GameStatistics.GetInstance("GUIManager");
		// Starting point for the level-0 music rotation; the first track change comes 123 s after
		// this moment.
		trackChangeTime = Time.timeSinceLevelLoad;

		// Change textures to Russian language
		if (stats.playerLanguage == 1)
		{
			ChangeTexturesToRussian();
		}
                
                // Check selected localization and set calibration text
                CalibrationTextSelector(GetApplicationSystemLanguage());
                
		// Pause the game and allow player to Calibrate
		Time.timeScale = 0;
		
		#region Controls
		
		//CalibrateScreen
		//CalibrateButton
		calibrateButton.pixelInset = new Rect(0, 0, Screen.width / 3, Screen.height / 6.8f);
		
		//PauseButton
		pauseButton.pixelInset = new Rect(0, 0, Screen.width / 30, Screen.width / 30);
		
		//PauseBackground
		pauseBackground.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		//ResumeButton
		resumeButton.pixelInset = new Rect(0, 0, Screen.width / 3.75f, Screen.width / 7.5f);
		// Transform x and y are viewport fractions from 0 to 1, while insets are pixels derived
		// from the screen, so buttons keep their relative place on any resolution. Integer
		// division applies where both operands are ints: Screen.width / 30 on a 1000-pixel screen
		// gives 33, not 33.3.
		resumeButton.transform.position = new Vector3(0.37f, 0.615f, 0.01f);
		
		// Cam Buttons
		birdsEyeOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 10.322f), (int)(Screen.height / 5.925f));
		// The (int) casts truncate: on a 1920-pixel-wide screen, 1920 / 10.322 = 186.01 gives a
		// width of 186. The current z is kept so each button stays at its set depth.
		birdsEyeOn.transform.position = new Vector3(0.216f, 0.176f, birdsEyeOn.transform.position.z);
		
		orthogonalOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 13.33f), (int)(Screen.height / 5.378f));
		orthogonalOn.transform.position = new Vector3(0.2f, 0.57f, orthogonalOn.transform.position.z);
		
		firstPersonOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 13.33f), (int)(Screen.height / 5.378f));
		firstPersonOn.transform.position = new Vector3(0.194f, 0.357f, firstPersonOn.transform.position.z);
		
		//Control Buttons
		joystickOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.14f), (int)(Screen.width / 9.14f));
		// Width and height both come from Screen.width, so the control buttons stay square: 1920 /
		// 9.14 = 210.07 gives a 210 by 210 pixel button.
		joystickOn.transform.position = new Vector3(0.71f, 0.6f, joystickOn.transform.position.z);
		
		musicOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.14f), (int)(Screen.width / 9.14f));
		musicOn.transform.position = new Vector3(0.67f, 0.15f, musicOn.transform.position.z);
		
		tiltOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.14f), (int)(Screen.width / 9.14f));
		tiltOn.transform.position = new Vector3(0.64f, 0.75f, tiltOn.transform.position.z);
		
		soundFxOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.14f), (int)(Screen.width / 9.14f));
		soundFxOn.transform.position = new Vector3(0.56f, 0.01f, soundFxOn.transform.position.z);
		
		simulatorOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.14f), (int)(Screen.width / 9.14f));
		simulatorOn.transform.position = new Vector3(0.735f, 0.42f, simulatorOn.transform.position.z);
		
		targetDestroyed.pixelInset = new Rect (0, 0, Screen.width/3.75f, Screen.height/6.8817f);

		// The calibration text spans the full screen width at a quarter of its height or a little
		// less.
		calibrationText.pixelInset = new Rect(0, 0, Screen.width, Screen.height / 4.183f);
		#endregion
		
		#region Controls Toggles
		// Camera settings map as 1 bird's eye, 2 orthogonal, 3 first person. The two buttons not
		// chosen are swapped to their alternate image, and the chosen one keeps its inspector
		// image. resetCamGUI and the *Pressed handlers keep this same state later. Any other value
		// sets no cameraInUse and swaps nothing.
		if (stats.currentCamSettings == 1)
		{
			stats.cameraInUse = 1;
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		} 
		
		else
		if (stats.currentCamSettings == 2)
		{
			stats.cameraInUse = 2;
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		}
		
		else
		if (stats.currentCamSettings == 3)
		{
			stats.cameraInUse = 3;
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
		}
		
		// Control settings map as 1 simulator (newTiltJoystick), 2 tilt (oldTilt), 3 joystick
		// (oldJoystick). Each branch sets exactly one of the three flags true and swaps the two
		// buttons not chosen.
		if (stats.currentControlSettings == 1)
		{
			SwapTextures (ref tiltOn, ref tiltOff);
			SwapTextures (ref joystickOn, ref joystickOff);
			stats.newTiltJoystick = true;
			stats.oldJoystick = false;
			stats.oldTilt = false;
		} 
		
		else 
		if (stats.currentControlSettings == 2)
		{
			SwapTextures (ref simulatorOn, ref simulatorOff);
			SwapTextures (ref joystickOn, ref joystickOff);
			stats.oldTilt = true;
			stats.newTiltJoystick = false;
			stats.oldJoystick = false;
		} 
		
		else
		if (stats.currentControlSettings == 3)
		{
			SwapTextures (ref simulatorOn, ref simulatorOff);
			SwapTextures (ref tiltOn, ref tiltOff);
			stats.oldJoystick = true;
			stats.oldTilt = false;
			stats.newTiltJoystick = false;
		}
		
		// The sound and music buttons start swapped only when that setting is off. Each later
		// press swaps again, so the image keeps matching the flag.
		if (!stats.isSoundFxOn)
		{
			SwapTextures (ref soundFxOn, ref soundFxOff);
		}
		
		if (!stats.isMusicOn)
		{
			SwapTextures (ref musicOn, ref musicOff);
		}
		#endregion
		
		
		// PrimaryBreifing Sound Clip
		primaryBreifingSource = gameObject.AddComponent<AudioSource>();
		// A clip is assigned only when one is set in the inspector. The briefing does not start
		// here; CalibratePressedOnLevelStart plays it.
		if (primaryBreifingSound != null)
		{
			primaryBreifingSource.clip = primaryBreifingSound;
		}
		primaryBreifingSource.loop = false;
		primaryBreifingSource.volume = 1.0f;
		
		if (stats.GetMogaStatus()) {
		}
		
		
		// MusicFile
		musicFileSource = gameObject.AddComponent<AudioSource>();
		// Level 0 starts with musicFileLastLevel, and LateUpdate alternates it with musicFile;
		// every other level loops musicFile. Nothing calls Play here: LateUpdate starts the music
		// once stats.showControls is true.
		if (stats.level == 0)
		{
			musicFileSource.clip = musicFileLastLevel;
		} else {
			musicFileSource.clip = musicFile;
		}		
		musicFileSource.loop = true;
		musicFileSource.volume = 1.0f;
		
		// Music that is switched off is muted, not stopped, so MusicButtonPressed can restore it
		// by volume alone.
		if (!stats.isMusicOn)
		{
			musicFileSource.volume = 0.0f;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Unity runs LateUpdate after every Update in the frame, so flags raised this frame
	/// (showTargetDestroyed, launchScud, IsPlayerAlive) are already visible here. The order is:
	/// messages and music, Moga menu input, game-state visibility, calibration, pause and menu
	/// taps, then the scud sequence.
	/// </summary>
	void LateUpdate()
	{ 
		// This hide runs before the show step below. A showTargetDestroyed request raised in the
		// same frame therefore still shows the message.
		if (stats.isLevelConfirmed) {
			targetDestroyed.gameObject.SetActive(false);
		}
		// Music
		if (stats.level == 0)
		{
			// Worked timing: with the level loaded at 0 s, the last-level clip plays until just
			// past 123 s, musicFile then plays until just past 316 s (123 + 193), and the cycle
			// repeats. Each switch resets trackChangeTime.
			if (currentTrack == 0 && trackChangeTime+123f < Time.timeSinceLevelLoad)
			{
				musicFileSource.Stop();
				musicFileSource.clip = musicFile;
				musicFileSource.Play();
				trackChangeTime = Time.timeSinceLevelLoad;
				currentTrack = 1;
			}
			else
				if (currentTrack == 1 && trackChangeTime+193 < Time.timeSinceLevelLoad)
			{
				musicFileSource.Stop();
				musicFileSource.clip = musicFileLastLevel;
				musicFileSource.Play();
				trackChangeTime = Time.timeSinceLevelLoad;
				currentTrack = 0;
			}
		}
		
		// stop briefing if applicable
		if (stats.isNuked && primaryBreifingSource.isPlaying) {
			// Zeroing the volume keeps any later Play on this source silent, because nothing in
			// this class raises it back to 1.
			primaryBreifingSource.Stop();
			primaryBreifingSource.volume = 0.0f;
		}
		
		// Show target destroyed message
		if (stats.showTargetDestroyed)
		{
			// The flag is cleared here so each request shows the message once, timed from this
			// moment.
			destroyTime = Time.timeSinceLevelLoad;
			stats.showTargetDestroyed = false;
			targetDestroyed.gameObject.SetActive(true);
		}
		
		// Hide target destroyed message after a set amount of time
		if (targetDestroyed.gameObject.activeSelf && destroyTime+0.5f < Time.timeSinceLevelLoad)
		{
			targetDestroyed.gameObject.SetActive(false);
		}
		// MOGA INPUTS
		if (stats.paused) {
			// pause menu option selection
			if (Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp((KeyCode)KeyCodeCustom.BUTTON_DPAD_RIGHT)) {
				// Moving right wraps around: 7 becomes 8 and then resets to 0. The -1 set on
				// resume becomes 0, so the first right press selects Resume.
				Debug.Log(stats.mogaPauseMenuItemId);
				if (stats.mogaPauseMenuItemId <= 7)
					stats.mogaPauseMenuItemId++;
				if (stats.mogaPauseMenuItemId > 7)
					stats.mogaPauseMenuItemId = 0;
			}
			if (Moga_Input.GetKeyUp("left") || Moga_Input.GetKeyUp((KeyCode)KeyCodeCustom.BUTTON_DPAD_LEFT)) {
				// Moving left wraps the other way: 0 becomes -1 and then 7. From -1 there is no
				// decrement, and the value goes straight to 7.
				Debug.Log(stats.mogaPauseMenuItemId);
				if (stats.mogaPauseMenuItemId >= 0)
					stats.mogaPauseMenuItemId--;
				if (stats.mogaPauseMenuItemId < 0)
					stats.mogaPauseMenuItemId = 7;
			}
			
			// selecting the option
			
			if (Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp((KeyCode) KeyCodeCustom.BUTTON_A)) {
				// Items 1 and 2 only store the choice in mogaPauseMenuItemSelectedId and start no
				// action here. Items 6 and 7 call the toggles directly.
				switch (stats.mogaPauseMenuItemId)
				{
				case 0: //resume 
					ResumeButtonPressed();
					break;
				case 1: // music
					stats.mogaPauseMenuItemSelectedId = 1;
					break;
				case 2: // sound
					stats.mogaPauseMenuItemSelectedId = 2;
					break;
				case 3: // bird's eye
					BirdsEyeOnPressed();
					break;
				case 4: // ortho
					OrthogonalPressed();
					break;
				case 5: // first person
					FirstPersonPressed();
					break;
				case 6: // <sound toogle>
					SoundFxButtonPressed();
					break;
				case 7: // <music toggle>
					MusicButtonPressed();
					break;
				}
				
			}
		}
	
		// A dead player forces state 4 on every frame, so the gameState 1 branch below can no
		// longer show the pause button.
		if (!stats.IsPlayerAlive)
		{
			stats.showControls = false;
			pauseButton.gameObject.SetActive(false);
			stats.gameState = 4;
		}
		

		// gameState values used in this class: -1 waiting for calibration, 0 paused, 1 playing, 3
		// level completed, 4 failed. Only 3 is never set here.
		if (stats.gameState == 1) //always show pause button while in game
		{
			pauseButton.gameObject.SetActive(true);
		}
		
		if (stats.gameState == 3) //hide all pause stuff when level completed, keeping the music for level end cutscene
		{
			pauseButton.gameObject.SetActive(false);
			targetDestroyed.gameObject.SetActive(false);
			primaryBreifingSource.Stop();
		}
		
		if (stats.gameState == 4) //hide all pause stuff when mission failed, keeping the music for level end cutscene
		{
			pauseButton.gameObject.SetActive(false);
			primaryBreifingSource.Stop();

		}
		
		
		// Music follows showControls on every frame: it plays while the controls are shown and
		// pauses otherwise. This is also where the music first starts after calibration.
		if (stats.showControls)
		{
			pauseButton.enabled = true;
			if (!musicFileSource.isPlaying) {
				musicFileSource.Play();
			}
		} 
		else if (!stats.showControls)
		{
			pauseButton.enabled = false;
			if (musicFileSource.isPlaying) {
				musicFileSource.Pause();
			}
		}

		if (!calibrated)
		{
			// Either the q key or Moga button A calibrates, but only while gameState is still -1.
			if (Moga_Input.GetKeyDown("q") || Moga_Input.GetKeyUp((KeyCode)KeyCodeCustom.BUTTON_A)) 
			{ 
					if (stats.gameState == - 1)
					{
						CalibratePressedOnLevelStart();
					}

			}
			
			if (!stats.isCalibrated)
			{
			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					// Hit test used by every button below, applied to touch 0 when it ends, so a
					// tap counts on release. Example on a 1920x1080 screen with the camera
					// covering it: the calibrate inset is 640 by 158.8. At viewport (0.33, 0.1)
					// the rectangle spans x 633.6 to 1273.6 and y 108 to 266.8. The comparisons
					// are strict, so a touch exactly on an edge misses.
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x + calibrateButton.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y + calibrateButton.pixelInset.height)
								{
									if (stats.gameState == - 1)
									{
										CalibratePressedOnLevelStart();
									}
								}
							}
						}
					}
				}
			}
			}
		}
		
		
		// The l key opens the same menu state as PauseButtonPressed. It skips analytics logging,
		// saving, pausing audio and resetting mogaPauseMenuItemId.
		if (Moga_Input.GetKeyUp("l"))
		{
			stats.gameState = 0;
			stats.showControls = false;
			Time.timeScale = 0;
			pauseButton.gameObject.SetActive(false);
			pauseBackground.gameObject.SetActive(true);
			resumeButton.gameObject.SetActive(true);
			joystickOn.gameObject.SetActive(true);
			tiltOn.gameObject.SetActive(true);
			soundFxOn.gameObject.SetActive(true);
			musicOn.gameObject.SetActive(true);
			birdsEyeOn.gameObject.SetActive(true);
			orthogonalOn.gameObject.SetActive(true);
			firstPersonOn.gameObject.SetActive(true);
			simulatorOn.gameObject.SetActive(true);
			stats.paused = true;
			gameObject.GetComponent<GameEndingManager>().enablePauseMenuButtons();

		}
		
		// A pause-button tap counts only while gameState is 1, which means after calibration and
		// not while dead or paused.
		if (Moga_Input.touchCount > 0)
		{
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x + pauseButton.pixelInset.width)
					{
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y + pauseButton.pixelInset.height)
							{
								if (stats.gameState == 1)
								{
									PauseButtonPressed();
								}
							}
						}
					}
				}
			}

		}

		// The Start button or 0 key toggles between pause and resume, and only after calibration.
		if (Moga_Input.GetKeyUp("0") || Moga_Input.GetKeyUp((KeyCode)KeyCodeCustom.BUTTON_START)) {
			if (!stats.paused && stats.isCalibrated) {
				PauseButtonPressed();
			} else if (stats.paused && stats.isCalibrated) {
				ResumeButtonPressed();	
			}
		}



		// These paused blocks run after the pause tests in the same LateUpdate. A tap that has
		// just paused the game is therefore also tested against the menu buttons in that frame.
		if(stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x + resumeButton.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y + resumeButton.pixelInset.height)
								{
									// Resume by touch needs gameState 0, which both
									// PauseButtonPressed and the l key set.
									if (stats.gameState == 0)
									{
										ResumeButtonPressed();
									}
								}
							}
						}
					}
				}
			}
		}
		
		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
	
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x + birdsEyeOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y + birdsEyeOn.pixelInset.height)
								{
									// The camera buttons check only stats.paused, not gameState.
									BirdsEyeOnPressed();
								}
							}
						}
					}
				}
			}
		}
		
		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x + orthogonalOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y + orthogonalOn.pixelInset.height)
								{
									OrthogonalPressed();
								}
							}
						}
					}
				}
			}
		}
		
		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x + firstPersonOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y + firstPersonOn.pixelInset.height)
								{
									FirstPersonPressed();
								}
							}
						}
					}
				}
			}
		}

		if (stats.paused)
		{
			
			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x + tiltOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y + tiltOn.pixelInset.height)
								{
									LogScreenToGoogle ("PauseMenu TiltOnClicked " + Application.loadedLevelName);

									// When tilt is not already chosen, the previously chosen
									// button is swapped back and tilt is swapped to its chosen
									// image. This keeps only the chosen button's image in place,
									// provided currentControlSettings names the button that
									// currently shows as chosen. The other two legacy flags are
									// cleared even when tilt was already chosen.
									if (stats.currentControlSettings != 2) {
										resetControlsGUI (stats.currentControlSettings);

										SwapTextures (ref tiltOn, ref tiltOff);
										stats.oldTilt = true;
										stats.SetTiltControlsOn ();
									}

									stats.oldJoystick = false;
									stats.newTiltJoystick = false;
								}
							}
						}
					}
				}
			}
		}

		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x + joystickOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y + joystickOn.pixelInset.height)
								{
									LogScreenToGoogle ("PauseMenu JoystickClicked " + Application.loadedLevelName);
									// Same pattern as tilt, for joystick (setting 3).
									if (stats.currentControlSettings != 3) {
										resetControlsGUI (stats.currentControlSettings);

										SwapTextures (ref joystickOn, ref joystickOff);
										stats.oldJoystick = true;
										stats.SetJoystickControlsOn ();
									}

									stats.oldTilt = false;
									stats.newTiltJoystick = false;
								}
							}
						}
					}
				}
			}
		}

		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x + simulatorOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y + simulatorOn.pixelInset.height)
								{
									LogScreenToGoogle ("PauseMenu SimulatorClicked " + Application.loadedLevelName);

									// Same pattern for simulator (setting 1), which uses
									// newTiltJoystick as its flag.
									if (stats.currentControlSettings != 1) {
										resetControlsGUI (stats.currentControlSettings);

										SwapTextures (ref simulatorOn, ref simulatorOff);
										stats.newTiltJoystick = true;
										stats.SetSimulatorControlsOn ();
									}

									stats.oldTilt = false;
									stats.oldJoystick = false;
								}
							}
						}
					}
				}
			}
		}

		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x + soundFxOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y + soundFxOn.pixelInset.height)
								{
									// Changes only the flag and image; the jet volume follows the
									// new setting when ResumeButtonPressed runs.
									SoundFxButtonPressed();
								}
							}
						}
					}
				}
			}
		}
		
		if (stats.paused)
		{

			if (Moga_Input.touchCount > 0)
			{
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x + musicOn.pixelInset.width)
						{
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y + musicOn.pixelInset.height)
								{
									MusicButtonPressed();
								}
							}
						}
					}
				}
			}
		}

		// Scud launch sequence if time has run out.
		if (stats.launchScud && isScudSequence )
		{
			// The scud sequence runs only on levels 1, 2 and 5, and only while a scud object
			// exists.
			if (stats.level == 1 || stats.level == 2 || stats.level == 5)
			{
				if (scud != null)
				{  
					// Translate defaults to local space, so the scud moves along its own z axis.
					// With speed 10 at 60 fps that is about 0.167 units per frame.
					transAmount = speed * Time.deltaTime;
					scudSmoke.SetActive(true);
					scud.transform.Translate(0f, 0f, transAmount);
					// This is counted per frame, so the rotation onset at 3.5 and the failure at
					// 5.0 take longer in wall time at lower frame rates. A paused game (time scale
					// 0) counts nothing.
					scudSpeed = scudSpeed + 0.001f * Time.timeScale;
					stats.showControls = false;
					
					// Starting from 0.001 at time scale 1, the counter passes 3.5 after about
					// 3,500 frames (about 58 s at 60 fps) and 5.0 after about 5,000 frames (about
					// 83 s). The scud tilts 0.1 degree per frame about its local x axis in
					// between.
					if (scudSpeed > 3.5f)
					{
						scud.transform.Rotate(0.1f * Time.timeScale, 0, 0);
						if (scudSpeed > 5.0f)
						{
							stats.gameState = 4;
						}
						
					}
				}
			}
		}

		// fail if player destroys ground base
		if (stats.launchScud && (scud == null)) {
			// Unity's overloaded equality makes a destroyed scud compare equal to null. Destroying
			// it, or never assigning it, while launchScud is set therefore fails the mission.
			stats.missionFailMessage = "Mission Failed : Time's Up";
			stats.gameState = 4;
		}
	}
	
	/// <summary>
	/// Puts the stored alternate image on the GUITexture and, through the ref parameter, writes the
	/// old image back into the Texture field. Calling it twice on the same pair restores the
	/// original look.
	/// </summary>
	void SwapTextures (ref GUITexture gTexture, ref Texture sTexture)
	{
		Texture tempTexture = gTexture.texture;
		gTexture.texture = sTexture;
		sTexture = tempTexture;
	}
	
	/// <summary>
	/// Swaps the given camera's button back to its alternate image. Callers pass the previous
	/// selection before swapping the new one. Values outside 1 to 3 do nothing.
	/// </summary>
	void resetCamGUI (int i)
	{
		if (i == 1)
		{
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
		}
		
		else if (i == 2)
		{
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
		}
		
		else if (i == 3)
		{
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		}			
	}
	
	/// <summary>
	/// Same as resetCamGUI, for the control buttons: 1 simulator, 2 tilt, 3 joystick.
	/// </summary>
	void resetControlsGUI (int i)
	{
		if (i == 1)
		{
			SwapTextures (ref simulatorOn, ref simulatorOff);
		}
		
		else if (i == 2)
		{
			SwapTextures (ref tiltOn, ref tiltOff);
		}
		
		else if (i == 3)
		{
			SwapTextures (ref joystickOn, ref joystickOff);
		}
	}

	/// <summary>
	/// Freezes time, saves data, shows the whole menu and pauses music. The briefing is paused only
	/// if it was playing, and isSoundPaused records that. The Moga cursor starts on item 0
	/// (Resume).
	/// </summary>
	void PauseButtonPressed()
	{
		LogScreenToGoogle ("PauseMenu GamePausedByPauseButton " + Application.loadedLevelName);

		stats.gameState = 0;
		stats.showControls = false;
		Time.timeScale = 0;
		stats.SaveDataToFile();
		pauseButton.gameObject.SetActive(false);
		pauseBackground.gameObject.SetActive(true);
		resumeButton.gameObject.SetActive(true);
		joystickOn.gameObject.SetActive(true);
		tiltOn.gameObject.SetActive(true);
		soundFxOn.gameObject.SetActive(true);
		musicOn.gameObject.SetActive(true);
		birdsEyeOn.gameObject.SetActive(true);
		orthogonalOn.gameObject.SetActive(true);
		firstPersonOn.gameObject.SetActive(true);
		simulatorOn.gameObject.SetActive(true);
		stats.paused = true;
		
		// pause briefing and set state variables
		musicFileSource.Pause();
		if (primaryBreifingSource.isPlaying) {
			primaryBreifingSource.Pause();
			isSoundPaused = true;
		}
		// set moga vars
		stats.mogaPauseMenuItemId = 0;
		if (stats.GetMogaStatus()) {
		}
		gameObject.GetComponent<GameEndingManager>().enablePauseMenuButtons();
	}

	/// <summary>
	/// Undoes the pause state and hides the menu. It then stores and saves the menu settings, parks
	/// the Moga cursor at -1, and applies the sound setting to the player's jet audio.
	/// </summary>
	public void ResumeButtonPressed()
	{
		Time.timeScale = 1;
		stats.gameState = 1;
		stats.showControls = true;
		pauseButton.gameObject.SetActive(true);
		pauseBackground.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		joystickOn.gameObject.SetActive(false);
		tiltOn.gameObject.SetActive(false);
		soundFxOn.gameObject.SetActive(false);
		musicOn.gameObject.SetActive(false);
		birdsEyeOn.gameObject.SetActive(false);
		orthogonalOn.gameObject.SetActive(false);
		firstPersonOn.gameObject.SetActive(false);
		simulatorOn.gameObject.SetActive(false);
		stats.resumed = true;
		stats.paused = false;
		
		
		// Resume sound playback
		if (isSoundPaused && stats.isSoundFxOn)
		{
			primaryBreifingSource.Play();
			isSoundPaused = false;
		}
		// Music always resumes here; a music setting that is off is kept silent by the zero
		// volume.
		musicFileSource.Play();
		
		// disable pause menu buttons
		gameObject.GetComponent<GameEndingManager>().disablePauseMenuButtons();
		
		//saving settings
		stats.StorePauseMenuSettings();
		stats.SaveDataToFile();
		
		//resets moga vars
		stats.mogaPauseMenuItemId = -1;
		
		// Updated Sound Settings
		if (stats.isSoundFxOn)
		{
			// Requires an object tagged PlayerPlane that has a Controls component. The sound
			// setting reaches the jet audio only here, so a change made in the menu takes effect
			// on resume.
			GameObject.FindGameObjectWithTag("PlayerPlane").GetComponent<Controls>().jetSoundSource.volume = 1;
		}
		else if (!stats.isSoundFxOn)
		{
			GameObject.FindGameObjectWithTag("PlayerPlane").GetComponent<Controls>().jetSoundSource.volume = 0;
		}

		// The device pose at resume replaces the one stored at level start, using the same negated
		// y acceleration.
		stats.calibrationValue = -Moga_Input.acceleration[1];
	}	
	
	/// <summary>
	/// Called only while gameState is -1. It unfreezes time, stores the current pose, hides the
	/// calibration screen and text, and starts the briefing if sound is on. Both calibration flags
	/// are set, so neither input path fires again.
	/// </summary>
	void CalibratePressedOnLevelStart()
	{
		Time.timeScale = 1;
		stats.calibrationValue = -Moga_Input.acceleration[1];
		stats.gameState = 1;

		calibrateButton.gameObject.SetActive(false);
		calibrateScreen.gameObject.SetActive(false);
		
		if (stats.isSoundFxOn)
		{
			primaryBreifingSource.Play();
		}
		
		stats.isCalibrated = true;
		calibrated = true;
		
		// Hide calibration text as soon as game starts
		calibrationText.gameObject.SetActive(false);
		
		// initiate degree assignment here as a fix
		
		float calibrationDegree = Mathf.Atan2(Mathf.Sqrt(Moga_Input.acceleration[1] * Moga_Input.acceleration[1] + Moga_Input.acceleration[0] * Moga_Input.acceleration[0]), Moga_Input.acceleration[2]) * 180.0f / Mathf.PI;
		// calibrationDegree is the angle in degrees between the acceleration vector and the z
		// axis, from 0 to 180. When -y is negative it becomes 360 minus that angle, so the full
		// range is 0 to 360. For example, (0, -1, 0) gives 90, (0, 1, 0) gives 270, and (0,
		// -0.7071, -0.7071) gives 135.
		if (-Moga_Input.acceleration[1] >= 0) {
	
		}else if (-Moga_Input.acceleration[1] < 0) {
			calibrationDegree = (180 - calibrationDegree)+180;
		}
		stats.calibrationDegree = calibrationDegree;
	}
	
	/// <summary>
	/// Each camera handler logs the press, then does nothing else if its camera is already in use.
	/// Otherwise it swaps the old button back, swaps its own in, and records the new camera number.
	/// </summary>
	void BirdsEyeOnPressed()
	{
		LogScreenToGoogle ("PauseMenu BirdsEyeClicked " + Application.loadedLevelName);

		if (stats.cameraInUse!=1)
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
			stats.cameraInUse = 1;

		}
	}
	
	void OrthogonalPressed()
	{		
		LogScreenToGoogle ("PauseMenu OrthogonalClicked " + Application.loadedLevelName);

		if (stats.cameraInUse!=2)
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref orthogonalOn, ref orthogonalOff);
			stats.cameraInUse = 2;
		}
	}
	
	void FirstPersonPressed()
	{
		LogScreenToGoogle ("PauseMenu FirstPersonClicked " + Application.loadedLevelName);

		if (stats.cameraInUse != 3)
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref firstPersonOn, ref firstPersonOff);
			stats.cameraInUse = 3;
		}
	}
        
        /// <summary>
        /// Both branches swap the image, so it keeps matching isSoundFxOn.
        /// </summary>
        void SoundFxButtonPressed()
        {
		if (stats.isSoundFxOn)
		{
			SwapTextures(ref soundFxOn, ref soundFxOff);
			stats.isSoundFxOn = false;
		}
		else if (!stats.isSoundFxOn)
		{
			SwapTextures(ref soundFxOn, ref soundFxOff);
			stats.isSoundFxOn = true;
		}
        }

        /// <summary>
        /// Mutes or restores the music by volume, leaving play state and track position untouched.
        /// </summary>
        void MusicButtonPressed()
        {
		if (stats.isMusicOn)
		{
			SwapTextures(ref musicOn, ref musicOff);
			stats.isMusicOn = false;
			musicFileSource.volume = 0.0f;
		}
		else if (!stats.isMusicOn)
		{
			SwapTextures(ref musicOn, ref musicOff);
			stats.isMusicOn = true;
			musicFileSource.volume = 1.0f;
		}
        }
        
        /// <summary>
        /// Maps a language to its calibration-text image. Unknown and every unlisted language fall
        /// back to index 2, English.
        /// </summary>
        public void CalibrationTextSelector(SystemLanguage lang)
        {
            switch(lang)
            {
                // [0] Arabic
                case SystemLanguage.Arabic:     calibrationText.texture = CalibrationLanguages[0]; break;
                // [1] Chinese
                case SystemLanguage.Chinese:    calibrationText.texture = CalibrationLanguages[1]; break;
                // [2] English or else
                case SystemLanguage.English:    calibrationText.texture = CalibrationLanguages[2]; break;
                // [3] Finnish
                case SystemLanguage.Finnish:    calibrationText.texture = CalibrationLanguages[3]; break;
                // [4] French
                case SystemLanguage.French:     calibrationText.texture = CalibrationLanguages[4]; break;
                // [5] German
                case SystemLanguage.German:     calibrationText.texture = CalibrationLanguages[5]; break;
                // [6] Japanese
                case SystemLanguage.Japanese:   calibrationText.texture = CalibrationLanguages[6]; break;
                // [7] Korean
                case SystemLanguage.Korean:     calibrationText.texture = CalibrationLanguages[7]; break;
                // [8] Polish
                case SystemLanguage.Polish:     calibrationText.texture = CalibrationLanguages[8]; break;
                // [9] Romanian
                case SystemLanguage.Romanian:   calibrationText.texture = CalibrationLanguages[9]; break;
                // [10] Russian
                case SystemLanguage.Russian:    calibrationText.texture = CalibrationLanguages[10]; break;
                // [11] Spanish
                case SystemLanguage.Spanish:    calibrationText.texture = CalibrationLanguages[11]; break;
                // [12] Swedish
                case SystemLanguage.Swedish:    calibrationText.texture = CalibrationLanguages[12]; break;
                // [13] Turkish
                case SystemLanguage.Turkish:    calibrationText.texture = CalibrationLanguages[13]; break;
                // [14] Ukrainian
                case SystemLanguage.Ukrainian:  calibrationText.texture = CalibrationLanguages[14]; break;
                // English as failsafe
                default: calibrationText.texture = CalibrationLanguages[2]; break;
            } 
        }

	/// <summary>
	/// Sends the message only when a GoogleAnalytics instance exists; otherwise the call does
	/// nothing.
	/// </summary>
	public void LogScreenToGoogle (string message)
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen (message);
		}
	}

	public void ChangeTexturesToRussian ()
	{
	}
        
        /// <summary>
        /// Asks the Java default Locale for its language name written in US English, such as
        /// "French", and maps that name onto the SystemLanguage enum.
        /// </summary>
        static SystemLanguage GetApplicationSystemLanguage()
        {
            using var locale = new AndroidJavaClass ("java/util/Locale");
            using var defaultLocale = locale.CallStatic<AndroidJavaObject> ("getDefault", new object[0]);
            using var usLocale = locale.GetStatic<AndroidJavaObject> ("US");
            string languageName = defaultLocale.Call<string> ("getDisplayLanguage", new object[] { usLocale });
            SystemLanguage result;
            try
            {
                    // Enum.Parse compares case-sensitively by default, so only a name that exactly
                    // matches an enum member succeeds. Any other name throws, is caught, and
                    // becomes Unknown, which CalibrationTextSelector maps to English.
                    result = (SystemLanguage)Enum.Parse (typeof(SystemLanguage), languageName);
            }
            catch
            {
                    result = SystemLanguage.Unknown;
            }
            return result;
        }
}
