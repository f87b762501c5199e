/*
 * Runs the level-selection screen. On start it plays menu music if sound is on, reads the current
 * and unlocked level counts from prefs, and hides one lock per unlocked level. A level button
 * saves that level as current and switches to the vehicle screen; the back button returns to the
 * main menu. While the screen is enabled, a finished rewarded ad raises the unlocked count by one,
 * up to 10, and reloads the scene so Start hides the new lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    public GameObject[] Locks;
    public AudioSource buttonClickSound;
    public AudioSource MM;
    public GameObject loading;
    public GameObject MainMenuScreen;
    public GameObject LSSScreen;
    public GameObject VehicleScreen;
    public GameObject vehiclestuff;

	public GameObject menuLiveData;
    public int currentLevel;
    public int totalLevelsUnlocked;
	public int selectedlevel;

    
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= videoAdShown;
    }
    /// <summary>
    /// Added in OnEnable and removed in OnDisable, so a rewarded ad unlocks levels here while the
    /// screen shows.
    /// </summary>
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent += videoAdShown;

    }

    void Start()
    {

        if (PlayerPrefTags.isSoundOn)
        {
            MM.Play();
        }
        currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref,1);
        totalLevelsUnlocked = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
        // Defaults to the index of the last unlocked level, for example 3 unlocked gives 2.
        selectedlevel = totalLevelsUnlocked - 1;
        // Locks[0] belongs to level 1.
        for (int i = 0; i < totalLevelsUnlocked && i < Locks.Length; i++)
        {
            Locks[i].SetActive(false);
        }
        print("Total Levels unlocked : " + totalLevelsUnlocked);
    }

    public void watchVideo()
    {
        ConsoliGSSUtills.showRewardedVideo();
    }

    public void videoAdShown()
    {
        Debug.Log(currentLevel + 1);
        int g = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
        // At 10 the count stays at 10, but it is still saved and the scene still reloads.
        if (g < 10)
            g = g + 1;
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, g);
        Debug.Log(g);
        Application.LoadLevel("LevelSelection");
        Debug.Log(g);
    }
    public void BackButtonClicked()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
		menuLiveData.SetActive (true);
        MainMenuScreen.SetActive(true);
        LSSScreen.SetActive(false);
    }



	public void LevelButtonClicked(int levelno)
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
		// The button's number is saved as the current level, which the vehicle screen and gameplay
		// read later.
		selectedlevel = levelno;
		PlayerPrefs.SetInt (GameConstant.currentLevelpref, selectedlevel);
        vehiclestuff.SetActive(true);
        LSSScreen.SetActive(false);
        VehicleScreen.SetActive(true);
    }
}
