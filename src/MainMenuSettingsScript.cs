/*
 * Drives a settings screen of GUITexture toggle buttons whose choices are kept on the shared
 * GameStatistics object. Start sizes and places each button relative to the screen, then swaps
 * textures so the buttons match the stored camera, control, sound, music and graphics settings.
 * LateUpdate hit-tests the first touch against each button. It also lets arrow keys or pad buttons
 * step through eight items and press the selected one. Each handler swaps a button's on and off
 * images and updates the matching GameStatistics fields, so the screen stays in step with those
 * fields only while every change goes through these handlers.
 */
using UnityEngine;

public class MainMenuSettingsScript : MonoBehaviour
{
	/// <summary>
	/// Shared settings store fetched in Start. Every handler reads and writes its fields, and
	/// LateUpdate hit-tests through its currentCamera, so nothing here works before Start has run.
	/// </summary>
	private GameStatistics stats;
	public GUITexture pauseBackground;
	/// <summary>
	/// Each GUITexture button is paired with a plain Texture field. SwapTextures trades their
	/// images, so after any number of swaps the Texture field holds the image the button is not
	/// showing.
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
	public GUITexture graphicsHigh;
	public Texture graphicsLow;
	/// <summary>
	/// Handed to GameStatistics in Start as the camera used for touch hit-testing.
	/// </summary>
	public Camera main;
	
	void Start ()
	{
		stats = GameStatistics.GetInstance("MainMenuSettingsScript");
		// Stretches the background over the whole screen in pixels.
		pauseBackground.pixelInset = new Rect(0,0, Screen.width,Screen.height);		
		// Sizes track the screen: at 1920x1080 this gives 1920/10.322 = 186 by 1080/5.925 = 182
		// pixels. Positions are viewport fractions. Because each inset starts at 0,0, a button's
		// lower-left corner sits at its position, which the hit boxes in LateUpdate rely on.
		birdsEyeOn.pixelInset = new Rect(0,0, (int)(Screen.width / 10.322f),(int)(Screen.height / 5.925f));
		birdsEyeOn.transform.position = new Vector3(0.216f, 0.176f, birdsEyeOn.transform.position.z);
		orthogonalOn.pixelInset = new Rect(0,0, (int)(Screen.width / 13.33f),(int)(Screen.height / 5.378f));
		orthogonalOn.transform.position = new Vector3(0.2f, 0.57f, orthogonalOn.transform.position.z);
		firstPersonOn.pixelInset = new Rect(0,0, (int)(Screen.width / 13.33f),(int)(Screen.height / 5.378f));
		firstPersonOn.transform.position = new Vector3(0.194f, 0.357f, firstPersonOn.transform.position.z);		
		// Both sides come from the screen width, so these buttons stay square: at 1920 wide,
		// 1920/9.14 gives 210 by 210 pixels.
		joystickOn.pixelInset = new Rect(0,0, (int)(Screen.width / 9.14f),(int)(Screen.width / 9.14f));
		joystickOn.transform.position = new Vector3(0.71f, 0.6f, joystickOn.transform.position.z);
		musicOn.pixelInset = new Rect(0,0, (int)(Screen.width / 9.14f),(int)(Screen.width / 9.14f));
		musicOn.transform.position = new Vector3(0.67f, 0.15f, musicOn.transform.position.z);		
		tiltOn.pixelInset = new Rect(0,0, (int)(Screen.width / 9.14f),(int)(Screen.width / 9.14f));
		tiltOn.transform.position = new Vector3(0.64f, 0.75f, tiltOn.transform.position.z);		
		soundFxOn.pixelInset = new Rect(0,0, (int)(Screen.width / 9.14f),(int)(Screen.width / 9.14f));
		soundFxOn.transform.position = new Vector3(0.56f, 0.01f, soundFxOn.transform.position.z);		
		simulatorOn.pixelInset = new Rect(0,0, (int)(Screen.width / 9.14f),(int)(Screen.width / 9.14f));
		simulatorOn.transform.position = new Vector3(0.735f, 0.42f, simulatorOn.transform.position.z);
		// A quarter of the width by an eighth of the height, pinned near the lower-left corner.
		graphicsHigh.pixelInset = new Rect(0,0, (int)(Screen.width / 4f),(int)(Screen.height / 8f));
		graphicsHigh.transform.position = new Vector3(0.01f, 0f, graphicsHigh.transform.position.z);
		// Camera modes map as 1 birds-eye, 2 orthogonal and 3 first person. The two unchosen
		// buttons are swapped to their off images, so only the chosen one looks lit. Any other
		// value leaves all three lit and cameraInUse untouched.
		if(stats.currentCamSettings == 1){
			stats.cameraInUse = 1;
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		}
		else if(stats.currentCamSettings == 2){
			stats.cameraInUse = 2;
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		}
		else if(stats.currentCamSettings == 3){
			stats.cameraInUse = 3;
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
		}
		// Control modes map as 1 simulator, 2 tilt and 3 joystick, the same order resetControlsGUI
		// uses, and exactly one of the three flags ends up true. Any other value changes no
		// texture and no flag.
		if(stats.currentControlSettings == 1){
			SwapTextures(ref tiltOn, ref tiltOff);
			SwapTextures(ref joystickOn, ref joystickOff);
			stats.newTiltJoystick = true;
			stats.oldJoystick = false;
			stats.oldTilt = false;
		}
		else if(stats.currentControlSettings == 2){
			SwapTextures(ref simulatorOn, ref simulatorOff);
			SwapTextures(ref joystickOn, ref joystickOff);			
			stats.oldTilt = true;
			stats.newTiltJoystick = false;
			stats.oldJoystick = false;
		}
		else if(stats.currentControlSettings == 3){
			SwapTextures(ref simulatorOn, ref simulatorOff);
			SwapTextures(ref tiltOn, ref tiltOff);
			stats.oldJoystick = true;
			stats.oldTilt = false;
			stats.newTiltJoystick = false;
		}
		// Buttons start with their on image, so only settings that are off need a swap.
		if(!stats.isSoundFxOn){
			SwapTextures(ref soundFxOn, ref soundFxOff);
		}		
		if(!stats.isMusicOn){
			SwapTextures(ref musicOn, ref musicOff);
		}
		// Quality 0 shows the low image; any other value keeps the high one.
		if(stats.graphicsQuality == 0){
			SwapTextures(ref graphicsHigh, ref graphicsLow);
		}
		stats.currentCamera = main;
		// Pad selection starts at item 0, the joystick button.
		stats.mogaPauseMenuItemId = 0;
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Each block tests only touch 0, on the frame it ends. The hit box starts at the button's
	/// viewport position converted to screen pixels and extends by its inset width and height. The
	/// comparisons are strict, so a touch exactly on an edge misses. The blocks are independent, so
	/// a touch inside overlapping boxes would fire each of them.
	/// </summary>
	void LateUpdate (){
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x + birdsEyeOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y + birdsEyeOn.pixelInset.height ){
								BirdsEyeOnPressed();
							}
						}
					}
				}
			}
		}		
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x + orthogonalOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y + orthogonalOn.pixelInset.height ){
								OrthogonalPressed();
							}
						}
					}
				}
			}
		}
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x + firstPersonOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y + firstPersonOn.pixelInset.height ){
								FirstPersonPressed();
							}
						}
					}
				}
			}
		}		
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x + tiltOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y + tiltOn.pixelInset.height ){
								TiltOnPressed();
							}
						}
					}
				}
			}
		}
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x + joystickOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y + joystickOn.pixelInset.height ){
								JoystickOnPressed();
							}
						}
					}
				}
			}
		}
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x + simulatorOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y + simulatorOn.pixelInset.height ){
								SimulatorOnPressed();
							}
						}
					}
				}
			}
		}
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x + soundFxOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y + soundFxOn.pixelInset.height ){
								SoundFxButtonPressed();
							}
						}
					}
				}
			}
		}		
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x + musicOn.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y + musicOn.pixelInset.height ){
								MusicButtonPressed();	
							}
						}
					}
				}
			}
		}		
		if(Input.touchCount > 0){
			if(Input.GetTouch (0).phase == TouchPhase.Ended){
				if(Input.GetTouch (0).position.x > stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position).x){
					if(Input.GetTouch (0).position.x < stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position).x + graphicsHigh.pixelInset.width ){
						if(Input.GetTouch (0).position.y > stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position).y){
							if(Input.GetTouch (0).position.y < stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position).y + graphicsHigh.pixelInset.height ){
								GraphicsQualityButtonPressed();
							}
						}
					}
				}
			}
		}		
		// Steps the selection through 0 to 7 with wraparound: from 7 the increment gives 8, which
		// the next test resets to 0.
		if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.Joystick1Button5)){
			Debug.Log("---- right button pressed");
			if(stats.mogaPauseMenuItemId <= 7){
				stats.mogaPauseMenuItemId = stats.mogaPauseMenuItemId + 1;
			}
			if(stats.mogaPauseMenuItemId > 7){
				stats.mogaPauseMenuItemId = 0;
			}
		}		
		// From 0 the decrement gives -1, which the next test wraps to 7.
		if(Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.Joystick1Button4)){
			Debug.Log("---- left button pressed");
			if(stats.mogaPauseMenuItemId >= 0){
				stats.mogaPauseMenuItemId = stats.mogaPauseMenuItemId - 1;
			}
			if(stats.mogaPauseMenuItemId < 0){
				stats.mogaPauseMenuItemId = 7;
			}
		}
		// Activates the selected item. The graphics button has no index here, so only a touch can
		// reach it.
		if(Input.GetKeyUp(KeyCode.B) || Input.GetKeyUp(KeyCode.Joystick1Button14)){
			switch(stats.mogaPauseMenuItemId){
			case (0): JoystickOnPressed();
				break;
			case (1): TiltOnPressed();
				break;
			case (2): SimulatorOnPressed();
				break;
			case (3): BirdsEyeOnPressed();
				break;
			case (4): OrthogonalPressed();
				break;
			case (5): FirstPersonPressed();
				break;
			case (6): SoundFxButtonPressed();
				break;
			case (7): MusicButtonPressed();
				break;
			}
		}
	}	
	
	/// <summary>
	/// The GUITexture is an object reference, so setting its texture changes the button on screen.
	/// The ref on the Texture argument writes the old image back into the caller's field, so
	/// neither image is lost. Two swaps restore the starting state.
	/// </summary>
	private void SwapTextures (ref GUITexture gTexture, ref Texture sTexture){
		Texture temp = gTexture.texture;
		gTexture.texture = sTexture;
		sTexture = temp;
	}
	/// <summary>
	/// Turns the previously chosen camera button back to its off image, so callers must pass
	/// cameraInUse before overwriting it. 1 is birds-eye, 2 orthogonal and 3 first person; other
	/// values do nothing.
	/// </summary>
	private void resetCamGUI(int i){
		if(i == 1){
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
		}
		else if(i == 2){
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
		}
		else if(i == 3){
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
		}
	}
	/// <summary>
	/// Same as resetCamGUI for control modes: 1 simulator, 2 tilt and 3 joystick.
	/// </summary>
	private void resetControlsGUI(int i){
		if(i == 1){
			SwapTextures (ref simulatorOn, ref simulatorOff);
		}
		else if(i == 2){
			SwapTextures (ref tiltOn, ref tiltOff);
		}
		else if(i == 3){
			SwapTextures (ref joystickOn, ref joystickOff);
		}
	}
	/// <summary>
	/// Pressing the camera already in use only logs. Otherwise the old button is dimmed and this
	/// one lit. cameraInUse is set last so the reset still sees the previous mode. The orthogonal
	/// and first-person handlers follow the same pattern with ids 2 and 3.
	/// </summary>
	private void BirdsEyeOnPressed(){
		LogScreenToGoogle("MainMenu Settings BirdsEye_Clicked");
		if(stats.cameraInUse == 1){
		}
		else{
			resetCamGUI (stats.cameraInUse);
			SwapTextures (ref birdsEyeOn, ref birdsEyeOff);
			stats.cameraInUse = 1;
		}
	}
	private void OrthogonalPressed(){
		LogScreenToGoogle("MainMenu Settings Orthogonal_Clicked");
		if(stats.cameraInUse == 2){
		}
		else{			
			resetCamGUI (stats.cameraInUse);
			SwapTextures (ref orthogonalOn, ref orthogonalOff);
			stats.cameraInUse = 2;
		}
	}
	private void FirstPersonPressed(){
		LogScreenToGoogle("MainMenu Settings FirstPerson_Clicked");
		if(stats.cameraInUse == 3){
		}
		else{			
			resetCamGUI (stats.cameraInUse);
			SwapTextures (ref firstPersonOn, ref firstPersonOff);
			stats.cameraInUse = 3;
		}
	}
	/// <summary>
	/// Toggles quality between 0 and 1, swapping the image and saving each time. Any other value
	/// leaves everything unchanged. This button is the only one that saves directly and the only
	/// one that sends no analytics message.
	/// </summary>
	private void GraphicsQualityButtonPressed(){
		if(stats.graphicsQuality == 0){
			SwapTextures(ref graphicsHigh, ref graphicsLow);
			stats.graphicsQuality = 1;	
			stats.SaveDataToFileSaveGamePartII ();
		}
		else if(stats.graphicsQuality == 1){
			SwapTextures(ref graphicsHigh, ref graphicsLow);
			stats.graphicsQuality = 0;
			stats.SaveDataToFileSaveGamePartII ();
		} 
	}	
	/// <summary>
	/// Flag and image flip together, so they stay matched. The else branch covers exactly the
	/// remaining case.
	/// </summary>
	private void SoundFxButtonPressed(){
		if(stats.isSoundFxOn){
			SwapTextures(ref soundFxOn, ref soundFxOff);
			stats.isSoundFxOn = false;
		}
		else if (!stats.isSoundFxOn){
			SwapTextures(ref soundFxOn, ref soundFxOff);
			stats.isSoundFxOn = true;
		} 
	}
	/// <summary>
	/// Same toggle as sound effects, applied to music.
	/// </summary>
	private void MusicButtonPressed(){
		if(stats.isMusicOn){
			SwapTextures(ref musicOn, ref musicOff);
			stats.isMusicOn = false;
		}
		else if(!stats.isMusicOn){
			SwapTextures(ref musicOn, ref musicOff);
			stats.isMusicOn = true;
		} 
	}	
	
	/// <summary>
	/// When joystick mode 3 is current, this only logs and clears flags. Otherwise it dims the
	/// button named by currentControlSettings, so that field must still hold the old mode here,
	/// then lights this one and hands the switch to GameStatistics. The other two flags are cleared
	/// in both cases, so oldJoystick is the only one that can stay true.
	/// </summary>
	private void JoystickOnPressed(){
		LogScreenToGoogle("MainMenu Settings JoyStick_Clicked");
		if(stats.currentControlSettings == 3){
		}
		else{			
			resetControlsGUI (stats.currentControlSettings);	
			SwapTextures(ref joystickOn, ref joystickOff);
			stats.oldJoystick = true;
			stats.SetJoystickControlsOn ();
		}
		stats.oldTilt = false;
		stats.newTiltJoystick = false;
	}
	/// <summary>
	/// Same pattern as the joystick handler for tilt, mode 2, leaving oldTilt as the only flag that
	/// can stay true.
	/// </summary>
	private void TiltOnPressed(){
		LogScreenToGoogle("MainMenu Settings Tilt_Clicked");
		if(stats.currentControlSettings == 2){
		}
		else{			
			resetControlsGUI (stats.currentControlSettings);	
			SwapTextures (ref tiltOn, ref tiltOff);
			stats.oldTilt = true;
			stats.SetTiltControlsOn ();
		}
		stats.oldJoystick = false;
		stats.newTiltJoystick = false;
	}	
	/// <summary>
	/// Same pattern for the simulator, mode 1, which is tracked by newTiltJoystick.
	/// </summary>
	private void SimulatorOnPressed(){
		LogScreenToGoogle("MainMenu Settings Simulator_Clicked");
		if(stats.currentControlSettings == 1){
		}
		else{			
			resetControlsGUI (stats.currentControlSettings);	
			SwapTextures (ref simulatorOn, ref simulatorOff);
			stats.newTiltJoystick = true;
			stats.SetSimulatorControlsOn ();
		}
		stats.oldTilt = false;
		stats.oldJoystick = false;
	}
	/// <summary>
	/// Sends the message as a screen view only when a GoogleAnalytics instance exists, so the menu
	/// still works without one.
	/// </summary>
	public void LogScreenToGoogle(string message){
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen(message);
		}
    }	
}
