/*
 * Runs one level of a driving scene from start to finish. Start reads the level number and
 * purchase flags from PlayerPrefs, activates the matching level object, places the chosen vehicle
 * at its spawn point, and sets lighting, sound and the countdown. Update counts down the timer and
 * drains the gas gauge while IsGameStarted is true and isGameComplete is false, sending expiry and
 * empty fuel into the fail paths. UI button handlers cover pausing, restarting, navigation,
 * rewarded videos and purchases. State is shared through PlayerPrefs and GameConstant statics, and
 * the static gsh lets other scripts reach the running instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ConsoliPELDERIXUtills = ConsoliGSSUtills;
using PELDERIXInAppPurchases = GSSInAppPurchases;


/// <summary>
/// Implements IGSSInAppPurchases so the purchase helper can report back through PurchaseSuccessful
/// and PurchaseFailed after handlerIAPItem starts a purchase.
/// </summary>
public class GameplayScript : MonoBehaviour, IGSSInAppPurchases
{

    //watchvideo
    public WatchVideoType RewardType;
    /// <summary>
    /// Selects what Reward grants once a rewarded video completes; a WatchVideoClicked_* handler
    /// stores the value just before the ad is requested.
    /// </summary>
    public enum WatchVideoType
    {
        TimeReward,
        GasReward,
        HealthReward,
        DoubleCashReward,
        CargoFallReward
    }
    /// <summary>
    /// Set in Awake, so other scripts in the scene can call this instance directly, as
    /// InappDialogueFail_Close does.
    /// </summary>
    public static GameplayScript gsh;

    /// <summary>
    /// UI objects shown and hidden together with the active control scheme by ShowControls and
    /// HideControls.
    /// </summary>
    public GameObject[] remainingControls;

    /// <summary>
    /// Objective text per level, indexed by levelNumber - 1, so entry 0 belongs to level 1.
    /// </summary>
    public string[] levelobj;
    public GameObject ObjectiveDialog;
    public GameObject pauseDialog;
    public GameObject LevelFailDialog;
    public GameObject LevelCompleteDialog;
    public RCC_MobileButtons RCC_MobileButtonshandler;
    public GameObject loading;
    /// <summary>
    /// ShowControls picks its entry from the saved SelectedControls value, while HideControls turns
    /// off every entry.
    /// </summary>
    public GameObject[] controls;
    public Text objectiveText;
    public bool isGameComplete;
    int selectedControls;
    /// <summary>
    /// Control-scheme objects used by SetControls and ControlSelectedButtonClicked; index
    /// selectedControls - 1 is the active one.
    /// </summary>
    public GameObject[] controlsArr;
    public GameObject ControlsButton;
    public GameObject enginebutton;
    public Sprite control1, control2;
    public GameObject Map;

    public Material nightSkyBox, DaySkyBox, rainySkyBox;
    public Color daycolor;
    public Color nightcolor;
    public GameObject directionallight_day;
    public GameObject directionalLight_night;
    public Camera main_cam;

    public GameObject rccCam;
    public Camera animatedCam;
    public GameObject TimeBar;
    public Image healthBar;
    public Text TimeText;
    public Text GameOverText;
	public Text ObjectiveText;
    /// <summary>
    /// Seconds left in the level. Update subtracts scaled frame time from it, and rewards add 20 or
    /// 80 seconds.
    /// </summary>
    public float totalTime;
	public GameObject[] ArmyTroops;
    /// <summary>
    /// Base time per level, indexed by levelNumber - 1; Start doubles it when the DoubleTime
    /// purchase flag is 1.
    /// </summary>
    public float[] levelTime;

    public GameObject[] levels;
    /// <summary>
    /// Vehicle spawn transforms per level, indexed by levelNumber - 1.
    /// </summary>
    public GameObject[] SpownPoint;
	public GameObject SpownPoint_3rdLevel;
	public GameObject SpownPoint_8rdLevel;
    public GameObject BUS, jeep;
    public bool IsGameStarted;
    public GameObject PauseButton;

    public bool isTrailerAttached;

    public Image GearButton;

    public GameObject handBrakToogle;
    public Sprite gearF, gearR;
    public AudioSource buttonClickSound, GPSound;
    public AudioClip GPSound1, GPSound2;
    public AudioSource LevelCompeleteSound, LevelFailSound, brakesound, jeepbrakesound, rainsound, coinssound,warninigSound,checkpointSound, deathsound ,dialoguesound;
    public GameObject brakeslights;

    public int levelNumber;
    public int totalLevelsUnlocked;
    bool isForward;
    public GameObject drums, drums_reward;
	public GameObject[] drumsChild;
	/// <summary>
	/// Filled in Start with each drum's local position and rotation at load, so these arrays need
	/// at least as many slots as drumsChild.
	/// </summary>
	public Vector3[] drumsChildPos;
	public Vector3[] drumsChildRot;

    public GameObject woodlogs, woodlogs_reward;
    public GameObject[] woodlogsChild;
    public Vector3[] woodlogsChildPos;
    public Vector3[] woodlogsChildRot;
    public GameObject sidecollider_1truck;
    public GameObject sidecollider_2truck;
    public GameObject sidecollider_3truck;
	public GameObject[] Anim_camears;
	public GameObject maincmera , truck,hammer;
	public GameObject Canvas,sliding_menu;
    bool displayAdsOnce;

    public RCC_Settings controlHandling;

	public GameObject RateUsDialogue;
    public GameObject RewardedVideoDialogue, RewardedVideoDialogue_health, RewardedVideoDialogue_cargofall;
	public Image GasFiller;
    /// <summary>
    /// Becomes true once the time reward has been granted. After that, an expired timer goes
    /// straight to TimeOver instead of offering another video.
    /// </summary>
    public bool isRewardedVideo;
	public Text xpText;
	public Text totalxpText;
	public GameObject NotEnoughCash;
	public bool cargofalls;
    public bool isRemoveDamage , isDoubleTime;
    public bool damageRewardo_once = false , levelfail_inapp_once = false;
    public bool afterreward_cargofal;
    GameObject mirror;
    public GameObject mirror_bg;
    public GameObject unlocklevelButton;
    public GameObject inAppDialogue;
    public GameObject inAppDialogue_levelfail;
    [Header("InAppsButtons!")]
    public Button unlockedlevel;
    public Button unlockedvehicles;
    public Button unlockedeverything;
    public Button damage;
    public Button doubletime;
    /// <summary>
    /// once keeps the time-reward offer from opening more than once. onceWarning keeps the low-time
    /// warning from replaying every frame.
    /// </summary>
    bool once;
    bool onceWarning;
    /// <summary>
    /// Set by cross when the player dismisses the time-reward offer; Update then ends the level
    /// through TimeOver.
    /// </summary>
    bool isTimeEnd;
    /// <summary>
    /// While true, Update stops reducing totalTime but still redraws the timer and drains gas.
    /// </summary>
    public bool isTimeStoped;
    /// <summary>
    /// Lets okButtonClicked tell the first dismissal of the objective dialog from later ones.
    /// </summary>
    public bool levelStarted;

    /// <summary>
    /// Runs before any Start in the scene, so gsh is assigned before other scripts' Start methods
    /// can use it.
    /// </summary>
    void Awake()
    {
        gsh = this;
		ConsoliPELDERIXUtills.hideBanner();
    }
    IEnumerator LoadingActive()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(2);
        loading.SetActive(false);
    }
	/// <summary>
	/// Plays the level 3 intro. After 6.3 seconds of scaled time it hides the intro camera,
	/// restores the Canvas and shows a fixed objective in place of the levelobj text.
	/// </summary>
	IEnumerator Wait_for_3rdlevelAnim(){
		yield return new WaitForSeconds (6.3f);
		Anim_camears [2].SetActive (false);
		Canvas.SetActive (true);
        ObjectiveText.text = "The truck is out of order. Go and help your fellow.";
		ObjectiveDialog.SetActive(true);
	}
    /// <summary>
    /// The rewarded-video completion event is hooked only while this component is enabled and
    /// unhooked in OnDisable, so a disabled or destroyed instance receives no Reward calls.
    /// </summary>
    void OnEnable()
    {
		ConsoliAds.onRewardedVideoAdCompletedEvent += Reward;
    }
    void OnDisable()
    {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= Reward;
    }
	/// <summary>
	/// Order matters here. levelNumber must be final before levels, levelTime and SpownPoint are
	/// indexed, and selectedControls must be read before SetControls uses it.
	/// </summary>
	void Start()
    {

		PlayerPrefs.SetInt ("ChartBoastPart" , 1);
		GameConstant.levelFailCount = PlayerPrefs.GetInt ("FailCount");
		Debug.Log ("Banner Call Sent Now Show Ad = Banner");
        // mirror has no inspector field, so it is found by tag and then hidden until reverse gear
        // is chosen.
        if (mirror == null)
        {
            mirror = GameObject.FindWithTag("mirror");
        }
        mirror.SetActive(false);
        isForward = true;
        isRemoveDamage = (PlayerPrefs.GetInt("RemoveDamage") == 1);
        isDoubleTime = (PlayerPrefs.GetInt("DoubleTime") == 1);
        levelNumber = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
        // Levels 1, 3, 7 and 8 are replaced by level 2 when vehicleNo is above 4. For example,
        // level 7 with vehicleNo 5 loads level 2's objects, time and spawn point.
        if (levelNumber == 1 || levelNumber == 3 || levelNumber == 7 || levelNumber == 8)
        {
            if (GameConstant.vehicleNo > 4)
            {
                levelNumber = 2;
            }
        }
		// Level 3 hides the objective and Canvas and starts the intro animation;
		// Wait_for_3rdlevelAnim shows the objective when it ends.
		if (levelNumber == 3) {
			ObjectiveDialog.SetActive (false);
			Anim_camears[2].SetActive(true);
			Canvas.SetActive (false);
			StartCoroutine (Wait_for_3rdlevelAnim ());
		}
		// Level 8 turns on the side colliders and the wood-log cargo, then records each log's
		// starting local position and rotation.
		if (levelNumber == 8) {
			sidecollider_1truck.SetActive (true);
			sidecollider_2truck.SetActive (true);
			sidecollider_3truck.SetActive (true);
			woodlogs.SetActive (true);
            for (int i = 0; i < woodlogsChild.Length; i++)
            {
                woodlogsChildPos[i] = woodlogsChild[i].transform.localPosition;
                woodlogsChildRot[i] = woodlogsChild[i].transform.localEulerAngles;
            }
		}
        // Turns off the level objects before the current one and turns on levels[levelNumber - 1],
        // then stops. Entries after it keep the state they had in the scene. For levelNumber 3,
        // entries 0 and 1 are disabled, entry 2 is enabled and entry 3 onward are untouched.
        for (int i = 0; i < levels.Length; i++)
        {
            if (i == levelNumber - 1)
            {
                levels[i].SetActive(true);
                break;
            }
            levels[i].SetActive(false);
        }
        // With the DoubleTime purchase, a level time of 120 gives totalTime 240.
        if (isDoubleTime) {
            totalTime = levelTime [levelNumber-1];
            totalTime = totalTime * 2;
        }
        else
        {
            totalTime = levelTime [levelNumber - 1];
        }
        // Vehicles 0 to 3 share the BUS object; higher numbers use their own entry in
        // FinalSelectedBus.Sbh.Vehicles. The same split recurs in every method that freezes,
        // resumes or resets the vehicle.
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.transform.position = SpownPoint[levelNumber - 1].transform.position;
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.transform.eulerAngles = SpownPoint[levelNumber - 1].transform.eulerAngles;
        }
        else
        {
            BUS.transform.position = SpownPoint[levelNumber - 1].transform.position;
            BUS.transform.eulerAngles = SpownPoint[levelNumber - 1].transform.eulerAngles;
        }
        PlayerPrefs.SetInt("IsForward", 1);
        isTrailerAttached = false;
        IsGameStarted = false;
        selectedControls = PlayerPrefs.GetInt("SelectedControls", 1);
        SetControls();
        isGameComplete = false;
		// Level 3 shows its objective from Wait_for_3rdlevelAnim instead.
		if (levelNumber != 3) {
			ShowObjectiveDialog ();
		}
        // Picks lighting by level: 1, 2, 6 and 8 are day (drum positions are also recorded), 3, 7
        // and 9 are night, 4 and 10 are day with rain, and 5 is rainy night. Other numbers get
        // none of these calls.
        if (levelNumber == 1 || levelNumber == 2 || levelNumber == 6 || levelNumber == 8)
        {
            DayScene();
			for (int i = 0; i < drumsChild.Length; i++) {
				drumsChildPos [i] = drumsChild [i].transform.localPosition;
				drumsChildRot [i] = drumsChild [i].transform.localEulerAngles;
			}
        }
        else if (levelNumber == 3 || levelNumber == 7 || levelNumber == 9)
        {
            NightScene();
        }
        else if (levelNumber == 4 || levelNumber == 10)
        {
            DayScene();
            Raining();
        }
        else if (levelNumber == 5 )
        {
            // NightScene replaces the skybox that Raining set, so the rainy skybox is assigned
            // again last for level 5.
            Raining();
            NightScene();
            RenderSettings.skybox = rainySkyBox;
        }
        CustomAnalytics.logLevelStarted("Level", levelNumber + "");


        print("GameStart : "+PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1));
        // Shortens the far clip plane on devices with 256 MB or less of graphics memory, and
        // lengthens it when there is more than 257 MB.
        if (SystemInfo.graphicsMemorySize <= 256)
        {
            rccCam.GetComponent<Camera>().farClipPlane = 250;
        }
        else if (SystemInfo.graphicsMemorySize > 257)
        {
            rccCam.GetComponent<Camera>().farClipPlane = 600;
        }

        // Disables purchase buttons for items whose PlayerPrefs flags are already set.
        CheckInapp_Buttons();
    }
    /// <summary>
    /// Also records the day/night choice in GameConstant.sceneChange (0 for day) and plays the day
    /// background clip when sound is on.
    /// </summary>
    public void DayScene()
    {
        GameConstant.sceneChange = 0;
        RenderSettings.skybox = DaySkyBox;
        directionallight_day.SetActive(true);
        directionalLight_night.SetActive(false);


        if (PlayerPrefTags.isSoundOn)
        {
            GPSound.clip = GPSound1;
            GPSound.Play();
        }
    }
    /// <summary>
    /// Sets sceneChange to 1 and plays the night clip at a fixed low volume.
    /// </summary>
    public void NightScene()
    {
        GameConstant.sceneChange = 1;
        RenderSettings.skybox = nightSkyBox;
        directionallight_day.SetActive(false);
        directionalLight_night.SetActive(true);

        if (PlayerPrefTags.isSoundOn)
        {
            GPSound.clip = GPSound2;
			GPSound.volume = 0.18f;
            GPSound.Play();

        }
    }
    /// <summary>
    /// Turns on the rain filter that must already be on the main camera, and starts the rain sound.
    /// </summary>
    public void Raining()
    {
        RenderSettings.skybox = rainySkyBox;
        Camera.main.GetComponent<CameraFilterPack_Atmosphere_Rain_Pro_3D>().enabled = true;
        rainsound.Play();
    }

    /// <summary>
    /// Making the Rigidbody kinematic stops physics from moving the vehicle; VehicleResume reverses
    /// it.
    /// </summary>
    public void VehiclePaused()
    {
        if (GameConstant.vehicleNo <= 3)
        {
            BUS.GetComponent<Rigidbody>().isKinematic = true;
        }
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
    public void VehicleResume()
    {
        if (GameConstant.vehicleNo <= 3)
        {
            BUS.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    /// <summary>
    /// Freezes the vehicle the same way as VehiclePaused and swaps the toggle's two child images:
    /// child 1 shows the brake as on, child 0 as off.
    /// </summary>
    public void HandBrakeOn()
    {

        if (GameConstant.vehicleNo <= 3)
        {
            PressureBrakeSound();
            BUS.GetComponent<Rigidbody>().isKinematic = true;
        }
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
        handBrakToogle.transform.GetChild(0).gameObject.SetActive(false);
        handBrakToogle.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void HandBrakeOff()
    {

        if (GameConstant.vehicleNo <= 3)
        {
            BUS.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (GameConstant.vehicleNo > 3)
        {

            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }


        handBrakToogle.transform.GetChild(0).gameObject.SetActive(true);
        handBrakToogle.transform.GetChild(1).gameObject.SetActive(false);
    }
    /// <summary>
    /// Saves the choice and turns on controlsArr[selectedControls - 1]. Scheme 1 turns off
    /// steering-wheel steering in the shared RCC_Settings and shows control2 on the button; scheme
    /// 2 turns it on and shows control1.
    /// </summary>
    void SetControls()
    {
        PlayerPrefs.SetInt("SelectedControls", selectedControls);
        controlsArr[selectedControls - 1].SetActive(true);
        if (selectedControls == 1)
        {
            ControlsButton.GetComponent<Image>().sprite = control2;
            controlHandling.useSteeringWheelForSteering = false;

        }
        else if (selectedControls == 2)
        {
            ControlsButton.GetComponent<Image>().sprite = control1;
            controlHandling.useSteeringWheelForSteering = true;
        }
    }



	public void RewardedAd() {
		ConsoliPELDERIXUtills.showRewardedVideo ();
	}

	/// <summary>
	/// Called when a rewarded video completes and branches on RewardType set by the button that
	/// requested it. Each branch requests another rewarded ad and logs an analytics event.
	/// </summary>
	public void Reward(){
		switch (RewardType) {
		case WatchVideoType.DoubleCashReward:
			StartCoroutine (CashCalculate ());
			ConsoliAds.Instance.LoadRewarded (4);
			CustomAnalytics.logDesignEvent ("Rewarded Video To Double Cash ON Level ");
			break;
		case WatchVideoType.GasReward:
			NotEnoughCashDialgueDeActive ();
			GasFiller.fillAmount = 0.7f;
			ConsoliAds.Instance.LoadRewarded (4);
			CustomAnalytics.logDesignEvent ("Rewarded Video To Gas Filling ");
			break;
		case WatchVideoType.HealthReward:
			RewardedVideoDialogue_health.SetActive (false);
			VehicleResume ();
			totalTime += 20;
			TimeText.color = Color.white;
			healthBar.fillAmount = 1;
			ConsoliAds.Instance.LoadRewarded (4);
			CustomAnalytics.logDesignEvent ("Rewarded Video To Earn Health ");
			break;
		case WatchVideoType.TimeReward:
			isTimeEnd = false;
			totalTime += 80;
			TimeText.color = Color.white;
			RewardedVideoDialogue.SetActive (false);
			VehicleResume ();
			isRewardedVideo = true;
			ConsoliAds.Instance.LoadRewarded (4);
			CustomAnalytics.logDesignEvent ("Rewarded Video To Earn Time ");
			break;
		// BUS is first moved to the level 3 recovery point. Level 3 then restores the drum cargo,
		// and level 8 moves the bus again to its own point and restores the logs. The truck is
		// unfrozen and 20 seconds are added.
		case WatchVideoType.CargoFallReward:
			BUS.transform.position = SpownPoint_3rdLevel.transform.position;
			BUS.transform.eulerAngles = SpownPoint_3rdLevel.transform.eulerAngles;
		    if (levelNumber==3)
		    {
		        drums_reward.SetActive(true);
		    }
            if (levelNumber == 8)
            {
                BUS.transform.position = SpownPoint_8rdLevel.transform.position;
                BUS.transform.eulerAngles = SpownPoint_8rdLevel.transform.eulerAngles;
                woodlogs_reward.SetActive(true);
            }

            cargofalls = false;
			afterreward_cargofal = true;
			truck.GetComponent<Rigidbody> ().isKinematic = false;
			RewardedVideoDialogue_cargofall.SetActive (false);
			totalTime += 20;
			ConsoliAds.Instance.LoadRewarded (4);
			CustomAnalytics.logDesignEvent ("Rewarded Video To cargo fall revive ");
			break;
		}
	}
	/// <summary>
	/// Each WatchVideoClicked handler must set RewardType before RewardedAd, because Reward reads
	/// it only when the video completes.
	/// </summary>
	public void WatchVideoClicked_TimeEarn(){
		RewardType = WatchVideoType.TimeReward;
		warninigSound.Stop ();
		RewardedAd ();
	}

	public void WatchVideoClicked_DoubleReward(){
		RewardType = WatchVideoType.DoubleCashReward;
		warninigSound.Stop ();
		RewardedAd ();
	}

	public void WatchVideoClicked_GasFilling(){
		RewardType = WatchVideoType.GasReward;
		warninigSound.Stop ();
		RewardedAd ();
	}

	public void WatchVideoClicked_PlayerHealth(){
		RewardType = WatchVideoType.HealthReward;
		warninigSound.Stop ();
		RewardedAd ();
	}

	public void WatchVideoClicked_CargoFall(){
		RewardType = WatchVideoType.CargoFallReward;
		warninigSound.Stop ();
		RewardedAd ();
	}

	public void NotEnoughCashDialgueActive(){
		NotEnoughCash.SetActive (true);
	}

	public void NotEnoughCashDialgueDeActive(){
		NotEnoughCash.SetActive (false);
	}

	/// <summary>
	/// Declines the time reward; Update sees isTimeEnd on its next frame and calls TimeOver.
	/// </summary>
	public void cross(){
		RewardedVideoDialogue.SetActive (false);
		isTimeEnd = true;
	}

    /// <summary>
    /// Escape, which is the Android back button, pauses from any state. The timer logic runs only
    /// after the objective is dismissed and until a completion or failure sets isGameComplete.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pauseButtonClicked();
        }
        if (!isGameComplete && IsGameStarted)
        {
            // While time remains, the clock counts down by scaled frame time. During pause the
            // timeScale of 0.01 makes it run at one hundredth speed.
            if (totalTime >= 0)
            {
				if (!isTimeStoped) {
					totalTime -= Time.deltaTime;
				}
                TimeText.text = ToMinuteSeconds(totalTime);
                // At the first frame under 10 seconds, the timer turns red and the warning sound
                // plays once.
                if (!onceWarning && totalTime < 10)
                {
                    TimeText.color = Color.red;
                    warninigSound.Play();
                    onceWarning = true;
                       
                }
                // Drains 0.002 of the gauge per second of scaled time, so a full gauge lasts 500
                // seconds and the 0.7 from GasReward lasts 350.
                GasFiller.fillAmount -= (0.002f * Time.deltaTime);
            }
            else if(totalTime < 0 && isRewardedVideo){
				TimeOver ();
                onceWarning = false;
            }
			else if (!isRewardedVideo && !once) {
				RewardedVideoDialogue.SetActive (true);
				once = true;
			}
			if (isTimeEnd) {
				TimeOver();
				onceWarning = false ;
			}
            // Image.fillAmount is clamped to 0..1, so the repeated subtraction reaches exactly 0
            // and this comparison can become true.
            if (GasFiller.fillAmount == 0)
            {
                ShowRanOutFuelDialog();
            }
        }
    }
	/// <summary>
	/// Everything before the first yield runs inside StartCoroutine, so the truck becomes
	/// non-kinematic right away. The sliding menu's animator flags are swapped three seconds later.
	/// </summary>
	IEnumerator Play_Sliding_menu_anim(){
		truck.GetComponent<Rigidbody> ().isKinematic = false;
		yield return new WaitForSeconds (3);
		sliding_menu.GetComponent<Animator> ().SetBool ("IsInAnim", false);
		sliding_menu.GetComponent<Animator> ().SetBool ("IsOutAnim", true);
	}
    /// <summary>
    /// Dismisses the objective dialog and sets IsGameStarted, which lets Update start the
    /// countdown.
    /// </summary>
    public void okButtonClicked()
    {

        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        HideObjectiveDialog();
        if (!levelStarted)
        {
            levelStarted = true;
            truck.GetComponent<Rigidbody>().isKinematic = true;
        }
        else if (levelStarted)
        {
            truck.GetComponent<Rigidbody>().isKinematic = false;
        }
        IsGameStarted = true;
		StartCoroutine (Play_Sliding_menu_anim ());
    }

    public void pauseButtonClicked()
    {

        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        // timeScale is set to 0.01 rather than 0, so physics, the timer and scaled waits keep
        // running very slowly while paused.
        Time.timeScale = 0.01f;
        ShowPauseDialog();
    }
    /// <summary>
    /// Advances the stored level number by one without checking it against the unlocked count. When
    /// the new number is 2, 4, 6 or 8, the purchase dialog opens and InappDialogue_Close loads the
    /// menu; otherwise the menu loads now.
    /// </summary>
    public void NextButtonClicked()
    {
        int currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
        currentLevel++;
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, currentLevel);

        isGameComplete = false;
        Time.timeScale = 1f;
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }

        if(currentLevel == 2 || currentLevel == 4 || currentLevel == 6 || currentLevel == 8 )
        {
			inAppDialogue.SetActive (true);
            dialoguesound.Play();
        }

        else {
            GameConstant.screenNo = 1;
            SceneManager.LoadScene("MainMenu");
        }

    }

	public void InappDialogue_Close(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        inAppDialogue.SetActive (false);
        GameConstant.screenNo = 1;
        SceneManager.LoadScene("MainMenu");
	}

	public void InappDialogueFail_Close(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        inAppDialogue_levelfail.SetActive (false);
		gsh.Gameover_HealthLost ();
	}
    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is reset to 1 before reloading.
    /// Otherwise a restart from the pause dialog would run the new scene at 0.01.
    /// </summary>
    public void restartButtonClicked()
    {
        CustomAnalytics.logDesignEvent("Restart Button Clicked");
        DropPassenger.startRunning = false;
        isGameComplete = false;
        Time.timeScale = 1f;
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        PlayerPrefs.SetString("NextScene", Application.loadedLevelName);
        // Reloads the current scene by name, which runs Start again and reads the level from
        // PlayerPrefs.
        Application.LoadLevel(Application.loadedLevelName);

    }

    void StartFromCheckPoint()
    {
    }
    public void Respawn()
    {
        if (GameConstant.vehicleNo <= 3)
        {
            BUS.GetComponent<RCC_CarControllerV3>().ResetCar();
        }
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<RCC_CarControllerV3>().ResetCar();
        }

    }
    /// <summary>
    /// The RCC_Camera component sits two parents above rccCam, so a change in the camera hierarchy
    /// would break this lookup.
    /// </summary>
    public void changeCamera()
    {
        rccCam.transform.parent.parent.gameObject.GetComponent<RCC_Camera>().ChangeCamera();
    }
    public void resumeButtonClicked()
    {

        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        Time.timeScale = 1f;
        HidePauseDialog();
    }
    /// <summary>
    /// Clears the checkpoint flag and sets screenNo to 0 before loading MainMenu, while the
    /// level-end paths use screenNo 1.
    /// </summary>
    public void homeButtonClicked()
    {
        PlayerPrefs.SetInt("CheckPointStatus", 0);
        DropPassenger.startRunning = false;
        isGameComplete = false;
        Time.timeScale = 1f;
        CustomAnalytics.logDesignEvent("Back to Home Button Clicked");
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        GameConstant.screenNo = 0;
        SceneManager.LoadScene("MainMenu");
    }
    public void ShowObjectiveDialog()
    {
        HideControls();
        ObjectiveDialog.SetActive(true);
        objectiveText.text = levelobj[levelNumber - 1] + "";
    }
    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
    }
    /// <summary>
    /// The interstitial is shown only on the first pause; HidePauseDialog clears displayAdsOnce, so
    /// each later pause shows it again.
    /// </summary>
    public void ShowPauseDialog()
    {
		if (!displayAdsOnce) {
			displayAdsOnce = true;
			Debug.Log ("Interstitial Call Sent Now Show Ad = Pause Interstitial");
			ConsoliPELDERIXUtills.showAd(3);
		}
        pauseDialog.SetActive(true);
        CustomAnalytics.logDesignEvent("Pause Button Clicked");


    }
    public void HidePauseDialog()
    {
        ShowControls();
        displayAdsOnce = false;
        pauseDialog.SetActive(false);
    }
    /// <summary>
    /// Every fail path passes through here, so it counts failures in FailCount. Callers set
    /// GameOverText after this call, which replaces the hitWithMan message when both apply.
    /// </summary>
    public void ShowGameOverDialog()
    {
        isGameComplete = true;
        GPSound.Stop();
        FindObjectOfType<AllEngineSounds>().DisableAllSounds();
        CustomAnalytics.logLevelFailed("Level", "" + PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1));
        if (PlayerPrefTags.isMusicOn)
        {
            LevelFailSound.Play();
        }
        HideControls();
        LevelFailDialog.SetActive(true);
        // The hitWithMan flag is read once and then cleared, so it affects only this failure
        // message.
        if (PlayerPrefs.GetInt("hitWithMan", 0) == 1)
        {
            GameOverText.text = "You dropped your cargo or you ran over somebody !!!";
            PlayerPrefs.SetInt("hitWithMan", 0);
        }
		GameConstant.levelFailCount += 1;
		PlayerPrefs.SetInt ("FailCount",GameConstant.levelFailCount);

    }


    public void ShowLevelCompleteDialog()
    {
        HideControls();
        CustomAnalytics.logLevelCompleted("Level", "" + PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1));
        warninigSound.Stop();

        LevelCompleteDialog.SetActive(true);
        StartCoroutine(CashCalculate());
        StartCoroutine(showAds());


    }
    public void ShowControls()
    {
        TimeBar.SetActive(true);
        int selectedControls = PlayerPrefs.GetInt("SelectedControls", 1);
        controls[selectedControls - 1].SetActive(true);
        foreach (GameObject o in remainingControls)
        {
            o.SetActive(true);
        }
    }

    public void HideControls()
    {
        foreach (GameObject o in controls)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in remainingControls)
        {
            o.SetActive(false);

        }
    }

    public void ShowEvadeUI()
    {
        TimeBar.SetActive(false);
        IsGameStarted = false;
        PauseButton.SetActive(false);
    }
    public void HideEvadeUI()
    {
    }
    void StartEvading()
    {
        isGameComplete = true;
        HideControls();
    }
    /// <summary>
    /// Freezes the vehicle, unlocks the next level, and then either shows the rate dialog or goes
    /// straight to the completion dialog.
    /// </summary>
    public void GameComplete()
    {
        isGameComplete = true;
        if (GameConstant.vehicleNo <= 3)
        {
            BUS.GetComponent<Rigidbody>().isKinematic = true;
        }
        if (GameConstant.vehicleNo > 3)
        {
            FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
        int currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
        // Unlocks only when finishing the highest unlocked level, with a cap of 10. For example,
        // current 4 with 4 unlocked makes 5 unlocked; replaying level 2 changes nothing.
        if (currentLevel == totalLevelsUnlocked && totalLevelsUnlocked < 10)
        {
            totalLevelsUnlocked += 1;
            PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, totalLevelsUnlocked);
        }
        GPSound.Stop();
        if (PlayerPrefTags.isMusicOn)
        {
            LevelCompeleteSound.Play();
        }

        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
		// Reads the count after the unlock above. For example, reaching 6 unlocked levels opens
		// the rate dialog if the player has not rated yet.
		if (PlayerPrefs.GetInt ("AlreadyRated", 0) == 0 && PlayerPrefs.GetInt (GameConstant.unlockLevelsPref, 1) % 3 == 0) {
			RateUsDialogue.SetActive (true);
		}
		ShowLevelCompleteDialog ();
    }

    /// <summary>
    /// Waits 2 seconds, counts the display up by 30 ten times to 300, resets it to 0, then adds 300
    /// to the stored XP and shows the new total. All waits use scaled time.
    /// </summary>
    IEnumerator CashCalculate()
    {
        int prefxp = PlayerPrefs.GetInt(GameConstant.Xp_Pref,0);
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, prefxp);
        yield return new WaitForSeconds(2f);
        int score = 0;
        coinssound.Play();
        // 10 steps of 30, one every 0.1 seconds, gives the 300 that is added to stored XP below.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(.1f);
            score += 30;
            xpText.text = score.ToString();
        }
        yield return new WaitForSeconds(0.8f);
        score = 0;
        xpText.text = score.ToString();
        coinssound.Stop();
        yield return new WaitForSeconds(0.3f);
        prefxp +=300;
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, prefxp);
        totalxpText.text = prefxp.ToString();
        yield return new WaitForSeconds(1f);
        // Turns off this camera's AudioListener after the tally so the level's sounds stop
        // reaching the player.
        rccCam.GetComponent<AudioListener>().enabled = false;
    }

	/// <summary>
	/// Opens the rating page from ConsoliAds, shows the completion dialog and records AlreadyRated
	/// so the GameComplete prompt is not shown again.
	/// </summary>
	public void RateUsClicked(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        RateUsDialogue.SetActive (false);
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		ShowLevelCompleteDialog ();
		PlayerPrefs.SetInt ("AlreadyRated" , 1);
	}

	public void NotNowClicked(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        RateUsDialogue.SetActive(false);
		ShowLevelCompleteDialog ();
	}

	public void DislikeClicked(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        RateUsDialogue.SetActive(false);
		ConsoliPELDERIXUtills.sendFeedbackEmail ();
	}
    /// <summary>
    /// Yields break on its first step, so ShowGameCompleteAd and ShowGameGameOverAd currently do
    /// nothing visible.
    /// </summary>
    public IEnumerator showAds()
    {
        yield break;
    }
    public void ShowGameCompleteAd()
    {
        StartCoroutine(showAds());
    }
    public void ShowGameGameOverAd()
    {
        StartCoroutine(showAds());
    }
    /// <summary>
    /// Used when cargo is dropped. The ad is scheduled by method name through Invoke, so renaming
    /// ShowGameGameOverAd breaks these delayed calls without a compile error.
    /// </summary>
    public void GameOver()
    {
        isGameComplete = true;
        ShowGameOverDialog();
        warninigSound.Stop();
        CustomAnalytics.logLevelFailed("Level", levelNumber + " ByObjectDrop");
        Invoke("ShowGameGameOverAd", 1.5f    );
    }

    public void ShowRanOutFuelDialog()
    {
        isGameComplete = true;
        ShowGameOverDialog();
        Invoke("ShowGameGameOverAd", 1.5f);
        CustomAnalytics.logLevelFailed("Level", levelNumber + " ran out fuel");
    }

    public void TimeOver()
    {
        CustomAnalytics.logLevelFailed("Level", levelNumber + " ByTimeOver");
        GPSound.Stop();
        if (PlayerPrefTags.isMusicOn)
        {
            LevelFailSound.Play();
        }
        isGameComplete = true;
        ShowGameOverDialog();
        // Set after ShowGameOverDialog so this message replaces any other text for this failure.
        GameOverText.text = "Time Over!!!";
        warninigSound.Stop();
        Invoke("ShowGameGameOverAd", 1.5f);
    }
    public void Gameover_HitMan()
    {
        CustomAnalytics.logLevelFailed("Level", levelNumber + " Hit To Man");
        GPSound.Stop();
                if (PlayerPrefTags.isMusicOn)
        {
            LevelFailSound.Play();
        }
        isGameComplete = true;
        ShowGameOverDialog();
        warninigSound.Stop();
        GameOverText.text = "You Hit A Man!!!";
        Invoke("ShowGameGameOverAd", 1.5f);
    }
    public void Gameover_HealthLost()
    {
        CustomAnalytics.logLevelFailed("Level", levelNumber + " Health Lost");
        GPSound.Stop();
        warninigSound.Stop();
        if (PlayerPrefTags.isMusicOn)
        {
            LevelFailSound.Play();
        }
        isGameComplete = true;
        ShowGameOverDialog();
        GameOverText.text = "You Lost the health!!!";
        Invoke("ShowGameGameOverAd", 1.5f);
    }
    /// <summary>
    /// Cycles between the two schemes: the current one is turned off, 1 becomes 2, and 2 becomes 3
    /// which wraps to 1.
    /// </summary>
    public void ControlSelectedButtonClicked()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        controlsArr[selectedControls - 1].SetActive(false);
        selectedControls += 1;
        if (selectedControls == 3)
        {
            selectedControls = 1;
        }
        SetControls();
    }
    public void HideTimeBar()
    {
        TimeBar.SetActive(false);
    }
    /// <summary>
    /// Formats seconds as minutes and seconds, padding seconds under 10. For example, 75.4 gives "1
    /// : 15" and 65 gives "1 : 05". Update only calls it while totalTime is at least 0.
    /// </summary>
    private string ToMinuteSeconds(float time)
    {
        int minutes = (int)(time / 60);
        int seconds = (int)(time % 60);
        if (seconds >= 10)
            return minutes + " : " + seconds;
        return minutes + " : 0" + seconds;
    }
    /// <summary>
    /// Toggles the gear. Reverse sets the mobile buttons' _factor to -1 and shows the mirror and
    /// its background; forward sets 1 and hides them. IsForward in PlayerPrefs follows the choice.
    /// </summary>
    public void GearButtonClicked()
    {
        if (isForward)
        {
            isForward = false;
            GearButton.sprite = gearR;
            RCC_MobileButtonshandler._factor = -1;
            mirror.SetActive(true);
            mirror_bg.SetActive(true);
            PlayerPrefs.SetInt("IsForward", 0);

        }
        else
        {
            isForward = true;
            GearButton.sprite = gearF;
            RCC_MobileButtonshandler._factor = 1;
            mirror.SetActive(false);
            mirror_bg.SetActive(false);
            PlayerPrefs.SetInt("IsForward", 1);

        }
    }
    /// <summary>
    /// Plays only for vehicles 0 to 3 with music on; HandBrakeOn calls it for those vehicles.
    /// </summary>
    public void PressureBrakeSound()
    {

        if (GameConstant.vehicleNo <= 3)
        {
            if (PlayerPrefTags.isMusicOn)
            {
                brakesound.Play();
            }
        }


    }
    IEnumerator lightshandle()
    {
        brakeslights.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        brakeslights.SetActive(false);
    }
    /// <summary>
    /// Each SKU index has its own branch: 1 unlocks buses 1 to 9, 2 unlocks all 10 levels, 6
    /// removes damage, 7 doubles time, and 8 grants everything. Each branch saves flags, disables
    /// its button and loads MainMenu with screenNo 1, which also applies the new flags there.
    /// </summary>
    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[1].ID))
        {
            for (int i = 1; i <= 9; i++)
            {
                PlayerPrefs.SetInt("Bus" + i, 1);
            }
            unlockedvehicles.interactable = false;
            GameConstant.screenNo = 1;
            SceneManager.LoadScene("MainMenu");
            CustomAnalytics.logDesignEvent("Unlocked Vehicles in Gameplay ");
        }
        if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[2].ID))
        {
            totalLevelsUnlocked = 10;
            PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, totalLevelsUnlocked);
            unlockedlevel.interactable = false;
            CustomAnalytics.logDesignEvent("Unlocked level in Gameplay ");
            GameConstant.screenNo = 1;
            SceneManager.LoadScene("MainMenu");
        }
        if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[6].ID)) {
            PlayerPrefs.SetInt ("RemoveDamage", 1);
			damage.enabled = false;
            CustomAnalytics.logDesignEvent("remove damage in Gameplay ");
            GameConstant.screenNo = 1;
            SceneManager.LoadScene("MainMenu");
        }
		if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[7].ID)) {
			PlayerPrefs.SetInt ("DoubleTime", 1);
			CustomAnalytics.logDesignEvent("double time in Gameplay ");
            doubletime.enabled = false;
            GameConstant.screenNo = 1;
            SceneManager.LoadScene("MainMenu");
        }
        // The everything pack sets every flag that CheckInapp_Buttons checks, adds 25000 XP to the
        // stored total and removes ads.
        if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[8].ID))
        {
            PlayerPrefs.SetInt("Ads", 1);
            ConsoliPELDERIXUtills.removeAds();
            for (int i = 1; i <= 9; i++)
            {
                PlayerPrefs.SetInt("Bus" + i, 1);
            }
             totalLevelsUnlocked = 10;
            PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, totalLevelsUnlocked);

            PlayerPrefs.SetInt(GameConstant.Xp_Pref, PlayerPrefs.GetInt(GameConstant.Xp_Pref) + 25000);
            PlayerPrefs.SetInt("DoubleTime", 1);
            PlayerPrefs.SetInt("RemoveDamage", 1);


            unlockedlevel.interactable = false;
            unlockedvehicles.interactable = false;
            unlockedeverything.interactable = false;
            damage.interactable = false;
            doubletime.interactable = false;
			GameConstant.screenNo = 1;
			SceneManager.LoadScene("MainMenu");
            CustomAnalytics.logDesignEvent(" unlocked everything   inapp Purchased in gameplay");

        }
    }
    /// <summary>
    /// Starts a purchase with this object as the listener for the result callbacks.
    /// </summary>
    public void handlerIAPItem(string id)
    {
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }

    public void UnlockAllLevelsClick()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[2].ID);
    }
    public void RemoveDamageClick()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[6].ID);
    }

	public void DoubleTimeClicked(){
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[7].ID);
	}
    public void UnlockAllBusClick()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[1].ID);
    }
    public void UnlockEveryThingButtonClicked()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[8].ID);
    }
    /// <summary>
    /// Disables buttons for items already owned and hides the health bar's parent when damage is
    /// removed. The vehicle check covers Bus2 to Bus9, and the everything button needs all flags
    /// together.
    /// </summary>
    public void CheckInapp_Buttons()
    {

		if (PlayerPrefs.GetInt ("DoubleTime") == 1) {
			doubletime.interactable = false;
		}
        if (PlayerPrefs.GetInt("RemoveDamage") == 1)
        {
            healthBar.gameObject.transform.parent.gameObject.SetActive(false);
            damage.interactable = false;
        }
        if (PlayerPrefs.GetInt(GameConstant.unlockLevelsPref) == 10)
        {
            unlockedlevel.interactable = false;
        }
        if (PlayerPrefs.GetInt("Bus9", 0) == 1 && PlayerPrefs.GetInt("Bus8", 0) == 1 && PlayerPrefs.GetInt("Bus7", 0) == 1 && PlayerPrefs.GetInt("Bus6", 0) == 1 && PlayerPrefs.GetInt("Bus5", 0) == 1 && PlayerPrefs.GetInt("Bus4", 0) == 1 && PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1)
        {
            unlockedvehicles.interactable = false;
        }
        if (PlayerPrefs.GetInt("DoubleTime") == 1 && PlayerPrefs.GetInt("RemoveDamage") == 1 && PlayerPrefs.GetInt(GameConstant.unlockLevelsPref) == 10 && PlayerPrefs.GetInt("Bus9", 0) == 1 && PlayerPrefs.GetInt("Bus8", 0) == 1 && PlayerPrefs.GetInt("Bus7", 0) == 1 && PlayerPrefs.GetInt("Bus6", 0) == 1 && PlayerPrefs.GetInt("Bus5", 0) == 1 && PlayerPrefs.GetInt("Bus4", 0) == 1 && PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1)
        {
            unlockedeverything.interactable = false;
        }

    }
    /// <summary>
    /// A failed purchase changes no flags and leaves the buttons as they were.
    /// </summary>
    public void PurchaseFailed(string Id)
    {
    }
}
