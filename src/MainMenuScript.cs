/*
 * Drives the menu scene: it restores the sound and music toggles from PlayerPrefs, switches
 * between the main, level-select and vehicle screens, lets the player browse and buy vehicles, and
 * turns ad and in-app purchase results into saved progress. Nearly all state lives in PlayerPrefs
 * keys (the level unlock count, XP cash, per-vehicle "BusN" flags and purchase flags), and the UI
 * reads them back on each screen change. Opening a level or the garage runs CheckBusAwake and then
 * VehiclePrefsCheck, which slides the vehicle row and calls CheckForUnlock to refresh the lock,
 * price and stat bars. Purchases leave through handlerIAPItem and come back in PurchaseSuccessful,
 * keyed by position in the SKU list. Rewarded videos come back through WatchVideoReward, which
 * reads a flag set before the ad was shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour, IGSSInAppPurchases
{
	//Main Menu Buttons
	public GameObject PlayButton, SettingButton, RateButton,RemoveAds,RateDialog,Loading;
	public AudioSource buttonClickSound;
	public AudioSource scrollSound;

	public AudioSource MMSound;

	public GameObject SettingDialogue, soundOn, soundOff, musicOn, musicOff;
	public GameObject MainMenuScreen,LSSScreen ,VehicleScreen,menuLiveData,storeDialogue;
	public GameObject[] Locks;
	public GameObject vehiclestuff;
	/// <summary>
	/// selectedlevel is overwritten with totalLevelsUnlocked - 1 by both VehiclePrefsCheck and
	/// LevelsPrefCheck, so it holds the clicked level number only between LevelButtonClicked and
	/// its closing VehiclePrefsCheck call.
	/// </summary>
	[HideInInspector]public int currentLevel, totalLevelsUnlocked,selectedlevel;
	/// <summary>
	/// Resting x of the level scroll content, captured in Awake before Start's LevelsPrefCheck
	/// moves it; every later scroll offset is measured from this value.
	/// </summary>
	[HideInInspector]public float ScrolViewInitPosX;
	public GameObject RectPos_Parent , buses, rightButton, leftButton , loading;
	public GameObject unlockAllButton,lockedImg;
	public Text XPText,costText;
	/// <summary>
	/// Vehicle prices in XP cash, indexed by vehicle number minus one, so vehicle 4 costs cost[3];
	/// it must hold at least 9 entries because navigation reaches vehicle 9.
	/// </summary>
	public int[] cost;
	/// <summary>
	/// One entry per vehicle, indexed like cost, each carrying a StatesHandler whose values drive
	/// the four stat bars.
	/// </summary>
	public GameObject[] states;
	public GameObject VideoButton;
    public AudioSource SSsound;

	/// <summary>
	/// True while an iTween slide of the vehicle row runs; the nav buttons ignore clicks until
	/// updateBusMovingFlag clears it, so one click cannot stack a second 10-unit move.
	/// </summary>
	bool isMovingBus;
	/// <summary>
	/// One-based vehicle number (1..9) used to build the "BusN" pref keys and, minus one, to index
	/// cost and states.
	/// </summary>
	int selectedBusNum;
	public GameObject SelectButton;
	/// <summary>
	/// Set by LevelButtonClicked for levels 1, 3, 7 and 8; it picks vehicle 1 as the start vehicle
	/// and limits selection to vehicles 1 to 3.
	/// </summary>
	public bool truckLevel;
	public GameObject recomendedText;
	public GameObject[] qualitySettingTick;
	[HeaderAttribute("InAppsButtons!")]
	public Button removeads;
	public Button unlockedlevel;
	public Button unlockedvehicles;
	public Button unlockedeverything, damage,doubletime,cash_5000,cash_8000,cash_12000;
	public GameObject unlocklevelButton,unlockvehicleButton;

	public bool editor;
	public Image Strength;
	public Image Speed;
	public Image Handling;
	public Image Acceleration;
	/// <summary>
	/// Sound and music default to on (1) when the keys were never saved. The first pair of checks
	/// applies the saved values; the second pair sets the icons again from the flags and starts the
	/// menu track only when sound is on. GameConstant.screenNo picks the opening screen, so
	/// returning from gameplay with 1 lands on level select instead of the main menu.
	/// </summary>
	void Awake ()
	{


		//Remove ADS Button
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			RemoveAds.SetActive (false);
		} else {
			RemoveAds.SetActive (true);
		}

		int SoundCheck = PlayerPrefs.GetInt ("Sound", 1);

		if (SoundCheck == 0) {
			PlayerPrefTags.isSoundOn = false;
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		} else if (SoundCheck == 1) {
			PlayerPrefTags.isSoundOn = true;
			soundOn.SetActive (true);
			soundOff.SetActive (false);
		}

		int MusicCheck = PlayerPrefs.GetInt ("Music", 1);
		if (MusicCheck == 0) {
			PlayerPrefTags.isMusicOn = false;
			musicOn.SetActive (false);
			musicOff.SetActive (true);
		} else {
			musicOn.SetActive (true);
			musicOff.SetActive (false);
			PlayerPrefTags.isMusicOn = true;
		}
		//For Audios
		if (PlayerPrefTags.isSoundOn) {
			MMSound.Play ();
			soundOn.SetActive (true);
			soundOff.SetActive (false);
		} else {
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		}
		//For Music
		if (PlayerPrefTags.isMusicOn) {
			musicOn.SetActive (true);
			musicOff.SetActive (false);
		} else {
			musicOn.SetActive (false);
			musicOff.SetActive (true);
		}
		// Must run before Start, because LevelsPrefCheck offsets the scroll content from this x.
		ScrolViewInitPosX = RectPos_Parent.GetComponent<RectTransform> ().localPosition.x;

		//ShopMenuCheck , to check where user left the menu

		if (GameConstant.screenNo == 0) {//main menu
			MainMenuScreen.SetActive (true);
			LSSScreen.SetActive (false);
			menuLiveData.SetActive (true);
		} 

		if (GameConstant.screenNo == 1) {//play Btn
			MainMenuScreen.SetActive (false);
			LSSScreen.SetActive (true);
			menuLiveData.SetActive (false);
		}


	}

	/// <summary>
	/// Bus1 and Bus4 are written as unlocked each time, so both start vehicles are always
	/// selectable. The starting vehicle comes from truckLevel, not from the saved "Selected Bus".
	/// The unlock-all button hides only when Bus2 to Bus9 are all set; Bus1 needs no check because
	/// it was just written.
	/// </summary>
	public void CheckBusAwake(){
	
		PlayerPrefs.SetInt ("Bus1", 1);
		PlayerPrefs.SetInt ("Bus4", 1);
		lockedImg.SetActive (false);
		if (truckLevel) {			
			selectedBusNum = 1;
		} else {			
			selectedBusNum=4;
			Debug.Log (PlayerPrefs.GetInt ("Selected Bus", 4));
		}
		// At the start vehicle only the left arrow can apply, since selectedBusNum is 1 or 4 here;
		// CheckForUnlock later sets both arrows again.
		if (selectedBusNum == 9) {			
			rightButton.GetComponent<Image> ().enabled = false;
		} else if (selectedBusNum == 1) {			
			leftButton.GetComponent<Image> ().enabled = false;		
		}
		if (PlayerPrefs.GetInt ("Bus9", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus8", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus7", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus6", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus5", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus4", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus3", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus2", 0) == 1) {
			unlockAllButton.SetActive (false);
			lockedImg.SetActive (false);
		}

	}

	/// <summary>
	/// Paired with the subscription in OnEnable, so a disabled menu gets no reward callbacks and
	/// re-enabling does not add a second handler.
	/// </summary>
	void OnDisable ()
	{

		ConsoliAds.onRewardedVideoAdCompletedEvent -= WatchVideoReward;

	}

	/// <summary>
	/// Refreshes the purchase buttons from saved prefs each time the menu becomes active, then
	/// listens for finished rewarded videos.
	/// </summary>
	void OnEnable ()
	{
		CheckInapp_Buttons();

        ConsoliAds.onRewardedVideoAdCompletedEvent += WatchVideoReward;

    }

    public void watchVideo()
    {        
        ConsoliGSSUtills.showRewardedVideo();
    }
    /// <summary>
    /// The flag is set before the ad is shown because the completion event carries no context;
    /// WatchVideoReward reads it afterwards to choose the reward.
    /// </summary>
    public void WatchVideoButtonForLevel()
    {
        GameConstant.isWatchVedioLevel = true;
        watchVideo();
    }

        public void WatchVideoButtonForXP()
    {
        GameConstant.isWatchVedioLevel = false;
        watchVideo();
    }

    /// <summary>
    /// Handler for the ad SDK's rewarded-video-completed event; it routes to a level unlock or an
    /// XP grant by GameConstant.isWatchVedioLevel.
    /// </summary>
    void WatchVideoReward(){
        if (GameConstant.isWatchVedioLevel)
        {
            videoAdShownLevel();
        }
        else
        {
            onRewardedVideoXp();
        }
	}



    /// <summary>
    /// Unlocks one more level, capped at 10. For example, a saved count of 3 becomes 4, hiding
    /// Locks[0] to Locks[3] and saving 4. At 10 the count stays 10 and the same ten locks are
    /// hidden again. Locks needs at least ten entries.
    /// </summary>
    public void videoAdShownLevel()
{
    GameConstant.isWatchVedioLevel = true;
    Debug.Log((currentLevel + 1));

    int count = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
    if (count < 10)
        count++;

    for (int i = 0; i < count; i++)
    {
        Locks[i].SetActive(false);
    }

    PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, count);
    Debug.Log(count);

    LSSScreen.SetActive(true);
    Debug.Log(count);
}

/// <summary>
/// Adds 300 XP cash to the saved total; an unset total reads as 0, so the first reward leaves 300.
/// </summary>
public void onRewardedVideoXp()
{
    GameConstant.isWatchVedioLevel = false;
    Debug.Log("Show Ad = RewaredVideo_Ads Completed Now Reward User");

    PlayerPrefs.SetInt(GameConstant.Xp_Pref, PlayerPrefs.GetInt(GameConstant.Xp_Pref) + 300);

    XPText.text = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0).ToString("n0");

}

/// <summary>
/// Gives the same reward as WatchVideoReward, chosen by the same flag, without waiting on the ad
/// event.
/// </summary>
public void StartWatchVideo()
{
    if (GameConstant.isWatchVedioLevel)
    {
        videoAdShownLevel();
    }
    else
    {
        onRewardedVideoXp();
    }

}

    /// <summary>
    /// Saves the chosen level to currentLevelpref before opening the vehicle screen; the gameplay
    /// scene can read that key after SelectButtonClicked loads it. The row is reset to its home
    /// position so the slide in ShowSelectedBus starts from vehicle 1.
    /// </summary>
    public void LevelButtonClicked(int levelno)
	{
        ConsoliGSSUtills.showAd(5);
        if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		selectedlevel = levelno;
		PlayerPrefs.SetInt (GameConstant.currentLevelpref, selectedlevel);
		// These four level numbers are the truck levels; every other number uses the default start
		// vehicle.
		if (selectedlevel == 1 || selectedlevel == 3 || selectedlevel == 7||selectedlevel == 8) {
			truckLevel = true;
		} else {
			truckLevel = false;
		}
		vehiclestuff.SetActive(true);
		VehicleScreen.SetActive (true);
		buses.transform.localPosition = new Vector3 (0, 1, 90);
		LSSScreen.SetActive (false);
		CheckBusAwake ();

		VehiclePrefsCheck ();
	}

	
	public void VideoButtonClicked()
	{
		ConsoliGSSUtills.showRewardedVideo();
        CustomAnalytics.logDesignEvent ("Rewarded video clicked in Main menu");
	}

	/// <summary>
	/// Loads gameplay only when selectedlevel does not exceed the unlock count. Because
	/// VehiclePrefsCheck sets selectedlevel to one below that count, the check passes whenever the
	/// screen was opened through LevelButtonClicked or GarageButtonClicked.
	/// </summary>
	public void SelectButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();

		if (selectedlevel <= totalLevelsUnlocked) {
			loading.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}
	}

	/// <summary>
	/// Vehicles sit 10 units apart on x, so vehicle n lies -10*(n-1) from home: vehicle 4 slides 30
	/// units left, and vehicle 1 does not move. This slide does not set isMovingBus, but its
	/// oncomplete still clears it.
	/// </summary>
	void ShowSelectedBus(){							
		if (truckLevel) {
			selectedBusNum = 1;
		} else {			
			selectedBusNum = 4;
		}
		// iTween calls updateBusMovingFlag on this gameObject by name, so renaming that method
		// stops the nav buttons from unlocking.
		iTween.MoveBy (buses, iTween.Hash ("x", -10 * (selectedBusNum - 1), "time", 1.0f, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
		CheckForUnlock ();
	}

	/// <summary>
	/// A left move shifts the row +10 to bring the lower-numbered vehicle to centre. The number
	/// changes at once, not when the slide ends, so CheckForUnlock shows the new vehicle's data
	/// during the animation.
	/// </summary>
	public void LeftNavButton_OnClick()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		if (isMovingBus)
			return;

		isMovingBus = true;
		iTween.MoveBy(buses, iTween.Hash("x",10,"time",1.0f,"oncomplete","updateBusMovingFlag","oncompletetarget",gameObject));
		selectedBusNum--;
		scrollSound.Play ();
		CheckForUnlock ();
	}

	/// <summary>
	/// Mirror of the left button: the row moves -10 and the number goes up by one.
	/// </summary>
	public void RightNavButton_OnClick()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		if (isMovingBus)
			return;

		isMovingBus = true;
		iTween.MoveBy(buses, iTween.Hash("x",-10,"time",1.0f,"oncomplete","updateBusMovingFlag","oncompletetarget",gameObject));
		selectedBusNum++;
		scrollSound.Play ();
		CheckForUnlock ();
	}
	public void UnlockAllBusClick(){
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[1].ID);
	}
	public void UnlockAllLevelsClick(){
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[2].ID);
	}

	void updateBusMovingFlag()
	{
		isMovingBus = false;
	}

	/// <summary>
	/// Animates a bar in ten equal steps, one per frame, stopping once it is within 0.025 of the
	/// target. For example, 0.2 to 0.8 gives a step of 0.06; after nine frames the fill is 0.74
	/// (0.06 short), and the tenth frame reaches about 0.8 and stops. If the target equals the
	/// start, the step is 0 and the loop ends on the first pass.
	/// </summary>
	IEnumerator FillToAmount(Image img, float desiredVal)
	{
		float startingVal = img.fillAmount;
		float currentFill = img.fillAmount;
		float stepAmount;
		// The step is always positive; the direction comes from comparing the target with
		// startingVal inside the loop.
		stepAmount = (desiredVal > currentFill) ? (desiredVal - currentFill)/10 : (currentFill - desiredVal)/10;

		while (true) {
			if (desiredVal > startingVal)
				currentFill += stepAmount;
			else
				currentFill -= stepAmount;
			
			img.fillAmount = currentFill;

			if (desiredVal < startingVal) {
				if (img.fillAmount - desiredVal < 0.025f)
					break;						
			}

			else {
				if (desiredVal - img.fillAmount < 0.025f)
					break;						
			}
			yield return null;
		}
	}

	/// <summary>
	/// Refreshes everything that depends on selectedBusNum, which must be in 1..9 because it
	/// indexes cost and states minus one. A locked vehicle shows its price and hides Select. An
	/// unlocked one shows "0" and is saved as "Selected Bus", so just browsing past an owned
	/// vehicle changes the saved choice. Several bar coroutines can run at once if the player
	/// clicks quickly.
	/// </summary>
	public void CheckForUnlock()
	{
		if (PlayerPrefs.GetInt ("Bus" + (selectedBusNum), 0) == 0) {
			lockedImg.SetActive (true);
			SelectButton.SetActive (false);

			costText.text = cost [selectedBusNum - 1].ToString ("n0");
		} else {
			lockedImg.SetActive (false);
			SelectButton.SetActive (true);
			costText.text = "0";
			PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);

		}

		StartCoroutine (FillToAmount (Acceleration,states [selectedBusNum-1].GetComponent<StatesHandler> ().accelaration));
		StartCoroutine (FillToAmount (Speed, states [selectedBusNum-1].GetComponent<StatesHandler> ().speed));
		StartCoroutine (FillToAmount (Strength, states [selectedBusNum-1].GetComponent<StatesHandler> ().sterngth));
		StartCoroutine (FillToAmount (Handling, states [selectedBusNum-1].GetComponent<StatesHandler> ().handling));

		// The arrow images are hidden at the ends of the 1..9 range.
		if (selectedBusNum == 1) {
			leftButton.GetComponent<Image> ().enabled = false;

		} else {
			leftButton.GetComponent<Image> ().enabled = true;
		}
		if (selectedBusNum == 9) {
			rightButton.GetComponent<Image> ().enabled = false;
		} else {
			rightButton.GetComponent<Image> ().enabled = true;
		}

		// On truck levels only vehicles 1 to 3 may be chosen; any other vehicle hides Select, even
		// an owned one, and shows the recommendation text instead.
		if (truckLevel) {
			if (selectedBusNum > 0 && selectedBusNum < 4) {
				recomendedText.SetActive (false);
			} else {
				recomendedText.SetActive (true);
				SelectButton.SetActive (false);
			}

		} else {
			recomendedText.SetActive (false);
		}
	}

	/// <summary>
	/// Spends XP cash on the current vehicle when the saved total covers its price. For example,
	/// 5000 cash and a cost of 3000 leaves 2000 saved and marks "BusN" as 1. With too little cash
	/// nothing is saved; CheckForUnlock still runs to redraw the locked state.
	/// </summary>
	public void BuyButtonClicked()
	{
		int cash = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0);
		if (cash >= cost [selectedBusNum - 1]) {
			cash -= cost [selectedBusNum - 1];
			PlayerPrefs.SetInt (GameConstant.Xp_Pref, cash);
			XPText.text = cash.ToString ();
			lockedImg.SetActive (false);
			SelectButton.SetActive (true);
			PlayerPrefs.SetInt ("Bus" + (selectedBusNum), 1);
            CustomAnalytics.logDesignEvent("Buy bus number" + selectedBusNum);
        }
		CheckForUnlock ();
	}

	public void BackButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		menuLiveData.SetActive (true);
		MainMenuScreen.SetActive (true);
		LSSScreen.SetActive (false);
		vehiclestuff.SetActive (false);
		VehicleScreen.SetActive (false);
	}

	/// <summary>
	/// Callback for a failed or cancelled purchase; it only logs for SKU positions 0 to 2 and
	/// changes no state.
	/// </summary>
	public void PurchaseFailed(string Id)
	{
		if (GSSInAppPurchases.instance.SKUS[0].ID.Equals(Id))
		{
					Debug.Log ("######################## Remove Ads InApp Canceled ###########################");
		}
			
		if (GSSInAppPurchases.instance.SKUS[1].ID.Equals(Id))
		{
					Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
			
		if (GSSInAppPurchases.instance.SKUS[2].ID.Equals(Id))
		{
					Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
	}

	public void privacyLink()
	{
        Application.OpenURL("http://studio.example/privacy-policy/");
        CustomAnalytics.logDesignEvent("privacy policy button clicked");

	}

	/// <summary>
	/// Shows the banner. If the "ChartBoastPart" flag is set, it flips "MM_Ad_Call" between 0 and 1
	/// and clears the flag, so the two branches take turns on later visits. It then positions the
	/// level list from saved progress.
	/// </summary>
	void Start ()
	{
		ConsoliGSSUtills.showBanner();
		if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
			if (PlayerPrefs.GetInt ("MM_Ad_Call") == 0) {
				PlayerPrefs.SetInt ("MM_Ad_Call", 1);
			} else {
				Debug.Log ("MM AD Unity");

				PlayerPrefs.SetInt ("MM_Ad_Call", 0);
			}
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}
		LevelsPrefCheck ();
	}

	/// <summary>
	/// Reloads level and cash prefs, then slides to the start vehicle; ShowSelectedBus calls
	/// CheckForUnlock, so the price, stats and arrows are correct once this returns.
	/// </summary>
	public void VehiclePrefsCheck()
	{
		currentLevel = PlayerPrefs.GetInt (GameConstant.currentLevelpref, 1);
		totalLevelsUnlocked = PlayerPrefs.GetInt (GameConstant.unlockLevelsPref, 1);
		selectedlevel = totalLevelsUnlocked - 1;
		XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
		ShowSelectedBus ();
	}

	public void Cash_UI_Update()
	{
		
		XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
	}


	/// <summary>
	/// Scrolls the level list so the newest unlocked level is in view, moving 550 units left per
	/// extra level. For example, 3 unlocked levels put the content at ScrolViewInitPosX - 1100. It
	/// then hides the first totalLevelsUnlocked locks, so Locks needs at least as many entries as
	/// the saved count.
	/// </summary>
	public void LevelsPrefCheck()
	{

		currentLevel = PlayerPrefs.GetInt (GameConstant.currentLevelpref, 1);
		totalLevelsUnlocked = PlayerPrefs.GetInt (GameConstant.unlockLevelsPref, 1);
		RectPos_Parent.GetComponent<RectTransform> ().localPosition = new Vector3 (ScrolViewInitPosX - 550 * (totalLevelsUnlocked-1), -110, 0);
		selectedlevel = totalLevelsUnlocked - 1;

		for(int i=0;i<totalLevelsUnlocked;i++)
		{
			Locks [i].SetActive (false);
		}

		print("Total Levels unlocked : " + totalLevelsUnlocked);
	}



	/// <summary>
	/// Rotates the menu skybox by elapsed time each frame, so the angle grows without bound; the
	/// shader property takes any float. Escape, which is also the Android back key, asks for the
	/// exit interstitial.
	/// </summary>
	void Update()
	{            
		//following code is for sky animation on menu
		RenderSettings.skybox.SetFloat("_Rotation", Time.time);

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
            ConsoliGSSUtills.showExitAd();
        }

	}

	/// <summary>
	/// Toggles the sound flag, its icons and the menu track, and saves the choice as "Sound" so
	/// Awake restores it next launch.
	/// </summary>
	public void SoundFunction ()
	{
		if (PlayerPrefTags.isSoundOn) {
			soundOn.SetActive (false);
			soundOff.SetActive (true);
			MMSound.Stop ();
			PlayerPrefTags.isSoundOn = false;
			PlayerPrefs.SetInt ("Sound", 0);
		} else if (PlayerPrefTags.isSoundOn == false) {
			soundOn.SetActive (true);
			soundOff.SetActive (false);
			MMSound.Play ();
			PlayerPrefTags.isSoundOn = true;
			PlayerPrefs.SetInt ("Sound", 1);
		}
    }

	/// <summary>
	/// Toggles only the music flag and its icons and saves it as "Music". No track is started or
	/// stopped here; the flag gates buttonClickSound across this menu.
	/// </summary>
	public void musicFunction ()
	{
		if (PlayerPrefTags.isMusicOn) {
			PlayerPrefTags.isMusicOn = false;
			musicOn.SetActive (false);
			musicOff.SetActive (true);
			PlayerPrefs.SetInt ("Music", 0);
		} else if (PlayerPrefTags.isMusicOn == false) {
			musicOn.SetActive (true);
			musicOff.SetActive (false);
			PlayerPrefTags.isMusicOn = true;
			PlayerPrefs.SetInt ("Music", 1);
        }
    }

	public void SettingButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		SettingDialogue.SetActive (true);
	}

	public void PlayButtonClicked()
	{		
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		LSSScreen.SetActive (true);
		MainMenuScreen.SetActive (false);
		menuLiveData.SetActive (false);
	}

	public void RateDialogueActive()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		RateDialog.SetActive (true);
	}

	public void RatebuttonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		PlayerPrefs.SetInt("AlreadyRated", 1);
        CustomAnalytics.logDesignEvent("RateUsMenu");
        Application.OpenURL (ConsoliAds.Instance.RateUsURL());
	}

    public void MoreAppsButtonClicked()
    {
        if(PlayerPrefTags.isMusicOn)
            buttonClickSound.Play();
        CustomAnalytics.logDesignEvent("MoreApps");

        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

	public void NotNowButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		HideRateDialog();
	}

	public void neverButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();

		HideRateDialog ();
        ConsoliGSSUtills.sendFeedbackEmail();
	}
	/// <summary>
	/// Each purchase button sends the product ID at a fixed position in
	/// GSSInAppPurchases.instance.SKUS. These positions must match the branches in
	/// PurchaseSuccessful: 0 removes ads, 1 unlocks vehicles, 2 unlocks levels, 3 to 5 add cash, 6
	/// removes damage, 7 doubles time, and 8 unlocks everything.
	/// </summary>
	public void RemoveAdsButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[0].ID);
	}
	public void UnlockEveryThingButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[8].ID);
	}

	public void CashButton_5000()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[3].ID);
	}

	public void CashButton_8000()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[4].ID);
	}
	public void CashButton_12000()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[5].ID);
	}

	public void RemoveDamageClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[6].ID);
	}
	public void DoubleTimeClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[7].ID);
	}

	public void StoreButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();

		CustomAnalytics.logDesignEvent("Store Clicked");
		storeDialogue.SetActive (true);

	}

	/// <summary>
	/// Closes the store and returns to level select, also closing the vehicle screen and the main
	/// menu in case the store was opened from either.
	/// </summary>
	public void StoreDisable()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		
		LSSScreen.SetActive (true);
		VehicleScreen.SetActive (false);
		vehiclestuff.SetActive (false);

        storeDialogue.SetActive (false);
		MainMenuScreen.SetActive (false);
		menuLiveData.SetActive (false);
	}


	/// <summary>
	/// Each SKU is checked separately, so one ID triggers just the branch whose position it
	/// matches. The vehicle unlock writes "Bus1" to "BusN", where N is the number of children under
	/// buses, so that count must match the vehicle numbering. Level unlocks set the count to 10.
	/// Cash products add to the saved XP total and refresh the label. The everything product
	/// repeats the ads, vehicles and levels work, adds 25000 cash, sets both feature flags and
	/// disables every store button.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [0].ID)) {
			PlayerPrefs.SetInt ("Ads", 1);

			ConsoliGSSUtills.removeAds ();
			RemoveAds.SetActive (false);
			removeads.interactable = false;
            CustomAnalytics.logDesignEvent("Remove Ads inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [1].ID)) {
			for (int i = 1; i <= buses.transform.childCount; i++) {
				PlayerPrefs.SetInt ("Bus" + (i), 1);
			}
			unlockedvehicles.interactable = false;
			unlockvehicleButton.SetActive (false);
			lockedImg.SetActive (false);
			PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);

            CustomAnalytics.logDesignEvent("Unlock all vehicles inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [2].ID)) {
			totalLevelsUnlocked = 10;

			for (int i = 0; i < totalLevelsUnlocked; i++) {
				Locks [i].SetActive (false);
			}


			PlayerPrefs.SetInt (GameConstant.unlockLevelsPref, totalLevelsUnlocked);
			unlockedlevel.interactable = false;
			unlocklevelButton.SetActive (false);
            CustomAnalytics.logDesignEvent(" Levels unlocked inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [3].ID)) {
			

			PlayerPrefs.SetInt (GameConstant.Xp_Pref, PlayerPrefs.GetInt (GameConstant.Xp_Pref) + 5000);
			XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
			cash_5000.interactable =false;
            CustomAnalytics.logDesignEvent(" 5000 cash inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [4].ID)) {


			PlayerPrefs.SetInt (GameConstant.Xp_Pref, PlayerPrefs.GetInt (GameConstant.Xp_Pref) + 8000);
			XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
			cash_8000.interactable =false;
            CustomAnalytics.logDesignEvent(" 8000 cash inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [5].ID)) {


			PlayerPrefs.SetInt (GameConstant.Xp_Pref, PlayerPrefs.GetInt (GameConstant.Xp_Pref) + 12000);
			XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
			cash_12000.interactable =false;
            CustomAnalytics.logDesignEvent(" 12000 cash inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [6].ID)) {


			PlayerPrefs.SetInt ("RemoveDamage", 1);
			damage.interactable =false;
            CustomAnalytics.logDesignEvent(" remove damage inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [7].ID)) {			

			PlayerPrefs.SetInt ("DoubleTime", 1);
			doubletime.interactable =false;
            CustomAnalytics.logDesignEvent(" DoubleTime  inapp Purchased");
        }
		if (Id.Equals (GSSInAppPurchases.instance.SKUS [8].ID)) {
			PlayerPrefs.SetInt ("Ads", 1);
			ConsoliGSSUtills.removeAds ();
			RemoveAds.SetActive (false);			
			for (int i = 1; i <= buses.transform.childCount; i++) {
				PlayerPrefs.SetInt ("Bus" + (i), 1);
			}
			lockedImg.SetActive (false);
			PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);

			totalLevelsUnlocked = 10;

			for (int i = 0; i < totalLevelsUnlocked; i++) {
				Locks [i].SetActive (false);
			}


			PlayerPrefs.SetInt (GameConstant.unlockLevelsPref, totalLevelsUnlocked);
			PlayerPrefs.SetInt (GameConstant.Xp_Pref, PlayerPrefs.GetInt (GameConstant.Xp_Pref) + 25000);
			XPText.text = PlayerPrefs.GetInt (GameConstant.Xp_Pref, 0).ToString ("n0");
			PlayerPrefs.SetInt ("DoubleTime", 1);
			PlayerPrefs.SetInt ("RemoveDamage", 1);
			removeads.interactable = false;
			unlockedlevel.interactable = false;
			unlockedvehicles.interactable = false;
			unlockedeverything.interactable = false;
			cash_5000.interactable =false;
			cash_8000.interactable =false;
			cash_12000.interactable =false;
			damage.interactable =false;
			doubletime.interactable =false;
			unlocklevelButton.SetActive (false);
			unlockvehicleButton.SetActive (false);
            CustomAnalytics.logDesignEvent(" unlocked everything   inapp Purchased");
        }
	}

	/// <summary>
	/// Passes this component, which implements IGSSInAppPurchases, with the ID so the purchase
	/// result can come back through PurchaseSuccessful or PurchaseFailed.
	/// </summary>
	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem (id,this);
	}

	void ShowRateDialog()
	{
		HideAll();
	}
	
	/// <summary>
	/// Restores the menu buttons hidden by HideAll before closing the dialog; the remove-ads button
	/// reappears only if "RemoveAds" is not 1.
	/// </summary>
	void HideRateDialog()
	{
		ShowAll();
		RateDialog.SetActive(false);		
	}
	
	void HideAll()
	{
		PlayButton.SetActive(false);
		SettingButton.SetActive(false);		
	}

	public void HideDialogue(GameObject obj)
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		obj.SetActive (false);
	}

	void ShowAll()
	{
		PlayButton.SetActive(true);
		SettingButton.SetActive(true);		
		if (PlayerPrefs.GetInt ("RemoveAds") == 1)
		{
			RemoveAds.SetActive(false);	
		}
		else
		{
			RemoveAds.SetActive(true);				
		}
	}

	/// <summary>
	/// settingsNumber is both the Unity quality level and an index into qualitySettingTick, so it
	/// must be valid for both. Passing false skips expensive changes such as anti-aliasing, which
	/// then wait to be applied. All ticks are cleared before the chosen one is shown, so exactly
	/// one stays visible.
	/// </summary>
	public void setQualitySettings_Manually(int settingsNumber)
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		QualitySettings.SetQualityLevel (settingsNumber,false);
		Debug.Log (settingsNumber);
		for (int i = 0; i < qualitySettingTick.Length; i++) {
			qualitySettingTick [i].gameObject.SetActive (false);
			Debug.Log (settingsNumber);
		}
		qualitySettingTick [settingsNumber].gameObject.SetActive (true);
        CustomAnalytics.logDesignEvent("Quelity setting select");
    }

		public void aboutUsButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
	}
			public void HideaboutUsButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
	}

	public void moreButtonClicked()
	{
        if(PlayerPrefTags.isMusicOn)
            buttonClickSound.Play();

        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
        CustomAnalytics.logDesignEvent("More Game BUtton Clicked");
    }

	/// <summary>
	/// Opens the same vehicle screen as LevelButtonClicked but keeps the truckLevel left by the
	/// last level click, which sets the start vehicle and the 1-to-3 limit.
	/// </summary>
	public void GarageButtonClicked()
	{
		if(PlayerPrefTags.isMusicOn)
			buttonClickSound.Play ();
		vehiclestuff.SetActive (true);
		VehicleScreen.SetActive (true);
		buses.transform.localPosition = new Vector3 (0, 1, 90);

		MainMenuScreen.SetActive (false);
		menuLiveData.SetActive (false);
		CheckBusAwake ();
		VehiclePrefsCheck ();
	}

	/// <summary>
	/// Disables store buttons for products already owned, according to saved prefs, so they cannot
	/// be bought twice. The level unlock counts as owned only when exactly 10 levels are saved. The
	/// vehicles count as owned when Bus2 to Bus9 are all set. When every owned condition holds, all
	/// store buttons are disabled, cash packs included.
	/// </summary>
	public void CheckInapp_Buttons()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			removeads.interactable = false;
			RemoveAds.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("DoubleTime") == 1) {			

			doubletime.interactable =false;
		}

		if (PlayerPrefs.GetInt ("RemoveDamage") == 1) {			

			damage.interactable =false;
		}

		if (PlayerPrefs.GetInt (GameConstant.unlockLevelsPref) == 10) {
			unlockedlevel.interactable =false;
			unlocklevelButton.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("Bus9", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus8", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus7", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus6", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus5", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus4", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus3", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus2", 0) == 1) {

		
			unlockedvehicles.interactable =false;
			unlockvehicleButton.SetActive (false);
		
		}
	
		if (PlayerPrefs.GetInt ("RemoveAds") == 1 && 
			PlayerPrefs.GetInt ("DoubleTime") == 1   && 
			PlayerPrefs.GetInt ("RemoveDamage") == 1 && 
			PlayerPrefs.GetInt (GameConstant.unlockLevelsPref) ==10  && 
			PlayerPrefs.GetInt ("Bus9", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus8", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus7", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus6", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus5", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus4", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus3", 0) == 1 && 
			PlayerPrefs.GetInt ("Bus2", 0) == 1) {

			removeads.interactable = false;
			unlockedlevel.interactable =false;
			unlockedvehicles.interactable =false;
			unlockedeverything.interactable =false;
			cash_5000.interactable =false;
			cash_8000.interactable =false;
			cash_12000.interactable =false;
			damage.interactable =false;
			doubletime.interactable =false;
			unlocklevelButton.SetActive (false);
			unlockvehicleButton.SetActive (false);
		

		}

	}


}
