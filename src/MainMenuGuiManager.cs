/*
 * Runs the main menu, level choice and hangar of a Unity scene from a single per-frame dispatcher.
 * LateUpdate routes input into CallLateUpdateFunction, which hit-tests the first touch against
 * GUITexture rectangles and switches the integer menuState. While menuState is 4, Hangar runs a
 * second state machine, hangarState, for weapons, skins, health and jet browsing. Purchases go to
 * the GameStatistics object; coin purchases also debit the PlayerPrefs "coins" key. Start's
 * checkRewardDate depends on Awake having already read the saved login date.
 */
using UnityEngine;
using System.Collections;

public class MainMenuGuiManager : MonoBehaviour {

	/// <summary>
	/// GameStatistics object obtained in Start. It holds ownership flags, upgrade levels, settings
	/// and the selected jet, and every purchase and save in this class goes through it, so nothing
	/// here may read it before Start has run.
	/// </summary>
	private GameStatistics stats;
    /// <summary>
    /// Object carrying the FacebookIntegration component. The component is looked up with
    /// GetComponent on every use rather than cached, so login state is queried afresh each time it
    /// is checked.
    /// </summary>
    public GameObject FBObject;

	// Controller Mapping
	private KeyCode aButtonKeyCode;
	private KeyCode bButtonKeyCode;
	private KeyCode xButtonKeyCode;
	private KeyCode yButtonKeyCode;
	
	private KeyCode l1Button;
	private KeyCode r1Button;
	
	private string l2Axis;
	private string r2Axis;
	
    /// <summary>
    /// Cursor of the hangar jet browser, used as the index into newJets and statsScreenTexture. It
    /// starts from stats.slectedJetId. It is copied back there only when the browser is left on a
    /// jet that is free or whose pack is owned.
    /// </summary>
    private int jetId;
	
	/// <summary>
	/// Hangar camera rig. The left and right arrows spin this transform about Y, and the up and
	/// down arrows pitch its first child. Its renderer is hidden when the level choice screen
	/// opens.
	/// </summary>
	public Transform pivot;
	/// <summary>
	/// Supplies the "horizontalslider" and "horizontalsliderthumb" styles that OnGUI passes to the
	/// hangar heading slider, so both style names must exist in this skin.
	/// </summary>
	public GUISkin skin;
	
	/// <summary>
	/// menuCam serves the level choice screens, and hangarCam serves the main menu and the hangar.
	/// The screen-change methods decide which of the two is stored in currentCamera.
	/// </summary>
	public Camera menuCam;
	public Camera hangarCam;
	
	/// <summary>
	/// Camera used by every manual hit test: ViewportToScreenPoint turns each element's viewport
	/// position into screen pixels. The raycasts in TouchDetection also start from it, so it must
	/// match the screen the touched elements belong to.
	/// </summary>
	private Camera currentCamera;
	
	
	/// <summary>
	/// Hangar model whose Y rotation is set from horizontalSliderValue on every hangar frame, so
	/// any other change to its heading is overwritten on the next frame.
	/// </summary>
	public Transform JF_17;
	
	// Swipe Stuffs
	
	 private Vector2 StartPos;
     private int SwipeID=-1;
     private float minMovement=20.0f;
	
	// For Rotation
	
	private Vector3 touchPosition;
	/// <summary>
	/// Screen positions of the first touch on the previous and current drag frames; TouchDrag
	/// subtracts their x values to get the distance moved in one frame.
	/// </summary>
	private Vector3 previousTouchPosition;
	/// <summary>
	/// Transform scrolled sideways by TouchDrag on the campaign list. It is held roughly between
	/// world x 22.22 and 25.85 and put back at x 22.2 when that list is left.
	/// </summary>
	public Transform obj;
	/// <summary>
	/// Snapshot of obj's world position taken at the start of each TouchDrag call. The scroll
	/// bounds are checked against this snapshot, not against the position after the step.
	/// </summary>
	private Vector3 objectPosition;
	/// <summary>
	/// Result of the raycast made when a touch begins; it is cleared together with endRaycastHit
	/// after each completed tap.
	/// </summary>
	private bool startRaycastHit;
	
	/// <summary>
	/// Objects hit when the touch began and when it ended. A level loads only when both are the
	/// same object, so a tap that slides off a model onto another does nothing.
	/// </summary>
	private GameObject touchStartObject,touchEndObject;
	private bool endRaycastHit;
	
	/// <summary>
	/// Hangar heading in degrees, 0 to 360. The OnGUI slider and the Android look axis write it,
	/// and Hangar reads it for the model's Y rotation. Start sets it back to 90 on every scene
	/// load.
	/// </summary>
	public float horizontalSliderValue=90;
	
	
	/// <summary>
	/// Circle coordinates written by CicularPath.
	/// </summary>
	float x;
	float y;
	
	//GUI Stuffs
	
	
	public GUITexture arrowLeft;
	/// <summary>
	/// While the first touch rests on one of these arrows without moving, the hangar camera turns
	/// by one degree per frame; zoomIn and zoomOut are only sized in Start.
	/// </summary>
	public GUITexture arrowRight;
	public GUITexture arrowUp;
	public GUITexture arrowDown;
	
	public GUITexture zoomIn;
	public GUITexture zoomOut;
	
	/// <summary>
	/// Main-menu elements. Each screen-opening method clears their enabled flags, and
	/// BackButtonPressedMainUI sets them again. newGameButton.enabled also serves as the "main
	/// screen is showing" test for the back key.
	/// </summary>
	public GUITexture mainMenuBackground;
    public GUITexture newGameButton;
    public GUITexture hangarButton;
    public GUITexture instructionsButton;
    public GUITexture aboutUsButton;
    public GUITexture instructionsScreen;
	public GUITexture aboutUsScreen;
    public GUITexture back;
	/// <summary>
	/// Its child MeshRenderer is switched off in Start and again on every return to the main menu.
	/// </summary>
	public GameObject levelSelectionBackGround;
	/// <summary>
	/// Parent of the level choice models. Children 0 to 9 are the campaign levels and children 10
	/// to 12 the top-level choices; CampaignButtonPressed and BackButtonPressedMainUI switch
	/// between the two groups. Every model a tap can hit needs a collider on an object whose name
	/// parses as an int.
	/// </summary>
	public GameObject levelModels;
	
	/// <summary>
	/// Screen state that drives input: 0 main menu, 1 level choice, 2 instructions, 3 about, 4
	/// hangar, 5 campaign list, -2 settings, -100 graphics popup, -250 daily reward. Most main-menu
	/// taps require 0, so any other value blocks them. The back button reacts to every value except
	/// 0.
	/// </summary>
	private int menuState=0;
	
	/// <summary>
	/// Besides the states in the list below, value 5 is the jet browser, set by JetsButtonPressed.
	/// While it is 5, the category buttons other than jets ignore taps.
	/// </summary>
	private int hangarState=0;
	/// <summary>
	/// Skin subcategory on show: 0 none, 1 stock, 2 camouflage, 3 stylized. Coin and purchase taps
	/// for skins are accepted only while this is above 0.
	/// </summary>
	private int skinState=0;
	
	// Hanger State
	
	// 0 -> Normal Screen with 3 Buttons
	// 1 -> Artillary Buttons
	// 2 -> Skins Buttons
	// 3 -> Health Buttons
	
	// Hangar GUIs
	public GUITexture addsWillBeRemovedMessage;

    public GUITexture artilleryButton;
    public GUITexture healthButton;
    public GUITexture skinsButton;
    public GUITexture artilleryBackground;
	public GUITexture artilleryPrices;
    public GUITexture nukePurchaseButton;
    /// <summary>
    /// Category button that opens the jet browser. Unlike the other category buttons, its tap is
    /// accepted only while its object is active.
    /// </summary>
    public GUITexture jets;

    public GUITexture healthBackground;
    public GUITexture healthPackButton;
    public GUITexture healthBagButton;
    public GUITexture healthCartonButton;
 
    public GUITexture skinsPurchaseBackground;
    public GUITexture stockButton;
    public GUITexture camoflaugeButton;
    public GUITexture stylizedButton;
    public GUITexture skinsThumbnailBackground;
    public GUITexture stock_original;
    public GUITexture stock_Red;
    public GUITexture stock_Green;
    public GUITexture stock_Blue;
    public GUITexture camo_Desert;
    public GUITexture camo_Forest;
    public GUITexture camo_Sea;
    public GUITexture camo_Snow;
    public GUITexture style_Dark;
    public GUITexture style_Death;
    public GUITexture style_Scarlet;
    public GUITexture purchaseButton;
    public GUITexture skinPrice;
    public GUITexture missilePurchaseButton;
    public GUITexture gunPurchaseButton;
	
	public float rotationValue;
	
	private float deltaTouch;
	/// <summary>
	/// Camera pitch cached from pivot's first child at the start of each Hangar call.
	/// UpArrowPressed and DownArrowPressed check their limits against this cached value, so a
	/// rotation applied later in the same frame is seen only on the next call.
	/// </summary>
	private Vector3 hangarCamRotation;
	
	/// <summary>
	/// Skin textures by skin id: 0 to 3 stock, 4 to 7 camouflage, 8 to 10 stylized. These are the
	/// ranges ChangeSkin uses to check ownership, so the array needs at least 11 entries for every
	/// thumbnail to work.
	/// </summary>
	public Texture[] planeTextureList;
	
	/// <summary>
	/// Material shared by the hangar jet. Setting its main texture previews a skin at once;
	/// ChangeSkin later keeps or reverts the preview.
	/// </summary>
	public Material planeMaterial;
	
	/// <summary>
	/// Upgrade level markers. SetUpgradeLevels turns on one marker per level held in stats, and
	/// ResetUpgradeLevel turns them all off.
	/// </summary>
	public GUITexture gun_1;
	public GUITexture gun_2;
	public GUITexture gun_3;
	
	public GUITexture missile_1;
	public GUITexture missile_2;
	public GUITexture missile_3;

    /// <summary>
    /// Set by every weapon purchase tap so that the next Hangar call runs SetUpgradeLevels, which
    /// clears it again. This refreshes the markers after stats has changed the upgrade levels.
    /// </summary>
    public bool resetUpgradePurchases = false;
   
    public GUITexture leaderBoard;
    public GUITexture achievement;
	
	/// <summary>
	/// Skin id currently previewed on planeMaterial, 0 to 10. It can point at an unowned skin until
	/// ChangeSkin either stores it in stats or resets it to stats.currentSkinInUse.
	/// </summary>
	private int currentSkin;

    public AudioClip musicFile;
    /// <summary>
    /// Looping music source added in Start. A volume of exactly 0 is how CallLateUpdateFunction
    /// recognises that music is muted.
    /// </summary>
    public AudioSource musicFileSource;

    /// <summary>
    /// Request to a public web page, used by checkConniction as an internet check.
    /// </summary>
    WWW www;
    
    public AudioClip click;
    public AudioClip purchase;
    public AudioClip backSound;
    /// <summary>
    /// Separate one-shot sources, so click, purchase and back sounds can overlap. ToggleSoundFx
    /// mutes all three through their volume, and backSoundSource.volume is the value read to detect
    /// the muted state.
    /// </summary>
    private AudioSource clickSource;
    private AudioSource purchaseSource;
    private AudioSource backSoundSource;

	/// <summary>
	/// Read together with mogaMenuState on return to the main menu. When this is 0 and
	/// mogaMenuState is -2, the settings values are stored and saved and the panel is closed.
	/// </summary>
	private int mogaHangarState= 0;
	private int mogaSkinid;
	
	
	// Loading Screen data
	
	public GUITexture loadingScreen;
	/// <summary>
	/// Images for the loading overlay; LoadLevel picks one of the three at random before a scene
	/// loads.
	/// </summary>
	public Texture loadingTexture_1;
	public Texture loadingTexture_2;
	public Texture loadingTexture_3;
	public GUITexture loading;
	public GUITexture settingsButton;
	
	/// <summary>
	/// Settings panel. While it is active, the new game, instructions, about, hangar, leaderboard
	/// and achievement taps are ignored.
	/// </summary>
	public GameObject guiGameObject;
	/// <summary>
	/// Set by LoadLevel as soon as any level choice is made. From then on MogaMenus is no longer
	/// called.
	/// </summary>
	public bool levelSelected;
	
	
	// Funtions for Closing Game
	
	public GUITexture closeGame;
	/// <summary>
	/// Buttons of the quit dialog. While isExitMenuActive is true, LateUpdate hands input only to
	/// ExitGameMenuFunction and skips every other menu handler.
	/// </summary>
	public GUITexture yes;
	public GUITexture no;
	public GameObject closeGameMenu;
	public bool isExitMenuActive;
	
	// facebook buttons
	public GUITexture facebook;
	/// <summary>
	/// Full-screen overlay shown while a login request is pending; LateUpdate hides it once the
	/// login is detected.
	/// </summary>
	public GUITexture overlay;
	public GUITexture likeUs;
	
	// Testing Text              
	public float currentTouchPosition;
	/// <summary>
	/// Text shown in place of the facebook button once a login is detected. Its font size is set
	/// from the screen width in Start.
	/// </summary>
	public GUIText loggedIn;
	private bool showLoggedIn;
	private float loggedInStart;
	
	// Device Information States
	
	private bool leftApp;
	/// <summary>
	/// Becomes true when OpenFacebookPage finishes. After that, likeUs taps are ignored for the
	/// rest of the scene.
	/// </summary>
	private bool liked;
	
	// google plus icon
	public GUITexture googleServices;
	
	/// <summary>
	/// Full-screen popup shown until stats.graphicsPopupShown is true. While it is showing,
	/// menuState is -100.
	/// </summary>
	public GUITexture graphicsPopup;
	
	private string[] SENDER_IDS = new string[] { "YOUR_GCM_SENDER_ID" };
	
	/// <summary>
	/// Text that the GCM callbacks registered in SetCallBacks write, describing the latest
	/// callback.
	/// </summary>
	private string _text = "(null)";

    public GUITexture rightNextJet;
    public GUITexture leftNextJet;

    /// <summary>
    /// One model per jet id. ShowSelectedJet activates exactly one of them, so every jet id that is
    /// used must be below newJets.Length.
    /// </summary>
    public GameObject[] newJets;

    public GUITexture statsScreen;
    /// <summary>
    /// Stats image per jet id, indexed by jetId in the browser.
    /// </summary>
    public Texture[] statsScreenTexture;

    /// <summary>
    /// Jet pack purchase controls. purchaseButtonJets opens a confirm dialog made of migPack or
    /// flankerPack together with yesJet and noJet.
    /// </summary>
    public GUITexture purchaseButtonJets;
    public GUITexture migPack;
    public GUITexture flankerPack;

    public GUITexture yesJet;
    public GUITexture noJet;

    public GUIText jetNames;

    /// <summary>
    /// Controller menu cursors, with -1 meaning none. mogaMenuState is set to -2 when settings open
    /// from a touch, and both the back-key path and the back-button path branch on it.
    /// </summary>
    private int mogaMenuState = -1;
    private int mogaMenuItemId = -1;
    private int decreaseId = -1;
    private int mogaSkinState = -1;
    private int mogaLevelId = -1;

    /// <summary>
    /// Trailer flag loaded from stats in Start; the trailer plays only when this is false.
    /// </summary>
    public bool trailerValue = true;


    //DailyRewardGui_Mainmenu
    public Texture[] rewardsTextures;
    /// <summary>
    /// Highlight that checkRewardDate moves onto the tile of the day being rewarded; Start gives it
    /// the same size as the day tiles.
    /// </summary>
    public GUITexture dailyRewardGuiTexture;
    /// <summary>
    /// Date of the previous launch. Awake reads it before overwriting the saved value, and
    /// checkRewardDate compares it with today.
    /// </summary>
    public System.DateTime lastLoginDate;

    public GUITexture coinsIcon;
    /// <summary>
    /// Shows the PlayerPrefs "coins" balance. UpdateCoins must be called after any change to that
    /// key, or the label goes stale.
    /// </summary>
    public GUIText numberOfCoins;

    /// <summary>
    /// Coin purchase buttons. Start writes each price into the GUIText on the button's first child,
    /// so every one of them needs such a child.
    /// </summary>
    public GUITexture coin_Gun;
    public GUITexture coin_Missile;
    public GUITexture coin_Nuke;
    public GUITexture coin_healthPack;
    public GUITexture coin_healthBag;
    public GUITexture coin_healthCarton;
    public GUITexture coin_skin;
    public GUITexture coin_jetPack;

    /// <summary>
    /// Coin prices set in the inspector. A coin purchase goes through only when the "coins" balance
    /// is at least the price, and then the price is subtracted. For example, a balance of 500 and a
    /// price of 300 leaves 200, while a balance of 250 buys nothing.
    /// </summary>
    public int coin_Gun_price;
    public int coin_Missile_price;
    public int coin_Nuke_price;

    public int coin_healthPack_price;
    public int coin_healthBag_price;
    public int coin_healthCarton_price;

    public int coin_skin_price;
    public int coin_jetPack_price;

    /// <summary>
    /// Reward display. Children 0 to 6 are the day tiles and child 7 a full-screen backdrop, so at
    /// least eight children are required.
    /// </summary>
    public GameObject rewardGuiTextures;
    /// <summary>
    /// True while a reward is pending. If the graphics popup is showing at the same time, closing
    /// the popup moves to the reward screen instead of the main menu.
    /// </summary>
    public bool activateRewardClick;

    /// <summary>
    /// Images for tiles of days already counted, starting at tile 2: Start puts day2[a - 2] on tile
    /// a.
    /// </summary>
    public Texture[] day2;
    /// <summary>
    /// Image placed on the tile of a streak day once the first full week is over.
    /// </summary>
    public Texture day2Done;

    public GUITexture healthPrices;

	/// <summary>
	/// Inspector switch that clears the streak counters cDaysPlayed and consecutive at Start.
	/// Because this runs before checkRewardDate, a cleared pair counts as a fresh install on that
	/// same launch whenever the saved date is before today.
	/// </summary>
	public bool reset;
    bool isRegister;
    public float tempx;
    /// <summary>
    /// Reads the previous launch date from PlayerPrefs and then stores today's date in its place,
    /// so the read must come first. DateTime.Today is midnight, so the stored hour, minute and
    /// second are always 0 and the saved value is a whole day. This keeps the AddDays(1) equality
    /// test in checkRewardDate exact.
    /// </summary>
    void Awake() {
        LogScreenToGoogle("ThunderRider MainMenu");
        lastLoginDate = new System.DateTime(
                PlayerPrefs.GetInt("current_year", 1989),
                PlayerPrefs.GetInt("current_month", 11),
                PlayerPrefs.GetInt("current_days", 6),
                PlayerPrefs.GetInt("current_hour", 5),
                PlayerPrefs.GetInt("current_min", 25),
                PlayerPrefs.GetInt("current_sec", 25));
        PlayerPrefs.SetInt("current_year", System.DateTime.Today.Year);
        PlayerPrefs.SetInt("current_month", System.DateTime.Today.Month);
        PlayerPrefs.SetInt("current_days", System.DateTime.Today.Day);
        PlayerPrefs.SetInt("current_hour", System.DateTime.Today.Hour);
        PlayerPrefs.SetInt("current_min", System.DateTime.Today.Minute);
        PlayerPrefs.SetInt("current_sec", System.DateTime.Today.Second);
        PlayerPrefs.Save();
    }
	// Use this for initialization
	void Start () {


		// Runs before checkRewardDate so that a cleared streak is evaluated on this same launch.
		if(reset){
			PlayerPrefs.SetInt("cDaysPlayed",0);
			PlayerPrefs.SetInt("consecutive",0);
			PlayerPrefs.Save();
		}
        // Fetches the statistics object. loadValues must run before any stats field further down
        // is read, including the skin, jet and trailer values.
        stats = GameStatistics.GetInstance("MainMenuGuiManager");

        stats.loadValues();
        stats.PurchaseStartupFunctions();


        // May set menuState to -250, show the reward highlight and add coins to PlayerPrefs. This
        // happens before the coin label is written further down, so the label already includes
        // today's reward.
        checkRewardDate();
        // Sizes throughout are fractions of the screen so the layout scales; for example, on a
        // 1280 by 720 screen 1280 / 7.93 gives about 161 px. The manual hit tests read these same
        // pixelInset sizes, so changing a size also moves the edge of that element's tap area.
        dailyRewardGuiTexture.pixelInset = new Rect(0, 0, Screen.width / 7.93f, Screen.height / 1.87f);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Internet Connection Check
        
        www = new WWW("www.google.com");
        // Waits for the request in a coroutine, so Start continues at once and the connection
        // result arrives later.
        StartCoroutine(checkConniction());
		
		// The main menu is hit-tested through hangarCam, so it is made current here;
		// OpenNewGameMenu switches to menuCam later.
		hangarCam.enabled=true;
		
        
		if(stats.playerLanguage == 1)
		{
			ChangeTexturesToRussian();
		}
        
        // The trailer plays once and the flag is set straight away, so it does not play again on
        // later launches. ExitGameMenuFunction clears the flag when the player quits through the
        // dialog.
        trailerValue = stats.GetTrailerStatus();
        if (trailerValue == false)
        {
            iPhoneUtils.PlayMovie("Trailer.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch, iPhoneMovieScalingMode.Fill);
            stats.setTrailerStatus(true);
        }
		currentCamera=hangarCam;
		
		backSoundSource = gameObject.AddComponent<AudioSource>();
		backSoundSource.clip = backSound;
		backSoundSource.volume = 1;
		backSoundSource.loop = false;
		
		purchaseSource = gameObject.AddComponent<AudioSource>();
		purchaseSource.clip = purchase;
		purchaseSource.volume = 1;
		purchaseSource.loop = false;
		
		clickSource = gameObject.AddComponent<AudioSource>();
		clickSource.clip = click;
		clickSource.volume = 1;
		clickSource.loop = false;
		
        levelSelectionBackGround.GetComponentInChildren<MeshRenderer>().enabled = false;
		addsWillBeRemovedMessage.pixelInset = new Rect(0,0, (int)(Screen.width/1.875f),(int)(Screen.height/6.4f) );

        mainMenuBackground.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        graphicsPopup.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        newGameButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        hangarButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        instructionsButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        aboutUsButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        instructionsScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        aboutUsScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        back.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);
        artilleryButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        skinsButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        healthButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        jets.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
		artilleryBackground.pixelInset = new Rect(0, 0, (int)(Screen.width/1.732f), Screen.height/1.813f);
		artilleryPrices.pixelInset = new Rect(0, 0, (int)(Screen.width/2.823f), Screen.height/2.857f);
		healthPrices.pixelInset = new Rect(0, 0, (int)(Screen.width/2.823f), Screen.height / 2.857f);
        nukePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);
        missilePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);
        gunPurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);


        healthBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 1.813f);
        healthPackButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));
        healthBagButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));
        healthCartonButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));


        skinsPurchaseBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 5f);
        stockButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        camoflaugeButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        stylizedButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        skinsThumbnailBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 4.353f);
        stock_original.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Red.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Green.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Blue.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Desert.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Forest.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Sea.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Snow.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        style_Dark.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);
        style_Death.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);
        style_Scarlet.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);
        purchaseButton.pixelInset = new Rect(0, 0, Screen.width / 8.945f, Screen.height/19.595f);
        skinPrice.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.height / 8f);
			
		arrowDown.pixelInset = new Rect(0,0, Screen.width/11.851f,Screen.height/11.636f);
        arrowUp.pixelInset = new Rect(0, 0, Screen.width / 11.851f, Screen.height / 11.636f);
        arrowLeft.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        arrowRight.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        
        rightNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        leftNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        
        zoomIn.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);
        zoomOut.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);

        gun_1.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        gun_2.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        gun_3.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);

        missile_1.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        missile_2.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        missile_3.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);

        achievement.pixelInset = new Rect(0, 0, Screen.width / 9.056f, Screen.height / 6.213f);
        leaderBoard.pixelInset = new Rect(0, 0, Screen.width / 9.056f, Screen.height / 6.213f);
       
		// Every scene load starts the hangar model at a 90 degree heading.
		horizontalSliderValue = 90;
		
		// Loading screen data
		loadingScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		loading.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.6363f), (int)(Screen.height /12.307f));
	
		settingsButton.pixelInset = new Rect(0, 0, Screen.width/12f,Screen.width/12f);
		// Placed at viewport x 0.9, y 0.86. The settings hit test treats this point as the
		// bottom-left corner of a square Screen.width / 12 on each side.
		settingsButton.transform.position = new Vector3(0.9f,0.86f,settingsButton.transform.position.z);
		
		// Close Game
		
		closeGame.pixelInset = new Rect(0, 0, Screen.width / 1.7328f, Screen.height / 2.77f);
		yes.pixelInset = new Rect(0, 0, Screen.width/5.962f,Screen.height/13.06f);
		no.pixelInset = new Rect(0, 0, Screen.width/5.962f,Screen.height/13.06f);
		
		facebook.pixelInset = new Rect(0, 0, Screen.width/15f,Screen.width/15f);
		overlay.pixelInset = new Rect(0, 0, Screen.width,Screen.height);
		likeUs.pixelInset = new Rect(0, 0, Screen.width/7.4f,Screen.height/17.78f);
		
		// Screen.width / 48 is integer division carried out before rounding, so a width of 1000
		// gives 20, not 20.83.
		loggedIn.fontSize = Mathf.RoundToInt(Screen.width / 48);
		
        // Music starts at volume 0.2; ToggleMusic uses 0.3 when it turns music back on.
        musicFileSource = gameObject.AddComponent<AudioSource>();
        musicFileSource.loop = true;
        musicFileSource.clip = musicFile;
        musicFileSource.volume = 0.2f;
        musicFileSource.Play();
		
		googleServices.pixelInset = new Rect(0, 0, Screen.width/15f,Screen.width/15f);

        statsScreen.pixelInset = new Rect(0, 0, Screen.width / 3.459f, Screen.height / 3.282f);
        purchaseButtonJets.pixelInset = new Rect(0, 0, Screen.width / 5.9627f, Screen.height / 13.0612f);
        yesJet.pixelInset = new Rect(0, 0, Screen.width / 5.9627f, Screen.height / 13.0612f);
        noJet.pixelInset = new Rect(0, 0, Screen.width / 5.9627f, Screen.height / 13.0612f);

        migPack.pixelInset = new Rect(0, 0, Screen.width / 1.2f, Screen.height / 1.333f);
        flankerPack.pixelInset = new Rect(0, 0, Screen.width / 1.2f, Screen.height / 1.333f);

        jetNames.fontSize = Mathf.RoundToInt(Screen.width/35f);
        coinsIcon.pixelInset = new Rect(0, 0, Screen.width / 11.851800f, Screen.height / 8.4210f);
        numberOfCoins.fontSize = Mathf.RoundToInt(Screen.width / 26.6670f);
        numberOfCoins.text = ": " + PlayerPrefs.GetInt("coins", 0);

        if (stats.isInappDone == false)
        {
            int randomNo = Random.Range(0, 3);
        }

        // Shows the skin saved in stats and makes it the starting preview, so ChangeSkin has a
        // valid id to fall back to.
        planeMaterial.SetTexture("_MainTex", planeTextureList[stats.currentSkinInUse]);
        currentSkin = stats.currentSkinInUse;

        // Initialises the facebook component before asking for the login state; when the player is
        // already logged in, the likeUs button shows at once.
        FBObject.GetComponent<FacebookIntegration>().CallFBInit();

        if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
        {
            likeUs.gameObject.SetActive(true);
        }

        jetId = stats.slectedJetId;

        coin_Gun.transform.GetChild(0).guiText.text = "" + coin_Gun_price;
        coin_Missile.transform.GetChild(0).guiText.text = "" + coin_Missile_price;
        coin_Nuke.transform.GetChild(0).guiText.text = "" + coin_Nuke_price;

        coin_healthPack.transform.GetChild(0).guiText.text = "" + coin_healthPack_price;
        coin_healthBag.transform.GetChild(0).guiText.text = "" + coin_healthBag_price;
        coin_healthCarton.transform.GetChild(0).guiText.text = "" + coin_healthCarton_price;

        coin_skin.transform.GetChild(0).guiText.text = "" + coin_skin_price;
        coin_jetPack.transform.GetChild(0).guiText.text = "" + coin_jetPack_price;

        // Gives the seven day tiles the same size as the highlight, and gives child 7 the full
        // screen.
        for (int a = 0; a < 7; a++)
        {
            rewardGuiTextures.transform.GetChild(a).guiTexture.pixelInset = new Rect(0, 0, Screen.width / 7.93f, Screen.height / 1.87f);
        }
        rewardGuiTextures.transform.GetChild(7).guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        // Marks the tiles of days already counted. For cDaysPlayed of 4, a runs from 0 to 3: tiles
        // 0 and 1 are left alone, and tiles 2 and 3 get day2[0] and day2[1]. The key is read after
        // checkRewardDate, so today is already counted. checkRewardDate never sets it above 7, so
        // day2 needs five entries.
        for (int a = 0; a < PlayerPrefs.GetInt("cDaysPlayed"); a++)
        {
            if (a == 0 || a == 1)
            {
                continue;
            }
            rewardGuiTextures.transform.GetChild(a).guiTexture.texture = day2[a - 2];
        }

        // Shows the jet stored in stats together with its name.
        ShowSelectedJet(jetId);
	}

    /// <summary>
    /// Coroutine that waits until the request finishes, then sets netConnected from whether the
    /// request reported an error.
    /// </summary>
    IEnumerator checkConniction()
    {
        yield return www;
        if (www.error != null)
        {
               netConnected = false;  
        }
        else
        {
             netConnected = true;
        }
    }

    /// <summary>
    /// Starts true and changes only when the check request completes.
    /// </summary>
    bool netConnected = true;
	// Update is called once per frame
	void Update () {
		
	
	}

    void OnEnable()
    {
        
    }

    /// <summary>
    /// Per-frame entry point, and the order of its steps matters. Pending jet purchase state is
    /// refreshed first. Next come the graphics popup and the reward screen, which change menuState
    /// before the touch handlers read it. Last, either the quit dialog or the normal menu handlers
    /// run, never both.
    /// </summary>
    void LateUpdate()
    {
        // Flag kept on stats, handled once here and then cleared. Handling it hides the jet pack
        // buttons if the pack now on show is owned.
        if (stats.resetJetPurchaseButton)
        {
            ResetJetPurchaseButton();
            stats.resetJetPurchaseButton = false;
        }

        // On first launch the popup opens, and menuState -100 blocks every main-menu tap until the
        // popup is dismissed.
        if (stats.graphicsPopupShown == false && !graphicsPopup.gameObject.activeSelf)
        {
            graphicsPopup.gameObject.SetActive(true);
            menuState = -100;
        }


        // Any touch more than three seconds after scene load closes the popup and records in stats
        // that it was shown. If a reward is waiting, control passes to the reward screen instead
        // of the main menu.
        if (graphicsPopup.gameObject.activeSelf && Time.timeSinceLevelLoad >3.0f && Input.touchCount>0)
        {
            stats.graphicsPopupShown = true;
            graphicsPopup.gameObject.SetActive(false);
            menuState = 0;
            stats.SaveDataToObjectPartII();
            stats.SaveDataToFileSaveGamePartII();
            if (activateRewardClick == true)
            {
                menuState = -250;
            }

        }

        // State -250 is the reward screen. A new touch after the first second closes it and returns
        // to the main menu (state 0); the touch that closed the popup does not.
        else if (menuState == -250 && Time.timeSinceLevelLoad > 1f && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            menuState = 0;
            rewardGuiTextures.gameObject.SetActive(false);
            dailyRewardGuiTexture.gameObject.SetActive(false);
            activateRewardClick = false;
        }

        // While the facebook button is showing, the login state is checked every frame. Once a
        // login is found, the button and the pending overlay give way to the logged-in text.
        if (facebook != null && facebook.gameObject.activeSelf)
        {
            if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                facebook.gameObject.SetActive(false);
                loggedIn.gameObject.SetActive(true);
                overlay.gameObject.SetActive(false);
            }
        }


        if (isExitMenuActive)
        {
            ExitGameMenuFunction();
        }
        else
        {
            CallLateUpdateFunction();
        }
    }

    /// <summary>
    /// Handles the quit dialog on touch release. Yes clears the trailer flag so the trailer plays
    /// on the next launch, saves stats and quits. No cancels any pending quit and closes the
    /// dialog, so normal menu input resumes on the next frame.
    /// </summary>
    public void ExitGameMenuFunction()
   {
       if (Input.touchCount != 0)
       {
           if (Input.GetTouch(0).phase == TouchPhase.Ended)
           {
               if (yes.HitTest(Input.GetTouch(0).position))
               {
					stats.setTrailerStatus(false);
					stats.SaveDataToFile();
					LogScreenToGoogle("MainMenu ThunderRider_Quit");
                   Application.Quit();
               }
               if (no.HitTest(Input.GetTouch(0).position))
               {
                   Application.CancelQuit();
                   closeGameMenu.SetActive(false);
                   isExitMenuActive = false;

               }
           }
       }
    }

    /// <summary>
    /// Main-menu input for one frame. Each check reads only the first touch. Most act on
    /// TouchPhase.Ended with menuState 0, and the main-screen buttons also need the settings panel
    /// to be inactive. Several checks can fire on the same frame, so a handler that changes
    /// menuState changes what the checks after it do.
    /// </summary>
    public void CallLateUpdateFunction()
    {
       if (stats.GetMogaStatus() == true && !levelSelected)
		{
			MogaMenus();
		}
        // A volume of 0 marks the muted state. Whenever a source disagrees with the stats setting
        // it is brought back in line, so a toggle in the settings panel takes effect on the next
        // frame.
        if (stats.isSoundFxOn == true && backSoundSource.volume == 0)
            ToggleSoundFx(true);
        else if (stats.isSoundFxOn == false && backSoundSource.volume > 0)
            ToggleSoundFx(false);
        if (stats.isMusicOn == true && musicFileSource.volume == 0)
            ToggleMusic(true);
        else if (stats.isMusicOn == false && musicFileSource.volume > 0)
            ToggleMusic(false);

        // The platform back key is reported as Escape. The quit dialog opens only when
        // newGameButton was enabled as the key came up, which is true only on the main screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
			// Read before any back handling runs, because BackButtonPressedMainUI enables the main
			// buttons again. Reading it afterwards would let one key press both leave a sub-screen
			// and open the quit dialog.
			bool onMainScreen = newGameButton.enabled;
			// && binds tighter than ||, so the test is (mogaMenuState == -1 && mogaMenuItemId ==
			// 4) || mogaMenuItemId == 5. Those cases skip the back handling; any other
			// mogaMenuState except -1 runs it.
			if(mogaMenuState == -1 && mogaMenuItemId == 4 || mogaMenuItemId == 5)
			{
				
			}
			else if(mogaMenuState != -1)
			{
				BackButtonPressedMainUI();
			}
			if(onMainScreen == true)
			{
			closeGameMenu.gameObject.SetActive(true);
			isExitMenuActive = true;
			}
        }
    

        // Both act only in menuState 1 or 5: TouchDetection picks a level model and TouchDrag
        // scrolls the campaign list.
        TouchDetection();
        TouchDrag();

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == -2)
            {
            }

        }
        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    // Uses the GUITexture's own HitTest, unlike the manual rectangle checks used
                    // for most buttons further down.
                    if (leaderBoard.HitTest(Input.GetTouch(0).position))
                    {
                        PressLeaderBoardButton();
                    }
                }
            }
        }
        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    if (achievement.HitTest(Input.GetTouch(0).position))
                    {
                        PressAchievementButton();
                    }
                }
            }
        }
		
		// Manual hit test. The element's viewport position, converted to screen pixels, is the
		// bottom-left corner, and pixelInset gives the width and height; strict comparisons leave
		// the edges out. Example: at viewport (0.9, 0.86) on a 1280 by 720 screen the corner is
		// (1152, 619.2) and the side is about 106.7, so x must lie in (1152, 1258.7) and y in
		// (619.2, 725.9).
		if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
            {
                if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x)
                {
                    if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x + (settingsButton.pixelInset.width))
                    {
                        if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y)
                        {
                            if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y + (settingsButton.pixelInset.height))
                            {
                                // mogaMenuState -2 marks settings as open; BackButtonPressedMainUI
                                // reads it to store the settings and close the panel.
                                mogaMenuState = -2;
                                mogaMenuItemId = -1;
                                SettingsButtonPressed();
                                guiGameObject.SetActive(true);
                                GetComponent<MainMenuSettingsScript>().enabled = true;
                            }
                        }
                    }
                }
            }
		}

        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x + (newGameButton.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y + (newGameButton.pixelInset.height))
                                {
                                    OpenNewGameMenu();
                                }
                            }
                        }
                    }
                }
            }
        }
        // To login
        if (Input.touchCount > 0)
        {
            // Login to game services is offered only while googleServices is enabled, and only the
            // return to the main menu enables it.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && googleServices.enabled == true)
            {

                if (googleServices.HitTest(Input.GetTouch(0).position) == true)
                {

                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
					LogScreenToGoogle("MainMenu Settings LoginToGoogleServicesClicked");
                    gameServicesManager.getInstance().authenticateUser();
                }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
            {
                // likeUs opens the page at most once per scene, because liked stays true
                // afterwards.
                if (likeUs.HitTest(Input.GetTouch(0).position) && liked == false)
                {
                    StartCoroutine(OpenFacebookPage());
                }
            }
        }
        if (menuState == 0 && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Shows the overlay and starts a login only while no login exists; LateUpdate
                // hides the overlay once the login is detected.
                if (facebook.HitTest(Input.GetTouch(0).position) && FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn() == false)
                {
                    overlay.gameObject.SetActive(true);
                    FBObject.GetComponent<FacebookIntegration>().CallFBLogin();
                }

            }
        }
        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x + (instructionsButton.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y + (instructionsButton.pixelInset.height))
                                {
                                    InstructionsButtonPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x + (aboutUsButton.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y + (aboutUsButton.pixelInset.height))
                                {
                                    AboutUsButtonPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        if (guiGameObject != null && guiGameObject.activeSelf == false)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x + (hangarButton.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y + (hangarButton.pixelInset.height))
                                {
                                    HangarButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
        }


        if (Input.touchCount > 0)
        {
            // Unlike the main-screen buttons, back reacts in every state except 0.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState != 0)
            {
                if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(back.transform.position).x)
                {
                    if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(back.transform.position).x + (back.pixelInset.width))
                    {
                        if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(back.transform.position).y)
                        {
                            if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(back.transform.position).y + (back.pixelInset.height))
                            {
                                BackButtonPressedMainUI();
                            }
                        }
                    }
                } 
            }
        }

        // Runs after the generic handlers, so on a frame where back has already left the hangar
        // the hangar logic is skipped.
        if (menuState == 4)
        {
            Hangar();
        }
    }

    /// <summary>
    /// Hangar logic for one frame. It first syncs the model heading and the upgrade markers, then
    /// handles held arrows, then the category buttons, then the buttons of the open panel chosen by
    /// hangarState. Category and subcategory buttons react when a touch begins, while purchase and
    /// thumbnail buttons react when it ends.
    /// </summary>
    void Hangar()
    {
        if (resetUpgradePurchases)
            SetUpgradeLevels();
        JF_17.transform.eulerAngles = new Vector3(0, horizontalSliderValue, 0);
        hangarCamRotation = pivot.GetChild(0).eulerAngles;
        // At state 0 the category buttons are turned on every frame. The skins button is hidden
        // while the stored jet id is 0; that id comes from stats, not from the browser cursor
        // jetId.
        if (hangarState == 0)
        {
            artilleryButton.gameObject.SetActive(true);
            healthButton.gameObject.SetActive(true);
            if (stats.slectedJetId == 0)
            {
                skinsButton.gameObject.SetActive(false);
            }
            else
            {
                skinsButton.gameObject.SetActive(true);
            }
            jets.gameObject.SetActive(true);
            ToggleRotationButtons(true);
        }
        
        // The upgrade message shows only on the bare hangar screen; opening any category panel
        // hides it on the next frame.
        if (hangarState == 0 && menuState == 4)
        {
            addsWillBeRemovedMessage.gameObject.SetActive(true);
        }
        else
        {
            addsWillBeRemovedMessage.gameObject.SetActive(false);
        }


        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Left and right arrows rotate only while the first touch is Stationary on them, by
            // one degree per frame. At 60 frames per second a held arrow turns 60 degrees a
            // second, and a moving finger does not rotate at all.
            if(touch.phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x + (arrowLeft.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y + (arrowLeft.pixelInset.height))
                                {
                                    pivot.transform.Rotate(new Vector3(0, 1, 0));
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x + (arrowRight.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y + (arrowRight.pixelInset.height))
                                {
                                    pivot.transform.Rotate(new Vector3(0, -1, 0));
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x + (arrowUp.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y + (arrowUp.pixelInset.height))
                                {
                                    // Up and down go through UpArrowPressed and DownArrowPressed,
                                    // which enforce the pitch limits.
                                    UpArrowPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x + (arrowDown.pixelInset.width))
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y + (arrowDown.pixelInset.height))
                                {
                                    DownArrowPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Testing Buttons
        if (Input.GetKeyUp("1"))
        {
            // Keyboard key 1 opens the artillery panel with only the nuke button. Unlike
            // ArtilleryButtonPressed, it shows no coin, missile or gun buttons and does not
            // refresh the markers.
            restartHangar();
            hangarState = 1;
            artilleryBackground.gameObject.SetActive(true);
			artilleryPrices.gameObject.SetActive(true);
            nukePurchaseButton.gameObject.SetActive(true);
        }


        // Hangar Catagory Buttons         

        if (Input.touchCount > 0)
        {
            // Category taps act on TouchPhase.Began. Apart from the jets button, they are ignored
            // while the jet browser is open (hangarState 5).
            if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
            {
                if (hangarState != 5)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).x + artilleryButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).y + artilleryButton.pixelInset.height)
                                {
                                    ArtilleryButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
        }


        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
            {
                if (jets.gameObject.activeSelf == true)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(jets.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(jets.transform.position).x + jets.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(jets.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(jets.transform.position).y + jets.pixelInset.height)
                                {
                                    JetsButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
            {
                // The skins button also has to be active, and Hangar turns it off while the stored
                // jet id is 0.
                if (hangarState != 5 && skinsButton.gameObject.activeSelf == true)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(skinsButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(skinsButton.transform.position).x + skinsButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(skinsButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(skinsButton.transform.position).y + skinsButton.pixelInset.height)
                                {
                                    SkinsButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
            {
                if (hangarState != 5)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthButton.transform.position).x + healthButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthButton.transform.position).y + healthButton.pixelInset.height)
                                {
                                    HealthButtonPressed();
                                }
                            }
                        }
                    }
                }
            }
        }




        //Skins Stuffs
        if (hangarState == 2)
        {
            // Subcategory buttons for stock, camouflage and stylized react when a touch begins and
            // replace the thumbnail row on show.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stockButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stockButton.transform.position).x + stockButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stockButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stockButton.transform.position).y + stockButton.pixelInset.height)
                                {
                                    StockButtonPressed();
                                }
                            }
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).x + camoflaugeButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).y + camoflaugeButton.pixelInset.height)
                                {
                                    CamouflageButtonPressed();
                                }
                            }
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).x + stylizedButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).y + stylizedButton.pixelInset.height)
                                {
                                    StylizedButtonPressed();

                                }
                            }
                        }
                    }
                }
            }


  


            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4 && skinState > 0)
                {
                    // Coin purchase of the open skin set. Only camouflage (2) and stylized (3)
                    // have a coin branch, and only while that set is unowned.
                    // PurchaseProductWithCoins is called before the balance is reduced. On success
                    // the purchase controls are hidden and the label is refreshed; with too small
                    // a balance only the sound and the log call happen.
                    if (coin_skin.HitTest(Input.GetTouch(0).position, currentCamera) && coin_skin.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
                        if (skinState == 2 && stats.isCamoflaugePurchased == false)
                        {
							LogScreenToGoogle("CoinPurchaseClicked skin_Camouflage");
                            if (PlayerPrefs.GetInt("coins") >= coin_skin_price)
                            {
                                stats.PurchaseProductWithCoins("skin_camouflage");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_skin_price);
                                PlayerPrefs.Save();
                                coin_skin.gameObject.SetActive(false);

                                purchaseButton.gameObject.SetActive(false);
                                UpdateCoins();
                            }
                        }
                        else if (skinState == 3 && stats.isStylizedPurchased == false)
                        {
							LogScreenToGoogle("CoinPurchaseClicked skin_Stylized");
                            if (PlayerPrefs.GetInt("coins") >= coin_skin_price)
                            {
                                stats.PurchaseProductWithCoins("skin_stylized");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_skin_price);
                                PlayerPrefs.Save();
                                coin_skin.gameObject.SetActive(false);

                                purchaseButton.gameObject.SetActive(false);
                                UpdateCoins();
                            }
                        }
                    }
                }
            }


            if (Input.touchCount > 0)
            {
                // Purchase button for the same skin sets, which passes product ids to
                // stats.PurchaseProduct. Stock (1) has an empty branch. This code does not hide
                // the controls after the call.
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4 && skinState > 0)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).x + purchaseButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).y + purchaseButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    if (skinState == 1 && stats.isStockPurchased == false)
                                    {
                                    }
                                    else if (skinState == 2 && stats.isCamoflaugePurchased == false)
                                    {
										LogScreenToGoogle("PurchaseClicked skin_Camouflage");
                                        stats.PurchaseProduct("skin_camouflage");

                                    }
                                    else if (skinState == 3 && stats.isStylizedPurchased == false)
                                    {
										LogScreenToGoogle("PurchaseClicked skin_Stylized");
                                        stats.PurchaseProduct("skin_stylized");

                                    }


                                }
                            }
                        }
                    }
                }
            }

            if (skinState == 1)
            {
                // Thumbnails preview a skin by id when the touch ends, whether or not it is owned;
                // ChangeSkin keeps it on leaving the hangar only if it is owned. Stock ids are 0
                // to 3, camouflage 4 to 7 and stylized 8 to 10.
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_original.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_original.transform.position).x + stock_original.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_original.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_original.transform.position).y + stock_original.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(0);
                                    }
                                }
                            }
                        }
                    }
                }

                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Red.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Red.transform.position).x + stock_Red.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Red.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Red.transform.position).y + stock_Red.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(1);
                                    }
                                }
                            }
                        }
                    }
                }


                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Green.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Green.transform.position).x + stock_Green.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Green.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Green.transform.position).y + stock_Green.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(2);
                                    }
                                }
                            }
                        }
                    }
                }

                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).x + stock_Blue.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).y + stock_Blue.pixelInset.height)
                                    {
                                        clickSource.Play();       
                                        setPlaneTexture(3);
                                    }
                                }
                            }
                        }
                    }
                }

            }

            if (skinState == 2)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).x + camo_Desert.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).y + camo_Desert.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(4);
                                    }
                                }
                            }
                        }
                    }
                }


                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).x + camo_Forest.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).y + camo_Forest.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(5);
                                    }
                                }
                            }
                        }
                    }
                }

                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).x + camo_Sea.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).y + camo_Sea.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(6);
                                    }
                                }
                            }
                        }
                    }
                }


                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).x + camo_Snow.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).y + camo_Snow.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(7);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            if (skinState == 3)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Dark.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Dark.transform.position).x + style_Dark.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Dark.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Dark.transform.position).y + style_Dark.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(8);
                                    }
                                }
                            }
                        }
                    }
                }


                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Death.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Death.transform.position).x + style_Death.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Death.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Death.transform.position).y + style_Death.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(9);
                                    }
                                }
                            }
                        }
                    }
                }


                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).x)
                        {
                            if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).x + style_Scarlet.pixelInset.width)
                            {
                                if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).y)
                                {
                                    if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).y + style_Scarlet.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(10);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Health

        if (hangarState == 3)
        {
            // Each health item has a coin button checked first and a purchase button after it. The
            // coin path passes healthpack, healthbag and healthcarton, and the purchase path
            // passes health_pack, health_bag and health_carton, so the two paths use differently
            // spelled ids.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthPack.HitTest(Input.GetTouch(0).position, currentCamera) && coin_healthPack.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
						LogScreenToGoogle("CoinPurchaseClicked HealthPack");
                        if (PlayerPrefs.GetInt("coins") >= coin_healthPack_price)
                        {
                            stats.PurchaseProductWithCoins("healthpack");
                            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthPack_price);
                            PlayerPrefs.Save();

                            UpdateCoins();
                        }
                    }
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x + healthPackButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y + healthPackButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
									LogScreenToGoogle("PurchaseClicked HealthPack");
                                    stats.PurchaseProduct("health_pack");

                                }
                            }
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthBag.HitTest(Input.GetTouch(0).position, currentCamera) && coin_healthBag.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
						LogScreenToGoogle("CoinPurchaseClicked HealthBag");
                        if (PlayerPrefs.GetInt("coins") >= coin_healthBag_price)
                        {
                            stats.PurchaseProductWithCoins("healthbag");
                            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthBag_price);
                            PlayerPrefs.Save();

                            UpdateCoins();
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x + healthBagButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y + healthBagButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
									LogScreenToGoogle("PurchaseClicked HealthBag");
                                    stats.PurchaseProduct("health_bag");

                                }
                            }
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthCarton.HitTest(Input.GetTouch(0).position, currentCamera) && coin_healthCarton.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
						LogScreenToGoogle("CoinPurchaseClicked HealthCarton");
                        if (PlayerPrefs.GetInt("coins") >= coin_healthCarton_price)
                        {
                            stats.PurchaseProductWithCoins("healthcarton");
                            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthCarton_price);
                            PlayerPrefs.Save();
                            UpdateCoins();
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x + healthCartonButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y + healthCartonButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
									LogScreenToGoogle("PurchaseClicked HealthCarton");
                                    stats.PurchaseProduct("health_carton");
                                }
                            }
                        }
                    }
                }
            }
        }

        // Artillery Purchase Buttons

        if (hangarState == 1)
        {

            // Nuke: the coin path passes nuke, and the purchase button passes planet_buster.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_Nuke.HitTest(Input.GetTouch(0).position, currentCamera) && coin_Nuke.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
						LogScreenToGoogle("CoinPurchaseClicked Nuke");
                        if (PlayerPrefs.GetInt("coins") >= coin_Nuke_price)
                        {
                            stats.PurchaseProductWithCoins("nuke");
                            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Nuke_price);
                            PlayerPrefs.Save();

                            UpdateCoins();
                        }
                    }
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x)
                    {
                        if (Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x + nukePurchaseButton.pixelInset.width)
                        {
                            if (Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y)
                            {
                                if (Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y + nukePurchaseButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
									LogScreenToGoogle("PurchaseClicked Nuke");
                                    stats.PurchaseProduct("planet_buster");
                                }
                            }
                        }
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // The next missile level is chosen from stats.missileUpgradeLevel: 0 buys
                    // missile_1, 1 buys missile_2, 2 buys missile_3, and at 3 or above nothing is
                    // bought. resetUpgradePurchases is set before the balance check, so the
                    // markers refresh even when no purchase happens.
                    if (coin_Missile.HitTest(Input.GetTouch(0).position, currentCamera) && coin_Missile.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
                        resetUpgradePurchases = true;
                        if (stats.missileUpgradeLevel == 0)
                        {
							LogScreenToGoogle("CoinPurchaseClicked Missile_Level_1");
                            if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                            {
                                stats.PurchaseProductWithCoins("missile_1");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                        else if (stats.missileUpgradeLevel == 1)
                        {
							LogScreenToGoogle("CoinPurchaseClicked Missile_Level_2");
                            if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                            {
                                stats.PurchaseProductWithCoins("missile_2");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                PlayerPrefs.Save();
                                UpdateCoins();

                            }
                        }
                        else if (stats.missileUpgradeLevel == 2)
                        {
							LogScreenToGoogle("CoinPurchaseClicked Missile_Level_3");
                            if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                            {
                                stats.PurchaseProductWithCoins("missile_3");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }



                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // Purchase-button counterpart of the missile upgrade, with the same mapping
                    // from level to product.
                    if (missilePurchaseButton.HitTest(Input.GetTouch(0).position, currentCamera))
                    {
                        purchaseSource.Play();
                        resetUpgradePurchases = true;
                        if (stats.missileUpgradeLevel == 0)
                        {
							LogScreenToGoogle("PurchaseClicked Missile_Level_1");
                            stats.PurchaseProduct("missile_1");
                        }
                        else if (stats.missileUpgradeLevel == 1)
                        {
							LogScreenToGoogle("PurchaseClicked Missile_Level_2");
                            stats.PurchaseProduct("missile_2");
                        }
                        else if (stats.missileUpgradeLevel == 2)
                        {
							LogScreenToGoogle("PurchaseClicked Missile_Level_3");
                            stats.PurchaseProduct("missile_3");
                        }



                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // Gun upgrade levels start at 1: level 1 buys machinegun_2, level 2 buys
                    // machinegun_3, and level 3 or any other value buys nothing. The markers
                    // refresh after the tap either way.
                    if (coin_Gun.HitTest(Input.GetTouch(0).position, currentCamera) && coin_Gun.gameObject.activeSelf == true)
                    {
                        purchaseSource.Play();
                        if (stats.gunUpdgradeLevel == 1)
                        {
							LogScreenToGoogle("CoinPurchaseClicked MachineGun_Level_2");
                            if (PlayerPrefs.GetInt("coins") >= coin_Gun_price)
                            {
                                stats.PurchaseProductWithCoins("machinegun_2");
                                Debug.Log(" purchasing Machine_gun_2 ");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Gun_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                        else if (stats.gunUpdgradeLevel == 2)
                        {
							LogScreenToGoogle("CoinPurchaseClicked MachineGun_Level_3");
                            if (PlayerPrefs.GetInt("coins") >= coin_Gun_price)
                            {
                                stats.PurchaseProductWithCoins("machinegun_3");
                                Debug.Log(" purchasing Machine_gun_3 ");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Gun_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }

                        Debug.Log(" purchasing Machine_gun_   " + stats.gunUpdgradeLevel);
                        resetUpgradePurchases = true;
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // Purchase path for the gun upgrade, with its own product ids for levels 2 and
                    // 3.
                    if (gunPurchaseButton.HitTest(Input.GetTouch(0).position, currentCamera))
                    {
                        purchaseSource.Play();
                        resetUpgradePurchases = true;
                        if (stats.gunUpdgradeLevel == 1)
                        {
							LogScreenToGoogle("PurchaseClicked MachineGun_Level_2");
                            stats.PurchaseProduct("blueshift_laser_upgrade");
                        }
                        else if (stats.gunUpdgradeLevel == 2)
                        {
							LogScreenToGoogle("PurchaseClicked MachineGun_Level_3");
                            stats.PurchaseProduct("redshift_laser_upgrade");
                        }
                    }
                }
            }
        }

        // Jet Select Screen
        if (hangarState == 5)
        {
            // Jet browser. The arrows are ignored while the confirm dialog is open.
            if (Input.touchCount > 0)
            {
                if (yesJet.gameObject.activeSelf == false)
                {
                if (rightNextJet.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        clickSource.Play();
                        // Right arrow: step up, wrap 13 to 0, then remap 2 to 4, 7 to 8 and 11 to
                        // 0. Starting from 0 the visits are 0, 1, 4, 5, 6, 8, 9, 10 and back to 0.
                        // The newJets.Length check wraps once more if there are fewer models than
                        // the id just reached.
                        jetId++;
                        if (jetId == 13)
                        {
                            jetId = 0;                
                        }
                        Debug.Log(jetId);
                        if (jetId == 2)
                        {
                            jetId = 4;
                        }
                        else if (jetId == 7)
                        {
                            jetId = 8;
                        }
                        else if (jetId == 11)
                        {
                            jetId = 0;
                        }
                        if (jetId == newJets.Length)
                        {
                            jetId = 0;
                        }
                        statsScreen.texture = statsScreenTexture[jetId];
                        // Free jets are 0 to 3 and 12; ids 4 to 7 belong to the second pack and 8
                        // to 11 to the third. The purchase controls show only for a pack that is
                        // not owned.
                        if ((jetId >= 0 && jetId <= 3) || (jetId == 12))
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                            coin_jetPack.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        ShowSelectedJet(jetId);
                    }
                }
                if (leftNextJet.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        clickSource.Play();
                        // Left arrow: step down, wrap -1 to 12, then remap 12 to 10, 7 to 6 and 3
                        // to 1. From 0 the visits are 0, 10, 9, 8, 6, 5, 4, 1 and back to 0, the
                        // same set as the right arrow in reverse order.
                        jetId--;
                        if (jetId == -1)
                        {
                            jetId = 12;
                        }
                        Debug.Log(jetId);

                        if (jetId == 12)
                        {
                            jetId = 10;
                        }
                        else if (jetId == 7)
                        {
                            jetId = 6;
                        }
                        else if (jetId == 3)
                        {
                            jetId = 1;
                        }
                        // Any negative id jumps to the last model in newJets.
                        if (jetId < 0)
                        {
                            jetId = newJets.Length - 1;
                        }
                        if (jetId >= 0 && jetId <= 3)
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                            coin_jetPack.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }

                        // The stats image is set after all the remaps, so jetId is already the
                        // final value when it indexes statsScreenTexture.
                        statsScreen.texture = statsScreenTexture[jetId];

                        ShowSelectedJet(jetId);
                    }
                }
                }
            }

            if (Input.touchCount > 0)
            {
                
                // Coin purchase of the pack the current jet belongs to: ids 4 to 7 buy
                // space_ship_pack_alpha and 8 to 11 space_ship_pack_beta. The log call runs
                // whether or not the balance covered the price. The controls are not hidden here;
                // ResetJetPurchaseButton hides them once stats raises resetJetPurchaseButton.
                if (coin_jetPack.gameObject.activeSelf)
                {
                    if (coin_jetPack.HitTest(Input.GetTouch(0).position))
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended && coin_jetPack.gameObject.activeSelf)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                if (PlayerPrefs.GetInt("coins") >= coin_jetPack_price)
                                {
                                    stats.PurchaseProductWithCoins("space_ship_pack_alpha");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_jetPack_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();

                                }

								LogScreenToGoogle("CoinMainMenu_Purchase_MigPack");
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                if (PlayerPrefs.GetInt("coins") >= coin_jetPack_price)
                                {
                                    stats.PurchaseProductWithCoins("space_ship_pack_beta");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_jetPack_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }

								LogScreenToGoogle("CoinMainMenu_Purchase_FlankerPack");
                            }
                        }
                    }
                }

                // Opens the confirm dialog, showing the panel that matches the jet's id range.
                if (purchaseButtonJets.gameObject.activeSelf)
                {
                    if (purchaseButtonJets.HitTest(Input.GetTouch(0).position))
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            clickSource.Play();
                            if (jetId >= 4 && jetId <= 7)
                            {
                                migPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                              
                                flankerPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);
                            }
                        }
                    }

                }
                // Confirming passes the pack id to stats.PurchaseProduct and closes the dialog.
                // The return ends this Hangar call, so no later check sees the same touch.
                if (yesJet.gameObject.activeSelf)
                {
                    if (yesJet.HitTest(Input.GetTouch(0).position))
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                stats.PurchaseProduct("space_ship_pack_alpha");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
								LogScreenToGoogle("MainMenu_Purchase_MigPack");
                                purchaseSource.Play();
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                stats.PurchaseProduct("space_ship_pack_beta");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
								LogScreenToGoogle("MainMenu_Purchase_FlankerPack");
                                purchaseSource.Play();
                            }
                            return;
                        }
                    }
                }
                // Cancel closes the dialog without buying anything.
                if (noJet.gameObject.activeSelf)
                {
                    if (noJet.HitTest(Input.GetTouch(0).position))
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            migPack.gameObject.SetActive(false);
                            flankerPack.gameObject.SetActive(false);
                            yesJet.gameObject.SetActive(false);
                            noJet.gameObject.SetActive(false);
                        }
                    }
                }
            }           
        }
    }
    // Boolean for Rotation Buttons
	void ToggleRotationButtons(bool state)
	{
		arrowUp.gameObject.SetActive(state);
        arrowRight.gameObject.SetActive(state);
        arrowLeft.gameObject.SetActive(state);
        arrowDown.gameObject.SetActive(state);
	}
	
	/// <summary>
	/// Full reset used when leaving the hangar. It also hides the four category buttons, which
	/// restartHangar leaves alone.
	/// </summary>
	void resetHangar()
	{
		hangarState=0;


        artilleryButton.gameObject.SetActive(false);
        healthButton.gameObject.SetActive(false);
        skinsButton.gameObject.SetActive(false);
        jets.gameObject.SetActive(false);

		restartHangar();
	}
	
	/// <summary>
	/// Returns the hangar to state 0 by hiding every category panel, its coin buttons and the
	/// upgrade markers, then the skin thumbnails. Each category method calls this first, so only
	/// one panel is visible at a time.
	/// </summary>
	void restartHangar()
	{
		hangarState=0;
		skinState=0;
		artilleryBackground.gameObject.SetActive(false);
		artilleryPrices.gameObject.SetActive(false);
		healthPrices.gameObject.SetActive(false);
        nukePurchaseButton.gameObject.SetActive(false);
        coin_Nuke.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);
        coin_Missile.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        coin_Gun.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);
        coin_Missile.gameObject.SetActive(false);

        healthBackground.gameObject.SetActive(false);
        healthPackButton.gameObject.SetActive(false);
        coin_healthPack.gameObject.SetActive(false);
        healthBagButton.gameObject.SetActive(false);
        coin_healthBag.gameObject.SetActive(false);
        healthCartonButton.gameObject.SetActive(false);
        coin_healthCarton.gameObject.SetActive(false);

        skinsPurchaseBackground.gameObject.SetActive(false);
        stockButton.gameObject.SetActive(false);
        camoflaugeButton.gameObject.SetActive(false);
        stylizedButton.gameObject.SetActive(false);

        ResetUpgradeLevel();
		restartSkins();
	}

	/// <summary>
	/// Hides the thumbnails and purchase controls of all three skin sets and sets skinState to 0.
	/// No skin purchase tap is then accepted until a subcategory is chosen.
	/// </summary>
	void restartSkins()
	{
		skinState=0;
		
		skinsThumbnailBackground.gameObject.SetActive(false);
		stock_original.gameObject.SetActive(false);
		stock_Red.gameObject.SetActive(false);
		stock_Green.gameObject.SetActive(false);
		stock_Blue.gameObject.SetActive(false);
		camo_Desert.gameObject.SetActive(false);
		camo_Forest.gameObject.SetActive(false);
		camo_Sea.gameObject.SetActive(false);
		camo_Snow.gameObject.SetActive(false);
		style_Dark.gameObject.SetActive(false);
		style_Death.gameObject.SetActive(false);
		style_Scarlet.gameObject.SetActive(false);	
		purchaseButton.gameObject.SetActive(false);
        coin_skin.gameObject.SetActive(false);

        skinPrice.gameObject.SetActive(false);	
	}
	
	/// <summary>
	/// Scrolls obj sideways on the campaign list. The drag distance is previous x minus current x
	/// between Moved frames, and larger moves take larger steps: over 50 px moves 0.1, over 30 px
	/// 0.05, over 1 px 0.01, and 1 px or less nothing.
	/// </summary>
	void TouchDrag()
	{
        if (menuState == 5)
        {
			if(obj != null)
			{
				objectPosition = obj.position;
			}
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Seeds the reference point when the touch begins, so the first Moved frame
                    // measures from where the finger landed.
                    touchPosition = Input.GetTouch(0).position;
                }
            }

            if (Input.touchCount > 0)
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    previousTouchPosition = touchPosition;
                    touchPosition = Input.GetTouch(0).position;
                    // left drag
                    if (previousTouchPosition.x - touchPosition.x < -1)
                    {
                        // A negative difference means the finger moved towards larger screen x,
                        // and obj then steps towards smaller x while the snapshot is above 22.22.
                        // The check comes before the step, so obj can end up one step past the
                        // bound: from 22.25 a 0.1 step reaches 22.15. Translate moves along obj's
                        // local axes, while the bound is tested on world x.
                        if (previousTouchPosition.x - touchPosition.x < -50)
                        {
                            if (objectPosition.x > 22.22f)
                            {
                                obj.transform.Translate(-0.1f, 0, 0);
                            }
                        }
                        else if (previousTouchPosition.x - touchPosition.x < -30)
                        {
                            if (objectPosition.x > 22.22f)
                            {
                                obj.transform.Translate(-0.05f, 0, 0);
                            }
                        }
                        else if (previousTouchPosition.x - touchPosition.x < -1)
                        {
                            if (objectPosition.x > 22.22f)
                            {
                                obj.transform.Translate(-0.01f, 0, 0);
                            }
                        }
                    }
                    // right drag
                    if (previousTouchPosition.x - touchPosition.x > 1)
                    {
                        // Mirror case for a finger moving towards smaller screen x; obj steps
                        // towards larger x and is limited by the 25.85 bound.
                        if (previousTouchPosition.x - touchPosition.x > 50)
                        {
                            if (objectPosition.x < 25.85f)
                            {
                                obj.transform.Translate(0.1f, 0, 0);
                            }
                        }
                        else if (previousTouchPosition.x - touchPosition.x > 30)
                        {
                            if (objectPosition.x < 25.85f)
                            {
                                obj.transform.Translate(0.05f, 0, 0);
                            }
                        }
                        else if (previousTouchPosition.x - touchPosition.x > 1)
                        {
                            if (objectPosition.x < 25.85f)
                            {
                                obj.transform.Translate(0.01f, 0, 0);
                            }
                        }
                    }
                }
        }
	}

    /// <summary>
    /// Level picking by tap in menuState 1 or 5. A raycast when the touch begins records the object
    /// hit, and a second raycast on Ended or Canceled must hit the same object. That object's name
    /// goes through int.Parse to LoadLevel, so a name that is not an integer throws
    /// FormatException.
    /// </summary>
    void TouchDetection()
    {
		if(menuState == 1 || menuState == 5)
		{
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Clears the end object from any earlier tap, so each new tap starts clean.
                touchEndObject = null;
                Ray ray;
                RaycastHit hit = new RaycastHit();
                ray = currentCamera.ScreenPointToRay(Input.GetTouch(0).position);


                startRaycastHit = Physics.Raycast(ray, out hit);
                if (startRaycastHit)
                {
                    touchStartObject = hit.transform.gameObject;
                }

            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (touchStartObject != null)
                {
                    if (menuState == 1 || menuState == 5)
                    {
                        Ray ray;
                        RaycastHit hit = new RaycastHit();
                        ray = currentCamera.ScreenPointToRay(Input.GetTouch(0).position);
                        endRaycastHit = Physics.Raycast(ray, out hit);

                        if (endRaycastHit)
                        {
                            touchEndObject = hit.transform.gameObject;
                            if (touchEndObject == touchStartObject)
                            {

                                LoadLevel(int.Parse(touchEndObject.name));

                            }
                        }
                        // Reset after every end phase that had a start object, whether or not a
                        // level was loaded.
                        touchStartObject = null;
                        endRaycastHit = false;
                        startRaycastHit = false;
                    }
                }
            }
        }
	}
    }

    /// <summary>
    /// Hangar-only controls drawn with the immediate-mode GUI. OnGUI can run more than once per
    /// frame, for layout and repaint events, so the key and axis actions here may apply several
    /// times within one frame.
    /// </summary>
    void OnGUI()
    {
        if (menuState == 4)
        {
            // Controller buttons set the field of view to a narrower 40 or a wider 60 degrees.
            if (Input.GetKeyUp(KeyCode.Joystick1Button11))
            {
                currentCamera.fieldOfView = 40;
            }
            else if (Input.GetKeyUp(KeyCode.Joystick1Button10))
            {
                currentCamera.fieldOfView = 60;
            }

            if (Application.platform == RuntimePlatform.Android && Input.GetAxis("LookVertical") != 0)
            {
                if (Input.GetAxis("LookVertical") > 0)
                {
                    UpArrowPressed();
                }
                else if (Input.GetAxis("LookVertical") < 0)
                {
                    DownArrowPressed();
                }
            }

            // The look axis moves the heading only while it lies between 0.5 and 359.5. Once the
            // value crosses either edge the axis no longer changes it, and only the slider can
            // bring it back.
            if (Application.platform == RuntimePlatform.Android && Input.GetAxis("LookHorizontal") != 0 && horizontalSliderValue >= 0.5f && horizontalSliderValue <= 359.5f)
            {
                horizontalSliderValue += Input.GetAxis("LookHorizontal");
            }

            // GUI coordinates start at the top-left, so this slider sits 31% across and 92% down
            // and is half the screen wide. Its 0 to 360 range matches the degrees Hangar applies
            // to the model.
            horizontalSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.31f, Screen.height * 0.92f, Screen.width / 2f, Screen.height / 10f), horizontalSliderValue, 0f, 360f, skin.GetStyle("horizontalslider"), skin.GetStyle("horizontalsliderthumb"));
        }
    }

    /// <summary>
    /// Puts x and y on a circle of radius 2 using horizontalSliderValue as the angle; Mathf.Cos and
    /// Mathf.Sin take radians.
    /// </summary>
    void CicularPath()
    {
        x = Mathf.Cos(horizontalSliderValue) * 2;
        y = Mathf.Sin(horizontalSliderValue) * 2;
    }


	// set skins
	
	void setPlaneTexture(int id)
	{
		// Every case applies planeTextureList[id] and stores id as the preview. An id outside 0 to
		// 10 matches no case and changes nothing.
		switch(id)
		{
			case 0:
		
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 0;
			break;
			
			case 1:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 1;
			break;
			
			case 2:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 2;
			break;
			
			case 3:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 3;
			break;
			
			case 4:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 4;
			break;
			
			case 5:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 5;
			break;
			
			case 6:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 6;
			break;
			
			case 7:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 7;
			break;
			
			case 8:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 8;
			break;
			
			case 9:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 9;
			break;
			
			case 10:
			
			planeMaterial.SetTexture("_MainTex",planeTextureList[id]);
            currentSkin = 10;
			break;
		}
	}

	/// <summary>
	/// Turns markers on to match the levels in stats, one per level, and never turns any off. A
	/// clean start relies on ResetUpgradeLevel, which restartHangar runs. Clearing
	/// resetUpgradePurchases ends the refresh that a purchase tap requested.
	/// </summary>
	void SetUpgradeLevels()
	{
		if(stats.gunUpdgradeLevel == 1)
		{
			gun_1.gameObject.SetActive(true);
		}
		else if(stats.gunUpdgradeLevel == 2)
		{
			gun_1.gameObject.SetActive(true);
			gun_2.gameObject.SetActive(true);
		}
		else if(stats.gunUpdgradeLevel == 3)
		{
			gun_1.gameObject.SetActive(true);
			gun_2.gameObject.SetActive(true);
			gun_3.gameObject.SetActive(true);
		}
		
		if(stats.missileUpgradeLevel == 1)
		{
			missile_1.gameObject.SetActive(true);
		}
		else if(stats.missileUpgradeLevel == 2)
		{
			missile_1.gameObject.SetActive(true);
			missile_2.gameObject.SetActive(true);
		}
		else if(stats.missileUpgradeLevel == 3)
		{
			missile_1.gameObject.SetActive(true);
			missile_2.gameObject.SetActive(true);
			missile_3.gameObject.SetActive(true);
		}
		resetUpgradePurchases = false;
	}
	
	/// <summary>
	/// Hides all six markers; SetUpgradeLevels turns the right ones back on.
	/// </summary>
	void ResetUpgradeLevel()
	{
		gun_1.gameObject.SetActive(false);
		gun_2.gameObject.SetActive(false);
		gun_3.gameObject.SetActive(false);
		
		missile_1.gameObject.SetActive(false);
		missile_2.gameObject.SetActive(false);
		missile_3.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Commits or reverts the previewed skin. Stock ids 0 to 3 are always kept; camouflage 4 to 7
	/// and stylized 8 to 10 are kept only if that set is owned, otherwise the preview and the
	/// material fall back to the stored skin. For example, previewing 5 without camouflage restores
	/// the previous skin. The result is stored and saved in every case.
	/// </summary>
	public void ChangeSkin()
	{
		if(currentSkin >= 0 && currentSkin < 4)
		{
			stats.currentSkinInUse = currentSkin;
		}
		else if(currentSkin > 3 && currentSkin < 8)
		{
			if(stats.isCamoflaugePurchased)
			{
				stats.currentSkinInUse = currentSkin;
			}
			else
			{
				currentSkin = stats.currentSkinInUse;
				planeMaterial.SetTexture("_MainTex",planeTextureList[currentSkin]);
			}
		}
		else if(currentSkin > 7 && currentSkin < 11)
		{
			if(stats.isStylizedPurchased)
			{
				stats.currentSkinInUse = currentSkin;
			}
			else
			{
				currentSkin = stats.currentSkinInUse;
				planeMaterial.SetTexture("_MainTex",planeTextureList[currentSkin]);
			}
		}
		stats.StoreCurrentSkinInUse();
        stats.SaveDataToFile();
	}
	
	/// <summary>
	/// Widens an element by 20 px and keeps its height. DecreaseSizePixel removes the same 20 px,
	/// so one call of each restores the size.
	/// </summary>
	private void IncreaseSize(GUITexture obj)
	{
		obj.pixelInset=new Rect(0,0,obj.pixelInset.width + 20f,obj.pixelInset.height);
	}
	
	/// <summary>
	/// Maps a menu item id to the element to shrink: 0 to 5 are main-menu items and 20 to 22 hangar
	/// categories. Any other id does nothing.
	/// </summary>
	private void DecreaseSize(int id)
	{
		switch(id)
		{
			// MainMenu
			
			case 0:
			DecreaseSizePixel(newGameButton);
			break;
			
			case 1:
			DecreaseSizePixel(instructionsButton);
			break;
			
			case 2:
			DecreaseSizePixel(hangarButton);
			break;
			
			case 3:
			DecreaseSizePixel(aboutUsButton);
			break;


			case 4:
            DecreaseSizePixel(settingsButton);
			break;
            case 5:
            DecreaseSizePixel(achievement);
            break;

			// Hangar
			
			case 20:
            DecreaseSizePixel(artilleryButton);
			break;
			
			case 21:
            DecreaseSizePixel(skinsButton);
			break;
			
			case 22:
            DecreaseSizePixel(healthButton);
			break;
		}
	}
	
	private void DecreaseSizePixel(GUITexture obj)
	{
		obj.pixelInset=new Rect(0,0,obj.pixelInset.width - 20f,obj.pixelInset.height);
	}

    void MogaMenus()
    {
    }

    /// <summary>
    /// Leaves the main screen for level choice. It hides the main elements, makes menuCam current
    /// for hit tests and raycasts, hides pivot's renderer, and enters menuState 1, where
    /// TouchDetection picks levels.
    /// </summary>
    void OpenNewGameMenu()
    {
        LogScreenToGoogle("MainMenu NewGame Screen");
        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        leaderBoard.enabled = false;
        achievement.enabled = false;
        settingsButton.enabled = false;
        levelModels.SetActive(true);


        menuCam.enabled = true;
        currentCamera = menuCam;
        hangarCam.enabled = false;

        pivot.renderer.enabled = false;

        clickSource.Play();
        menuState = 1;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Back handling with three cases. In the jet browser, it closes an open confirm dialog, or
    /// else closes the browser and stays in the hangar. On the campaign list (menuState 5) it
    /// returns to the top-level choices. Anywhere else it returns to the main menu. Every case ends
    /// by showing the jet stored in stats and playing the back sound.
    /// </summary>
    void BackButtonPressedMainUI()
    {
		Debug.Log("Back Button Pressed");
        if (hangarState == 5)
        {
           
            if (yesJet.gameObject.activeSelf)
            {
                yesJet.gameObject.SetActive(false);
                noJet.gameObject.SetActive(false);
                migPack.gameObject.SetActive(false);
                flankerPack.gameObject.SetActive(false);
            }
            else
            {
                statsScreen.gameObject.SetActive(false);
                rightNextJet.gameObject.SetActive(false);
                leftNextJet.gameObject.SetActive(false);
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);
                jetNames.gameObject.SetActive(false);

                // The browsed jet becomes the selection only if it is free or its pack is owned.
                // Otherwise stats keeps its old id, and the final ShowSelectedJet shows that jet
                // again; leaving on jet 5 without the second pack, for example, restores the
                // earlier jet.
                if ((jetId >= 0 && jetId <= 3) || jetId == 12)
                {
                    stats.slectedJetId = jetId;
                    stats.SaveDataToObjectPartIII();
                    stats.SaveDataToFileSaveGamePartIII();
                }
                else if (jetId >= 4 && jetId <= 7)
                {
                    if (stats.isJetPack_2_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                else if (jetId >= 8 && jetId <= 11)
                {
                    if (stats.isJetPack_3_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                SelectJetName(stats.slectedJetId);
                 // Returns to hangarState 0. menuState stays 4, so the hangar remains open.
                 restartHangar();
            }
        }
        else  if (menuState != 5)
        {
            // Return to the main menu from any state except the campaign list. The facebook button
            // comes back only when no login exists.
            if (!FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                 facebook.gameObject.SetActive(true);
            }
            mainMenuBackground.enabled = true;

            currentCamera = hangarCam;
            aboutUsButton.enabled = true;
            hangarButton.enabled = true;
            instructionsButton.enabled = true;
            newGameButton.enabled = true;
            googleServices.enabled = true;
            if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                likeUs.gameObject.SetActive(true);
            }
            leaderBoard.enabled = true;
            achievement.enabled = true;
            settingsButton.enabled = true;
            coinsIcon.gameObject.SetActive(false);
            numberOfCoins.gameObject.SetActive(false);
            aboutUsScreen.gameObject.SetActive(false);
            instructionsScreen.gameObject.SetActive(false);
            addsWillBeRemovedMessage.gameObject.SetActive(false);
            ToggleRotationButtons(false);

            levelModels.SetActive(false);
            levelSelectionBackGround.GetComponentInChildren<MeshRenderer>().enabled = false;
            
            mogaLevelId = -1;
            menuState = 0;
            // Commits or reverts the previewed skin and resets the hangar, so an unowned preview
            // does not outlast the return to the main menu.
            ChangeSkin();
            resetHangar();
			mogaSkinState = -2;
			mogaSkinid = -1;
			
			// Settings opened from a touch set mogaMenuState to -2. In that case the settings are
			// stored and saved and the panel and its script are disabled.
			if(mogaHangarState == 0 && mogaMenuState == -2)
			{
                stats.StorePauseMenuSettings();
                stats.SaveDataToFile();
                guiGameObject.SetActive(false);
                GetComponent<MainMenuSettingsScript>().enabled = false;
				
			}
			back.gameObject.SetActive(false);
        }
        else
        {

            // From the campaign list back to level choice: shows children 10 to 12, hides levels 0
            // to 9, and puts the scrolled row back at x 22.2.
            levelModels.transform.GetChild(10).gameObject.SetActive(true);
            levelModels.transform.GetChild(11).gameObject.SetActive(true);
            levelModels.transform.GetChild(12).gameObject.SetActive(true);


            for (int a = 0; a < 10; a++)
            {
                levelModels.transform.GetChild(a).gameObject.SetActive(false);
            }
            obj.transform.position = new Vector3(22.2f, obj.transform.position.y, obj.transform.position.z);
            menuState = 1;
        }
        ShowSelectedJet(stats.slectedJetId);
        backSoundSource.Play();
    }

    /// <summary>
    /// Hides the main elements and shows the instructions picture in menuState 2; only back leaves
    /// this screen.
    /// </summary>
    void InstructionsButtonPressed()
    {
		LogScreenToGoogle("MainMenu Instructions Screen");
        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        likeUs.gameObject.SetActive(false);
        newGameButton.enabled = false;
        googleServices.enabled = false;
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        clickSource.Play();
        instructionsScreen.gameObject.SetActive(true);
        menuState = 2;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same as the instructions screen, but shows the about picture in menuState 3.
    /// </summary>
    void AboutUsButtonPressed()
    {
		LogScreenToGoogle("MainMenu AboutUs Screen");
        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        clickSource.Play();
        aboutUsScreen.gameObject.SetActive(true);
        menuState = 3;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the hangar in menuState 4 with hangarCam current and the coin balance shown. Hangar
    /// then runs at the end of this same frame's handler pass.
    /// </summary>
    void HangarButtonPressed()
    {
		LogScreenToGoogle("MainMenu Hangar Screen");
        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        leaderBoard.enabled = false;
        achievement.enabled = false;
        settingsButton.enabled = false;
        hangarCam.enabled = true;
        currentCamera = hangarCam;
        menuCam.enabled = false;
        coinsIcon.gameObject.SetActive(true);
        numberOfCoins.gameObject.SetActive(true);
        
        clickSource.Play();
        ShowSelectedJet(stats.slectedJetId);
        menuState = 4;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears any open panel, then shows the nuke, missile and gun buttons with their coin buttons
    /// and turns on the current upgrade markers.
    /// </summary>
    void ArtilleryButtonPressed()
    {
		LogScreenToGoogle("MainMenu Hangar ArtilleryButtonClicked");
        restartHangar();
        hangarState = 1;
        artilleryBackground.gameObject.SetActive(true);
		artilleryPrices.gameObject.SetActive(true);
        nukePurchaseButton.gameObject.SetActive(true);
        coin_Nuke.gameObject.SetActive(true);

        missilePurchaseButton.gameObject.SetActive(true);
        coin_Missile.gameObject.SetActive(true);
        gunPurchaseButton.gameObject.SetActive(true);
        coin_Gun.gameObject.SetActive(true);
        
        SetUpgradeLevels();
        clickSource.Play();
    }

    /// <summary>
    /// Shows only the three subcategory buttons; thumbnails appear once one of them is chosen.
    /// </summary>
    void SkinsButtonPressed()
    {
		LogScreenToGoogle("MainMenu Hangar SkinsButtonClicked");
        restartHangar();
        hangarState = 2;
        skinsPurchaseBackground.gameObject.SetActive(true);
        stockButton.gameObject.SetActive(true);
        camoflaugeButton.gameObject.SetActive(true);
        stylizedButton.gameObject.SetActive(true);
        clickSource.Play();
    }

    void HealthButtonPressed()
    {
		LogScreenToGoogle("MainMenu Hangar HealthButtonPressed");
        restartHangar();
        hangarState = 3;
        healthBackground.gameObject.SetActive(true);
        healthPackButton.gameObject.SetActive(true);
        coin_healthPack.gameObject.SetActive(true);
        healthBagButton.gameObject.SetActive(true);
        coin_healthBag.gameObject.SetActive(true);
        healthCartonButton.gameObject.SetActive(true);
        coin_healthCarton.gameObject.SetActive(true);
		healthPrices.gameObject.SetActive(true);
        clickSource.Play();
    }

    /// <summary>
    /// Stock skins need no purchase, so no purchase controls are shown.
    /// </summary>
    void StockButtonPressed()
    {
        restartSkins();
        skinState = 1;
        skinsThumbnailBackground.gameObject.SetActive(true);
        stock_original.gameObject.SetActive(true);
        stock_Red.gameObject.SetActive(true);
        stock_Green.gameObject.SetActive(true);
        stock_Blue.gameObject.SetActive(true);
        
        clickSource.Play();
    }

    /// <summary>
    /// The purchase controls show only while the stylized set is not owned.
    /// </summary>
    void StylizedButtonPressed()
    {
        restartSkins();
        skinState = 3;
        skinsThumbnailBackground.gameObject.SetActive(true);
        style_Dark.gameObject.SetActive(true);
        style_Death.gameObject.SetActive(true);
        style_Scarlet.gameObject.SetActive(true);
        if (stats.isStylizedPurchased == false)
        {
            purchaseButton.gameObject.SetActive(true);
            coin_skin.gameObject.SetActive(true);

            skinPrice.gameObject.SetActive(true);
        }
        clickSource.Play();
    }

    /// <summary>
    /// The purchase controls show only while the camouflage set is not owned.
    /// </summary>
    void CamouflageButtonPressed()
    {
        restartSkins();
        skinState = 2;
        skinsThumbnailBackground.gameObject.SetActive(true);
        camo_Desert.gameObject.SetActive(true);
        camo_Forest.gameObject.SetActive(true);
        camo_Sea.gameObject.SetActive(true);
        camo_Snow.gameObject.SetActive(true);
        if (stats.isCamoflaugePurchased == false)
        {
            purchaseButton.gameObject.SetActive(true);
            coin_skin.gameObject.SetActive(true);

            skinPrice.gameObject.SetActive(true);
        }
        clickSource.Play();
    }

    void LoadLevel(int id)
    {
        clickSource.Play();
		// Random.Range with int bounds excludes the upper bound, so 1 to 3 picks one of the three
		// loading images.
		switch(Random.Range(1,4))
		{
			case 1:
			loadingScreen.texture = loadingTexture_1;
			break;
			
			case 2:
			loadingScreen.texture = loadingTexture_2;
			break;
			
			case 3:
			loadingScreen.texture = loadingTexture_3;
			break;
		}
		
		// Id 12 opens the campaign list instead of loading a scene, so it gets no loading overlay.
		if(id != 12)
		{
		loadingScreen.gameObject.SetActive(true);
		loading.gameObject.SetActive(true);
		}
        // Ids 1 to 10 load the scene with the same index, 0 and 11 load scene 11, 13 loads scene
        // 12, and 12 opens the campaign list. Any other id loads nothing.
        switch (id)
        {
            case 1:
			LogScreenToGoogle("MainMenu LoadLevel_Level1");
                Application.LoadLevel(1);
                break;

            case 2:
			LogScreenToGoogle("MainMenu LoadLevel_Level2");
                Application.LoadLevel(2);
                break;

            case 3:
			LogScreenToGoogle("MainMenu LoadLevel_Level3");
                Application.LoadLevel(3);
                break;

            case 4:
			LogScreenToGoogle("MainMenu LoadLevel_Level4");
                Application.LoadLevel(4);
                break;

            case 5:
			LogScreenToGoogle("MainMenu LoadLevel_Level5");
                Application.LoadLevel(5);
                break;

            case 6:
			LogScreenToGoogle("MainMenu LoadLevel_Level6");
                Application.LoadLevel(6);
                break;

            case 7:
			LogScreenToGoogle("MainMenu LoadLevel_Level7");
                Application.LoadLevel(7);
                break;

            case 8:
			LogScreenToGoogle("MainMenu LoadLevel_Level8");
                Application.LoadLevel(8);
                break;

            case 9:
			LogScreenToGoogle("MainMenu LoadLevel_Level9");
                Application.LoadLevel(9);
                break;

            case 10:
			LogScreenToGoogle("MainMenu LoadLevel_Level10");
                Application.LoadLevel(10);
                break;

            case 0:
			LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                Application.LoadLevel(11);
                break;

            case 11:
			LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                Application.LoadLevel(11);
                break;

            case 12:
			LogScreenToGoogle("MainMenu CampaignButtonPressed");
                CampaignButtonPressed();
                break;

            case 13:
			LogScreenToGoogle("MainMenu LoadLevel_SurvivalMode");
                Application.LoadLevel(12);
                break;

            default:

                break;
        }
		// Set for every id, including 12 and unmatched ids.
		levelSelected= true;
    }

    /// <summary>
    /// Shows achievements when the user is logged in; otherwise it starts authentication.
    /// </summary>
    void PressAchievementButton()
    {
		LogScreenToGoogle("MainMenu AchievementsButtonClicked");
        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showAchievementsUI();
        }
        else
        {
            gameServicesManager.getInstance().authenticateUser();
        }
    }

    void PressLeaderBoardButton()
    {
		LogScreenToGoogle("MainMenu LeaderBoardButtonClicked");
        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showLeaderBoardUI();
        }
        else
        {
            gameServicesManager.getInstance().authenticateUser();
        }

    }

    /// <summary>
    /// Pitches the camera up by one degree while the cached pitch is strictly between 300 and 359.
    /// eulerAngles lie in 0 to 360, so 340 goes to 339, and at 300 or below the arrow stops.
    /// </summary>
    void UpArrowPressed()
    {
        if (hangarCamRotation.x > 300f && hangarCamRotation.x < 359)
        {
            pivot.GetChild(0).transform.Rotate(new Vector3(-1, 0, 0));
        }
    }

    /// <summary>
    /// Pitches the camera down by one degree while the cached pitch is below 350, so 349 goes to
    /// 350 and then the arrow stops.
    /// </summary>
    void DownArrowPressed()
    {
        if (hangarCamRotation.x < 350)
        {
            pivot.GetChild(0).transform.Rotate(new Vector3(1, 0, 0));
        }
    }

    /// <summary>
    /// Hides the main elements and enters menuState -2; the caller activates the settings panel and
    /// its script.
    /// </summary>
    void SettingsButtonPressed()
    {
		LogScreenToGoogle("MainMenu SettingsButtonPressed");
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        
       clickSource.Play();

        menuState = -2;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets 0.3 for on and 0 for off; 0 is also the value CallLateUpdateFunction reads as muted.
    /// </summary>
    void ToggleMusic(bool value)
    {

        if (value == true)
        {
            musicFileSource.volume = 0.3f;

        }
        else
        {
            musicFileSource.volume = 0;
        }
    }

    /// <summary>
    /// Sets all three effect sources to full volume or to 0 together.
    /// </summary>
    void ToggleSoundFx(bool value)
    {
        if (value == true)
        {
            backSoundSource.volume = 1;
            clickSource.volume = 1;
            purchaseSource.volume = 1;
        }
        else
        {
            backSoundSource.volume = 0;
            clickSource.volume = 0;
            purchaseSource.volume = 0;
        }
    }

    /// <summary>
    /// Opens the first address, then waits one second. If the app was paused in the meantime, the
    /// first address is taken as handled and nothing more happens; otherwise the fallback address
    /// opens. liked is set either way.
    /// </summary>
    IEnumerator OpenFacebookPage()
    {
		LogScreenToGoogle("MainMenu LikeUsOnFacebookClicked");
        leftApp = false;
        Application.OpenURL("fb://page/1000000000000000");

        yield return new WaitForSeconds(1f);
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL("https://social.example/pages/game-community/1000000000000000?sk=info&tab=page_info");
        }
        liked = true;
    }

    /// <summary>
    /// Marks that the app was left, which OpenFacebookPage reads, and stores today's date as the
    /// last launch.
    /// </summary>
    void OnApplicationPause()
    {
		LogScreenToGoogle("MainMenu ApplicationPausedForSomeReason");
		leftApp = true;

        isRegister = false;

        PlayerPrefs.SetInt("current_year", System.DateTime.Today.Year);
        PlayerPrefs.SetInt("current_month", System.DateTime.Today.Month);
        PlayerPrefs.SetInt("current_days", System.DateTime.Today.Day);
        PlayerPrefs.SetInt("current_hour", System.DateTime.Today.Hour);
        PlayerPrefs.SetInt("current_min", System.DateTime.Today.Minute);
        PlayerPrefs.SetInt("current_sec", System.DateTime.Today.Second);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Rebuilds lastLoginDate from the saved keys. The DateTime constructor throws
    /// ArgumentOutOfRangeException for a year, month or day of 0, so this relies on Awake having
    /// already written the keys.
    /// </summary>
    void OnApplicationResume()
    {
        lastLoginDate = new System.DateTime(
                PlayerPrefs.GetInt("current_year", 0),
                PlayerPrefs.GetInt("current_month", 0),
                PlayerPrefs.GetInt("current_days", 0),
                PlayerPrefs.GetInt("current_hour", 12),
                PlayerPrefs.GetInt("current_min", 0),
                PlayerPrefs.GetInt("current_sec", 0));
    }

    /// <summary>
    /// Stores today's date so the next launch compares against it.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("current_year", System.DateTime.Today.Year);
        PlayerPrefs.SetInt("current_month", System.DateTime.Today.Month);
        PlayerPrefs.SetInt("current_days", System.DateTime.Today.Day);
        PlayerPrefs.SetInt("current_hour", System.DateTime.Today.Hour);
        PlayerPrefs.SetInt("current_min", System.DateTime.Today.Minute);
        PlayerPrefs.SetInt("current_sec", System.DateTime.Today.Second);
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Sends a screen name only when a GoogleAnalytics instance exists; Unity's object truth test
	/// makes the call do nothing otherwise.
	/// </summary>
	public void LogScreenToGoogle(string message)
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(message);
		}
	}

	public void ChangeTexturesToRussian()
	{
		
	}
	/// <summary>
	/// Swaps the top-level choices (children 10 to 12) for the ten campaign levels and enters
	/// menuState 5, where TouchDrag scrolls the row and TouchDetection still picks levels.
	/// </summary>
	public void CampaignButtonPressed()
	{
		levelModels.transform.GetChild(10).gameObject.SetActive(false);
		levelModels.transform.GetChild(11).gameObject.SetActive(false);
		levelModels.transform.GetChild(12).gameObject.SetActive(false);
		
		for(int a = 0; a < 10;a++)
		{
			levelModels.transform.GetChild(a).gameObject.SetActive(true);
		}
		menuState = 5;
	}
	
    /// <summary>
    /// Opens the jet browser. hangarState 5 hides the categories and shows the arrows, the stats
    /// image and the name of the jet stored in stats.
    /// </summary>
    public void JetsButtonPressed()
    {
		LogScreenToGoogle("MainMenu_Jets_ButtonPressed");
        restartHangar();
        hangarState = 5;
        artilleryButton.gameObject.SetActive(false);
        healthButton.gameObject.SetActive(false);
        skinsButton.gameObject.SetActive(false);
        jets.gameObject.SetActive(false);

        rightNextJet.gameObject.SetActive(true);
        leftNextJet.gameObject.SetActive(true);
        statsScreen.gameObject.SetActive(true);
        clickSource.Play();
        SelectJetName(stats.slectedJetId);
        jetNames.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivates every model, activates newJets[id] and updates the name. An id outside the array
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void ShowSelectedJet(int id)
    {
        for (int a = 0; a < newJets.Length; a++)
        {
            newJets[a].gameObject.SetActive(false);
        }
        newJets[id].gameObject.SetActive(true);
        SelectJetName(id);
    }

    /// <summary>
    /// Ids 0 to 12 each have a fixed display name; any other id leaves the text as it was.
    /// </summary>
    public void SelectJetName(int id)
    {
        switch (id)
        {
            case 0:
                jetNames.text = "DAWN FINDER";
                break;
            case 1:
                jetNames.text = "HOPE";
                break;
            case 2:
                jetNames.text = "F22-Raptor";
                break;
            case 3:
                jetNames.text = "Su-47";
                break;
            case 4:
                jetNames.text = "SWORDFISH";
                break;
            case 5:
                jetNames.text = "RIFT-TREADER";
                break;
            case 6:
                jetNames.text = "SENTINEL";
                break;
            case 7:
                jetNames.text = "Mig-21";
                break;
            case 8:
                jetNames.text = "STAR PIERCER";
                break;
            case 9:
                jetNames.text = "NUT-CRACKER";
                break;
            case 10:
                jetNames.text = "VANGUARD";
                break;
            case 11:
                jetNames.text = "Su-39";
                break;
            case 12:
                jetNames.text = "F-16";
                break;
        }
    }

    /// <summary>
    /// Daily reward, run from Start. Nothing happens unless the last launch date is before today,
    /// in which case menuState becomes -250. Both dates fall on midnight, so
    /// lastLoginDate.AddDays(1) equals today exactly when the last launch was yesterday, which
    /// continues the streak; a longer gap restarts it.
    /// </summary>
    public void checkRewardDate()
    {
        if (System.DateTime.Compare(lastLoginDate, System.DateTime.Today) == -1)
        {
            activateRewardClick = true;
            menuState = -250;
            // A fresh install has both counters at 0. The saved date then falls back to Awake's
            // defaults, which lie years back, so the day checks below are skipped on that launch.
            if (PlayerPrefs.GetInt("cDaysPlayed", 0) == 0 && PlayerPrefs.GetInt("consecutive", 0) == 0)
            {
                // Day one: both counters become 1, 10 coins are added and tile 0 shows the first
                // reward image.
                PlayerPrefs.SetInt("cDaysPlayed", 1);
                PlayerPrefs.SetInt("consecutive", PlayerPrefs.GetInt("consecutive", 0) + 1);
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 10);
                PlayerPrefs.Save();
                dailyRewardGuiTexture.gameObject.SetActive(true);
                dailyRewardGuiTexture.texture = rewardsTextures[0];
                rewardGuiTextures.gameObject.SetActive(true);
                dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(0).transform.position;
            }

            else if (System.DateTime.Compare(lastLoginDate.AddDays(1d), System.DateTime.Today) == 0 )
            {
                // Consecutive day: when cDaysPlayed and consecutive are both k, for k from 1 to 6,
                // day k+1 pays 200 coins and lights tile k with rewardsTextures[k]. Trace: after
                // day one both are 1; the next day cDaysPlayed becomes 2 and the increment below
                // makes consecutive 2, and so on up to day seven.
                if (PlayerPrefs.GetInt("cDaysPlayed") == 1 && PlayerPrefs.GetInt("consecutive", 0) == 1)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 2);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[1];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(1).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 2 && PlayerPrefs.GetInt("consecutive", 0) == 2)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 3);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[2];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(2).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 3 && PlayerPrefs.GetInt("consecutive", 0) == 3)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 4);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[3];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(3).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 4 && PlayerPrefs.GetInt("consecutive", 0) == 4)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 5);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[4];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(4).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 5 && PlayerPrefs.GetInt("consecutive",0) == 5)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 6);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[5];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(5).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 6 && PlayerPrefs.GetInt("consecutive",0)== 6)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 7);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[6];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(6).transform.position;
					stats.SaveDataToFile();
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") > 6 && PlayerPrefs.GetInt("consecutive") > 0)
                {
                    // After the first week cDaysPlayed stays above 6, and each day shows day2Done
                    // on the tile at index consecutive and pays 200 coins. On day eight, for
                    // example, consecutive is 1, so tile 1 is marked.
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = day2Done;
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.
                        GetChild(PlayerPrefs.GetInt("consecutive", 0)).transform.position;
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("consecutive", 0) > 0)
                {
                    // Covers streaks where the two counters differ, such as after a gap:
                    // cDaysPlayed 3 with consecutive 1 marks tile 1 and pays 200.
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = day2Done;
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(PlayerPrefs.GetInt("consecutive", 0)).transform.position;
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                }
                // Advances the streak and wraps values above 6 back to 1: day seven raises it to 7
                // and then sets it to 1. After this method it therefore holds 1 to 6, a valid
                // child index for the tiles.
                PlayerPrefs.SetInt("consecutive", PlayerPrefs.GetInt("consecutive", 0) + 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("consecutive") > 6)
                {
                    PlayerPrefs.SetInt("consecutive", 1);
                    PlayerPrefs.Save();
                }

            }
            else if (System.DateTime.Compare(lastLoginDate, System.DateTime.Today) == 0)
            {
                dailyRewardGuiTexture.gameObject.SetActive(false);
                menuState = 0;
            }
            else if (System.DateTime.Compare(lastLoginDate.AddDays(1d), System.DateTime.Today) == -1)
            {
				// Gap of more than a day: 10 coins, tile 0, and consecutive restarts at 1 while
				// cDaysPlayed keeps its value.
				dailyRewardGuiTexture.gameObject.SetActive(true);
                dailyRewardGuiTexture.texture = rewardsTextures[0];
                rewardGuiTextures.gameObject.SetActive(true);
                dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(0).transform.position;
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 10);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("consecutive", 1);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Registers GCM handlers for errors, messages, registration, unregistration and deleted
    /// messages. Each handler logs, shows a toast and writes a summary into _text; the message
    /// handler writes one key=value line per entry.
    /// </summary>
    public void SetCallBacks()
    {
        GCM.SetErrorCallback((errorId) =>
        {
            Debug.Log("Error!!! " + errorId);
            GCM.ShowToast("Error!!!");
            _text = "Error: " + errorId;
        });
        GCM.SetMessageCallback((table) =>
        {
            Debug.Log("Message!!!");
            GCM.ShowToast("Message!!!");
            _text = "Message: " + System.Environment.NewLine;
            foreach (var key in table.Keys)
            {
                _text += key + "=" + table[key] + System.Environment.NewLine;
            }
        });
        GCM.SetRegisteredCallback((registrationId) =>
        {
            Debug.Log("Registered!!! " + registrationId);
            GCM.ShowToast("Registered!!!");
            _text = "Register: " + registrationId;
        });
        GCM.SetUnregisteredCallback((registrationId) =>
        {
            Debug.Log("Unregistered!!! " + registrationId);
            GCM.ShowToast("Unregistered!!!");
            _text = "Unregister: " + registrationId;
        });
        GCM.SetDeleteMessagesCallback((total) =>
        {
            Debug.Log("DeleteMessages!!! " + total);
            GCM.ShowToast("DeleteMessaged!!!");
            _text = "DeleteMessages: " + total;
        });
    }

    /// <summary>
    /// Hides the jet pack purchase controls when the pack of the browsed jet is owned; it never
    /// shows them.
    /// </summary>
    public void ResetJetPurchaseButton()
    {

        if (jetId >= 4 && jetId <= 7)
        {
            if (stats.isJetPack_2_Purchased)
            {
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);
            }
        }
        else if (jetId >= 8 && jetId <= 11)
        {
            if (stats.isJetPack_3_Purchased)
            {
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes the coin label from PlayerPrefs; every coin purchase calls this after debiting the
    /// balance.
    /// </summary>
    public void UpdateCoins()
    {
        numberOfCoins.text = ": " + PlayerPrefs.GetInt("coins");
    }
}
