using UnityEngine;
using System.Xml.Schema;
using System.Xml.Serialization;

public class Comunicator : MonoBehaviour
{

    private float endCount;

    private int minutes;
    private int seconds;

    public int primarySeconds;
    public int secondarySeconds;

    public float primaryBreifingTime;
    public float secondaryBreifingTime;

    public Camera closeCam;
    public Camera farCam;
    public Camera fpsCam;
    public Camera introCam;
    public Camera introCam_2;
    public Camera endingCamScudLaunch;

    public int numberOfPrimaryTargets;
    public int numberOfSecondaryTargets;

    public int level;

    private GameStatistics stats;

    public GUIText levelCompleteText;

    public bool SecondaryLevelExists;
    public bool IsPrimaryLevelComplete;
    public bool IsSecondaryLevelComplete;

    public GameObject tank;
    public GameObject tank1;
    public GameObject tank2;
    public GameObject tank3;
    public GameObject tank4;
    public GameObject tank5;


    public float timeKeeper;
    public float timeKeeper_2;


    public GUITexture skip;

    public GUIText topLeftMessage;
    public string topLeftMessageText;
    public string topLeftMessageTextRussian;
    public string topLeftSecondMessageText;
    public string topLeftSecondMessageTextRussian;

    public GUIText topRightMessage;
    public string topRightMessageText;
    public string topRightMessageTextRussian;
    public string topRightSecondText;
    public string topRightSecondTextRussian;

    public GUIText bottomRightMessage;
    public string bottomRightMessageText;
    public string bottomRightMessageTextRussian;
    public string secondaryRightMessageText;
    public string secondaryRightMessageTextRussian;

    public AudioClip secondaryBreifingSound;
    public AudioSource secondaryBreifingSource;

    private bool isSoundPaused;
    private bool confirm;

    public Camera nukeCam;
    public GameObject nuke;
    private float nukeStartTime;

    public GameObject enemyIndicatorsPrimary;
    public GameObject enemyIndicatorsSecondary;

    public GameObject[] jets;

    // Use this for initialization
    void Start()
    {
        // The interstitial is cached at start so it can be shown immediately at mission end.
        Chartboost.CBBinding.cacheInterstitial("Default");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        stats = GameStatistics.GetInstance(this.GetType().ToString());
        // get the current level
        level = Application.loadedLevel;
        stats.level = level;

        SelectJet();

        // make all the cameras active
        farCam.gameObject.SetActive(true);
        closeCam.gameObject.SetActive(true);
        fpsCam.gameObject.SetActive(true);

        // The game starts frozen at a time scale of zero; the intro and briefing run on Time.time,
        // which does not advance while frozen, so another component must restart time.
        Time.timeScale = 0.0f;

        // disable all cameras by default.
        farCam.enabled = false;
        fpsCam.enabled = false;
        closeCam.enabled = false;


        // make sure that the intro cam is enabled by default so that its is used first.
        introCam.enabled = true;
        introCam_2.enabled = false;
        timeKeeper = Time.time;

        // Only level 4 lets the plane move during the intro.
        if (level == 4)
        {
            stats.movePlane = true;
        }
        else
        {
            stats.movePlane = false;
        }

        // close cam is the default camera in use
        stats.currentCamera = closeCam;

        // tell stats what the target counts are
        stats.setNumberOfPrimaryTargets(numberOfPrimaryTargets);
        stats.setNumberOfSecondaryTargets(numberOfSecondaryTargets);

        // set the level complete text to be used when the level has been completed.
        if (stats.playerLanguage == 0)
        {
            levelCompleteText.text = "Mission Complete";
        }
        else if (stats.playerLanguage == 1)
        {
            levelCompleteText.text = "Миссия выполнена";
        }
        // All texts size with screen width, 1/48 of it, so they keep the same proportion on any
        // display.
        levelCompleteText.fontSize = Screen.width / 48;

        // initialize the level complete text to inactive
        levelCompleteText.gameObject.SetActive(false);
        // skip button
        skip.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);
        skip.transform.position = new Vector3(0.85f, 0.04f, 0.0f);


        // notify the stats that the intro cam exists for that particular scene.
        stats.introCam = this.introCam;

        // set the position of the target stats
        topLeftMessage.transform.Translate(0.01f, 0.99f, 0.0f);
        // Level 0 shows a jet kill count, level 7 only the label, and all others a destroyed/total
        // target count.
        if (level == 0) {
            if (stats.playerLanguage == 0)
            {
                topLeftMessage.text = topLeftMessageText + " : " + stats.numberOfJetsDestroyed;
            }
            else if (stats.playerLanguage == 1)
            {
                topLeftMessage.text = topLeftMessageTextRussian + " : " + stats.numberOfJetsDestroyed;
            }
        }
        else if (level == 7)
        {
            if (stats.playerLanguage == 0)
            {
                topLeftMessage.text = topLeftMessageText;
            }
            else if (stats.playerLanguage == 1)
            {
                topLeftMessage.text = topLeftMessageTextRussian;
            }
        } else if(level != 0)
        {
            if (stats.playerLanguage == 0)
            {
                topLeftMessage.text = topLeftMessageText + " : " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets;
            }
            else if (stats.playerLanguage == 1)
            {
                topLeftMessage.text = topLeftMessageTextRussian + " : " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets;
            }
        }
        topLeftMessage.fontSize = Screen.width / 48;

        topRightMessage.transform.Translate(0.62f, 0.99f, 0.0f);
        if (stats.playerLanguage == 0)
        {
            topRightMessage.text = topRightMessageText;
        }
        else if (stats.playerLanguage == 1)
        {
            topRightMessage.text = topRightMessageTextRussian;
        }
        topRightMessage.fontSize = Screen.width / 48;

        bottomRightMessage.transform.Translate(0.02f, 0.05f, 0.0f);
        if (stats.playerLanguage == 0)
        {
            bottomRightMessage.text = bottomRightMessageText;
        }
        else if (stats.playerLanguage == 1)
        {
            bottomRightMessage.text = bottomRightMessageTextRussian;
        }
        bottomRightMessage.fontSize = Screen.width / 48;

        // create an audio source component
        // configure it and assign a clip to it.
        secondaryBreifingSource = this.gameObject.AddComponent<AudioSource>();
        if (secondaryBreifingSound != null)
        {
            secondaryBreifingSource.clip = secondaryBreifingSound;
        }
        secondaryBreifingSource.loop = false;

        // if the level is 1 and the achievement for flying my drone hasnt been completed set it complete
        if (!stats.GetAchievementState(3) && level == 1)
        {
            stats.StoreUnlockedAchievementId(3, "YOUR_ACHIEVEMENT_ID_3");
        }

        // if the level is 6 and the achievement for bombing the middle east hasnt been completed set it complete
        if (!stats.GetAchievementState(2) && level == 6)
        {
            stats.StoreUnlockedAchievementId(2, "YOUR_ACHIEVEMENT_ID_2");
        }

    }

    // Update is called once per frame
    void Update()
    {   
        
    }

    void OnEnable()
    {
        Debug.Log("GCM Initializer start()");
        // main UnityPlayer activity should call this code:

        using AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaClass ajc = new AndroidJavaClass("com.example.unitynotification.GCMManager");
        string regId = ajc.CallStatic<string>("initGCM", jActivity);

        Debug.Log(regId + " - Accomplished");
    }

    void LateUpdate()
    {

        // logic to stop the secondary breifing sound if the player nukes after the first one has been complete. That means the secondary breifing sound is still playing.
        if (stats.isNuked && secondaryBreifingSource.isPlaying)
        {
            secondaryBreifingSource.Stop();
            secondaryBreifingSource.volume = 0.0f;
        }

        // check to see if the camera is supposed to shake during missile explosions
        // if it is supposed to shake, get the components that house the current
        if (stats.shakeCamera && !this.gameObject.GetComponent<CameraShakeScript>().enabled)
        {

            this.gameObject.GetComponent<CameraShakeScript>().camTransform = stats.currentCamera.transform;
            this.gameObject.GetComponent<CameraShakeScript>().shake = 5.0f;
            this.gameObject.GetComponent<CameraShakeScript>().shakeAmount = 3.0f;
            this.gameObject.GetComponent<CameraShakeScript>().enabled = true;
        }
        else if (!stats.shakeCamera && this.gameObject.GetComponent<CameraShakeScript>().enabled)
        {
            this.gameObject.GetComponent<CameraShakeScript>().enabled = false;

        }

        // enable the nuke cam logic
        if (stats.nukeUsed && !nuke.gameObject.activeSelf)
        {
            nuke.gameObject.SetActive(true);
            closeCam.enabled = false;
            farCam.enabled = false;
            fpsCam.enabled = false;

     
            // turning off the scud launch camera if it is on
            endingCamScudLaunch.gameObject.SetActive(false);

            nukeCam.gameObject.SetActive(true);
            this.nukeStartTime = Time.timeSinceLevelLoad;
            this.transform.GetComponent<HideEverything>().enabled = true;
        }

        // time check for the nuking
        if (stats.nukeUsed && this.nukeStartTime + 10 < Time.timeSinceLevelLoad)
        {
            stats.NumberOfPrimaryTargetsDestroyed = numberOfPrimaryTargets;
            stats.NumberOfSecondaryTargetsDestroyed = numberOfSecondaryTargets;
        }

        // check to see if the cameras were changed while paused.
        // if so run SetCamera to set the camera that are to be in use.
        if (stats.resumed == true)
        {
            SetCamera();
            stats.resumed = false;
        }

        // check to see if the controls were changed or if the game was paused
        // this functionality turns off the graphics related to the controls
        if (stats.showControls)
        {
            // make sure the messages are visible
            if (!topLeftMessage.enabled)
            {
                topLeftMessage.enabled = true;
            }
            if (!topRightMessage.enabled)
            {
                topRightMessage.enabled = true;
            }
            if (!bottomRightMessage.enabled)
            {
                bottomRightMessage.enabled = true;
            }
            enemyIndicatorsPrimary.SetActive(true);
            // The secondary indicators come back only once the primary group is done, keeping them
            // hidden during the primary phase.
            if (IsPrimaryLevelComplete)
            {
                enemyIndicatorsSecondary.SetActive(true);
            }

        }
        // if the showControls variable is set to false make sure all the messages are not enabled.
        else if (!stats.showControls)
        {
            // check to see if the messages are enabled,
            if (topLeftMessage.enabled)
            {
                topLeftMessage.enabled = false;
            }
            if (topRightMessage.enabled)
            {
                topRightMessage.enabled = false;
            }
            if (bottomRightMessage.enabled)
            {
                bottomRightMessage.enabled = false;
            }
            // The primary indicators are used here without a null check, so every scene needs them
            // assigned; the secondary ones may be missing.
            if (enemyIndicatorsSecondary != null)
            {
                enemyIndicatorsSecondary.SetActive(false);
            }
            enemyIndicatorsPrimary.SetActive(false);
        }

        // check to see if the gameState varaible is equal to 1
        // if it is equal to 1 the game is running
        // if it is any other value the game is paused.
        if (stats.gameState == 1)
        {
            // keep updating the time
            calculateTime();
            if (!stats.IsPrimaryLevelComplete && stats.level != 0)
            {
                if (stats.playerLanguage == 0)
                {
                    topLeftMessage.text = topLeftMessageText + "  :  " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets;
                }
                else if (stats.playerLanguage == 1)
                {
                    topLeftMessage.text = topLeftMessageTextRussian + "  :  " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets;
                }
            }

            if (IsPrimaryLevelComplete && SecondaryLevelExists)
            {
                if (stats.playerLanguage == 0)
                {
                    topLeftMessage.text = topLeftSecondMessageText + "  :  " + stats.NumberOfSecondaryTargetsDestroyed + "/" + numberOfSecondaryTargets;
                }
                else if (stats.playerLanguage == 1)
                {
                    topLeftMessage.text = topLeftSecondMessageTextRussian + "  :  " + stats.NumberOfSecondaryTargetsDestroyed + "/" + numberOfSecondaryTargets;
                }
            }

            // Levels 0 and 13 show the jet count, overriding the target counter written above.
            if (stats.level == 0 || stats.level == 13)
            {
                if (stats.playerLanguage == 0)
                {
                    topLeftMessage.text = topLeftMessageText + " : " + stats.numberOfJetsDestroyed;
                }
                else if (stats.playerLanguage == 1)
                {
                    topLeftMessage.text = topLeftMessageTextRussian + " : " + stats.numberOfJetsDestroyed;
                }
            }

            // Levels 8, 9 and 13 leave the top right text without a countdown.
            if (stats.level != 8 && stats.level != 9 && stats.level != 13)
            {
                if (stats.playerLanguage == 0)
                {
                    topRightMessage.text = topRightMessageText + "  -  " + minutes.ToString() + ":" + seconds.ToString();
                }
                else if (stats.playerLanguage == 1)
                {
                    topRightMessage.text = topRightMessageTextRussian + "  -  " + minutes.ToString() + ":" + seconds.ToString();
                }
            }

            // check to see if the sound was paused and that the sound/music has been turned on in the menu
            if (isSoundPaused && stats.isSoundFxOn)
            {
                // resume the sound
                secondaryBreifingSource.Play();
                isSoundPaused = false;
            }
        }
        // game pause handling
        else if (stats.gameState == 0)
        {
            topLeftMessage.enabled = false;
            topRightMessage.enabled = false;
            bottomRightMessage.enabled = false;

            // check to see if the breifing sound is playing, if it is puase it.
            if (secondaryBreifingSource.isPlaying)
            {
                secondaryBreifingSource.Pause();
                isSoundPaused = true;
            }
        }
        // check to see if the mission is completed
        else if (stats.gameState == 3)
        {
            topLeftMessage.gameObject.SetActive(false);
            topRightMessage.gameObject.SetActive(false);
            bottomRightMessage.gameObject.SetActive(false);
            secondaryBreifingSource.Stop();
        }
        // check the mission fail state, 
        // disable all text
        // show its own text
        else if (stats.gameState == 4 && !confirm)
        {
            // disable the messages when the mission has failed.
            topLeftMessage.gameObject.SetActive(false);
            topRightMessage.gameObject.SetActive(false);
            bottomRightMessage.gameObject.SetActive(false);


            // turn off the controls
            stats.showControls = false;
            secondaryBreifingSource.Stop();
            levelCompleteText.text = stats.missionFailMessage;
            levelCompleteText.gameObject.SetActive(true);

            stats.SaveDataToFile();
            // endCount starts at zero and only grows, so this test passes on the first failure
            // frame and the game freezes immediately.
            endCount = endCount + 0.001f;
            // if time has allowed enough time to display the message
            if (endCount > 0.0f)
            {
                // change the game state to allow for game restart, loading next level
                stats.isMissionStateConfirmed = true;
                Time.timeScale = 0.0f;
            }

            if (!confirm && !stats.isInappDone && Application.platform == RuntimePlatform.Android)
            {
                int x = UnityEngine.Random.Range(0, 3);
                
                if (x == 0)
                {
                    Chartboost.CBBinding.showInterstitial("Default");
                    Debug.Log("PlayHaven : `` " + x);
                }
                else if (x == 1)
                {
                    Chartboost.CBBinding.showInterstitial("Default");
                }
                stats.PostAndStoreScoreToLeaderboard((int)Time.timeSinceLevelLoad);
                confirm = true;
            }
            
        }


        // check to see if the user has tapped the skip screen button
        if (introCam.enabled)
        {
            if (Moga_Input.GetKeyUp("i") || Moga_Input.GetKeyUp(KeyCode.F3))
            {
                SkipButtonPressed();
            }

            // check to see if the skip button was touched
            // if so then enable the main game camera and disable the intro camera
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // check the x coordinates
                    if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x + skip.pixelInset.width)
                        {
                            // cehck the y coordniates
                            if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y + skip.pixelInset.height)
                                {
                                    SkipButtonPressed();
                                }

                            }
                        }
                    }
                }
            }
        }

        // if intro cams time is up and its enabled
        if (timeKeeper + primaryBreifingTime < Time.time && introCam.enabled)
        {
            introCam.enabled = false;
            SetCamera();
            stats.movePlane = true;
            stats.showControls = true;
            stats.godMode = false;
            skip.gameObject.SetActive(false);
        }


        // check to see which camera has been triggered by the user manually
        // check to see which key has been pressed
        if (Moga_Input.GetKey("1"))
        {
            stats.cameraInUse = 1;
            SetCamera();
        }
        else if (Moga_Input.GetKey("2"))
        {
            stats.cameraInUse = 2;
            SetCamera();
        }
        else if (Moga_Input.GetKey("3"))
        {
            stats.cameraInUse = 3;
            SetCamera();
        }


        // check to see if the primary target group has been destroyed
        // if it is destroyed and it was the original target group then see if there is a secondary level to continue to
        if (stats.NumberOfPrimaryTargetsDestroyed == stats.NumberOfPrimaryTargets && !IsPrimaryLevelComplete)
        {
            IsPrimaryLevelComplete = true;
            // see if there is a secondary level to continue to.
            if (SecondaryLevelExists)
            {
                // check to see if it is the giant tanks level
                if (stats.level != 6)
                {
                    if( tank != null ){
                        tank.SetActive(true);
                    }
                    if (tank1 != null)
                    {
                        tank1.SetActive(true);
                    }
                    if (tank2 != null)
                    {
                        tank2.SetActive(true);
                    }
                    if (tank3 != null)
                    {
                        tank3.SetActive(true);
                    }
                    if (tank4 != null)
                    {
                        tank4.SetActive(true);
                    }
                    if (tank5 != null)
                    {
                        tank5.SetActive(true);
                    }
                    
                    // make all of the camers inactive
                    farCam.enabled = false;
                    fpsCam.enabled = false;
                    closeCam.enabled = false;
                    introCam.enabled = false;
                    introCam_2.gameObject.SetActive(true);
                    introCam_2.enabled = true;
                    // disable the controls, it should have been done already but just to make sure.
                    stats.showControls = false;
                    timeKeeper_2 = Time.time;
                    stats.movePlane = false;
                    stats.godMode = true;
                    // The secondary time is added to the primary budget rather than restarting the
                    // clock, because the countdown is always measured from level load.
                    primarySeconds = primarySeconds + secondarySeconds;

                    // update the bottom right graphic text with the secodnary message
                    if (stats.playerLanguage == 0)
                    {
                        bottomRightMessage.text = secondaryRightMessageText;
                    }
                    else if (stats.playerLanguage == 1)
                    {
                        bottomRightMessage.text = secondaryRightMessageTextRussian;
                    }

                    // if the sound is able to play
                    if (stats.isSoundFxOn && !stats.nukeUsed)
                    {
                        secondaryBreifingSource.Play();
                    }
                    enemyIndicatorsSecondary.SetActive(true);
                    enemyIndicatorsPrimary.SetActive(false);
                }
                // check to see if the level is the giant tank level.
                else if (stats.level == 6)
                {
                    // update timing
                    primarySeconds = primarySeconds + secondarySeconds;

                    // update the bottom right graphic text with the secodnary message
                    if (stats.playerLanguage == 0)
                    {
                        bottomRightMessage.text = secondaryRightMessageText;
                    }
                    else if (stats.playerLanguage == 1)
                    {
                        bottomRightMessage.text = secondaryRightMessageTextRussian;
                    }
                    // After the text is shown, this field is blanked so a later read of the
                    // English text gets a single space.
                    secondaryRightMessageText = " ";
                    
                }
            }

        }
        

        // check to see if all of the targets are dead and that the location of the stuff give
        // also need to make sure that the player has no lives and that the lastTarget is true;
        if (!stats.isLevelConfirmed && IsPrimaryLevelComplete)
        {

            // The secondary briefing ends after secondaryBreifingTime seconds, measured from
            // timeKeeper_2, which is set only when the primary group is cleared.
            if (timeKeeper_2 + secondaryBreifingTime < Time.time && introCam_2.enabled)
            {
                introCam_2.enabled = false;
                SetCamera();
                stats.showControls = true;
                stats.movePlane = true;
                stats.godMode = false;
            }

            // check to see if all of the targets are dead and that there is a secondary group of targets first
            if (SecondaryLevelExists)
            {
                // Uses equality, so the mission completes only when the destroyed count matches
                // exactly.
                if (stats.NumberOfSecondaryTargetsDestroyed == stats.NumberOfSecondaryTargets)
                {
                    // change var to true, allowing for next level access.
                    IsSecondaryLevelComplete = true;

                    // enable the level complete text.
                    levelCompleteText.gameObject.SetActive(true);
                    stats.isLevelConfirmed = true;
                    stats.gameState = 3;
                    stats.isMissionStateConfirmed = true;
                    stats.showControls = false;
                    // The confirm flag keeps the ad and the leaderboard post to once per scene,
                    // even though this block can run again on later frames.
                    if (!confirm && !stats.isInappDone && Application.platform == RuntimePlatform.Android )
                    {
                        // Range with ints excludes the upper bound, so x is 0, 1 or 2 and an
                        // interstitial shows two times out of three.
                        int x = UnityEngine.Random.Range(0, 3);

                        if (x == 0)
                        {
                            Chartboost.CBBinding.showInterstitial("Default");
                        }
                        else if (x == 1)
                        {
                            Chartboost.CBBinding.showInterstitial("Default");
                        }
                        stats.PostAndStoreScoreToLeaderboard((int)Time.timeSinceLevelLoad);
                        confirm = true;
                    }
                    
                    // save the data before the program is resumed/replayed/paused
                    stats.SaveDataToFile();
                    

                    // set time scale to zero, freeze the game
                    Time.timeScale = 0.0f;

                }
            }
            else if (!SecondaryLevelExists)
            {
                // enable the level complete text.
                levelCompleteText.gameObject.SetActive(true);
                stats.showControls = false;
                stats.gameState = 3;
                stats.isMissionStateConfirmed = true;
                if (!confirm && !stats.isInappDone && Application.platform == RuntimePlatform.Android )
                {
                    int x = UnityEngine.Random.Range(0, 3);

                    if (x == 0)
                    {
                        Chartboost.CBBinding.showInterstitial("Default");
                    }
                    else if (x == 1)
                    {
                        Chartboost.CBBinding.showInterstitial("Default");
                    }
                    stats.PostAndStoreScoreToLeaderboard((int)Time.timeSinceLevelLoad);
                    confirm = true;
                }
                
                // save the data before the program is resumed/replayed/paused
                stats.SaveDataToFile();

                // set time scale to zero, freeze the game
                Time.timeScale = 0.0f;

                // setup variable to allow next scene to be loaded.
                stats.isLevelConfirmed = true;
            }
        }

    }

    /// <summary>
    /// Cameras outside 1 to 3 change nothing, leaving the previous camera enabled.
    /// </summary>
    public void SetCamera()
    {
        // camera1 is in use
        if (stats.cameraInUse == 1)
        {
            closeCam.enabled = true;
            farCam.enabled = false;
            fpsCam.enabled = false;
            stats.currentCamera = closeCam;
        }
        // camera2 is in use
        else if (stats.cameraInUse == 2)
        {
            closeCam.enabled = false;
            farCam.enabled = true;
            fpsCam.enabled = false;
            stats.currentCamera = farCam;
        }
        // camera3 is in use
        else if (stats.cameraInUse == 3)
        {
            closeCam.enabled = false;
            farCam.enabled = false;
            fpsCam.enabled = true;
            stats.currentCamera = fpsCam;
        }
    }

    public void calculateTime()
    {
        // store the game time.
        // calculate it in minutes and seconds
        // format the time string to the GUI text. if the level needs it.


        // calculate time elapsed
        minutes = (int)Time.timeSinceLevelLoad / 60;
        // Casting Time.timeSinceLevelLoad to int truncates, so the countdown ticks only on whole
        // seconds.
        seconds = (int)Time.timeSinceLevelLoad % 60;

        // calculate time remaining in the level
        // convert the seconds in minutes and seconds. and then subtract minutes, then seconds.
        int primaryMinutes = primarySeconds / 60;
        int primarySecs = primarySeconds % 60;

        minutes = primaryMinutes - minutes;
        // Borrows a minute for the seconds field while time is left: with primarySeconds 150 and
        // 100 s elapsed, minutes is 2-1=1 and seconds is 30-40=-10, which becomes 0 and 50.
        seconds = primarySecs - seconds;
        if (seconds < 0 && minutes > 0)
        {
            minutes = minutes - 1;
            seconds = seconds + 60;
        }

        stats.minutesRemaining = this.minutes;
        stats.secondsRemaining = this.seconds;

        // check the two missiles testing levels
        if (stats.level == 9 || stats.level == 0)
        {
            // On levels 9 and 0 a single destroyed target is recorded in the last five seconds;
            // that count only completes the mission when the level has exactly one primary target.
            if (seconds <= 5 && minutes <= 0 && !IsPrimaryLevelComplete)
            {
                // kill one tank so the mission turns out complete
                stats.NumberOfPrimaryTargetsDestroyed = 1;
            }
        }

        // check the jets level
        if (stats.level == 0 && ((minutes * 60) + seconds) <= 1 && !IsPrimaryLevelComplete)
        {
            // ccomplete the level by updating the number of targets destroyed
            stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;
        }

        // check to see if the time is out
        // if it is out then the scud is launched.
        if (seconds <= 1 && minutes <= 0)
        {
            stats.launchScud = true;

            // disable the current cameras in use and enable the missile launch camera.
            closeCam.enabled = false;
            farCam.enabled = false;
            fpsCam.enabled = false;
            endingCamScudLaunch.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// The skip ends the intro camera and restores controls; the primary briefing is muted, not
    /// stopped.
    /// </summary>
    private void SkipButtonPressed()
    {
        stats.godMode = false;
        enemyIndicatorsPrimary.SetActive(true);

        introCam.enabled = false;
        SetCamera();
        stats.movePlane = true;
        stats.showControls = true;
        timeKeeper = 0;

        // mute the primary briefing and disable the skip button.
        this.gameObject.GetComponent<GUIManager>().primaryBreifingSource.volume = 0.0f;
        skip.gameObject.SetActive(false);

        // On the jet levels the formation is told to destroy everything when the intro is skipped.
        if (stats.level == 0 || stats.level == 13)
        {
            this.gameObject.GetComponent<JetsFormationMovement>().destroyEverything = true;
        }

    }

    /// <summary>
    /// Activates the chosen jet; the index in stats must be within the jets array.
    /// </summary>
    public void SelectJet()
    {
        
        jets[stats.slectedJetId].SetActive(true);
    }

}
