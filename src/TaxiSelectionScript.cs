/*
 * Runs the bus selection screen. A row of buses slides 10 units per step with iTween, and the
 * chosen index decides whether the select button or a lock image with a price line is shown.
 * Ownership is kept in PlayerPrefs under "Bus" plus the number, and the choice under "Selected
 * Bus". Money can unlock one bus and is earned through rewarded videos, while an in-app purchase
 * unlocks every bus.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaxiSelectionScript : MonoBehaviour, IGSSInAppPurchases {
  public GameObject buses;
  public GameObject rightButton;
  public GameObject leftButton;
  public GameObject loading;
  private int currentLevel;
  private int totalLevelsUnlocked;
  private int selectedlevel;
  public GameObject unlockAllButton;
  public GameObject lockedImg;
  public Text XPText;
  public Text costText;
  public int[] cost;
  public GameObject VideoButton;
  public AudioSource buttonClickSound;
  public AudioSource SSsound;
  /// <summary>
  /// True while a slide tween runs; the nav buttons ignore clicks until the tween's oncomplete
  /// calls updateBusMovingFlag.
  /// </summary>
  private bool isMovingBus;
  /// <summary>
  /// This is 1-based, and the nav arrows are hidden at 1 and 4, which keeps stepping within that
  /// range.
  /// </summary>
  private int selectedBusNum;
  public GSSInAppPurchases gssInApp;
  public GameObject SelectButton;
  public GameObject vehiclestuff;
  public GameObject VehicleScreen;
  public GameObject LSSScreen;

  public void PurchaseFailed(string Id) {
    if (gssInApp.SKUS[0].ID.Equals(Id)) Debug.Log("######################## Remove Ads InApp Canceled ###########################");
    if (gssInApp.SKUS[1].ID.Equals(Id)) Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
  }

  private void OnDisable() {
    // Removes the handler added in OnEnable.
    ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
  }

  /// <summary>
  /// Subscribed here and removed in OnDisable, so the reward is granted only while this screen is
  /// enabled.
  /// </summary>
  private void OnEnable() {
    ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown;
  }

  private void Awake() {
    PlayerPrefs.SetInt("Bus1", 1);
    PlayerPrefs.SetInt(GameConstant.Xp_Pref, 30000);
    selectedBusNum = PlayerPrefs.GetInt("Selected Bus", 1);
    // Only the arrow at the end that matches the saved bus is hidden; a middle bus leaves both
    // arrows visible.
    if (selectedBusNum == 4)
      rightButton.GetComponent<Image>().enabled = false;
    else if (selectedBusNum == 1) leftButton.GetComponent<Image>().enabled = false;
    if (PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1) {
      unlockAllButton.SetActive(false);
      lockedImg.SetActive(false);
    }

    if (PlayerPrefTags.isSoundOn) SSsound.Play();
  }

  private void Start() {
    currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
    totalLevelsUnlocked = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
    selectedlevel = totalLevelsUnlocked - 1;
    var _coins = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 9797979);
    XPText.text = "$ " + _coins.ToString("n0");
    ShowSelectedBus();
  }

  public void VideoButtonClicked() {
    Debug.Log("Show Ad = RewaredVideo_Ads");
    ConsoliGSSUtills.showRewardedVideo();
  }

  /// <summary>
  /// Adds 300 to the stored balance and redraws the label with group separators, so 1200 shows as
  /// "$ 1,200".
  /// </summary>
  public void onRewardedVideoAdShown() {
    Debug.Log("Show Ad = RewaredVideo_Ads Completed Now Reward User");
    PlayerPrefs.SetInt(GameConstant.Xp_Pref, PlayerPrefs.GetInt(GameConstant.Xp_Pref) + 300);
    XPText.text = "$ " + PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0).ToString("n0");
  }

  public void SelectButtonClicked() {
    if (PlayerPrefTags.isMusicOn) buttonClickSound.Play();
    if (selectedlevel + 1 <= totalLevelsUnlocked) {
      loading.SetActive(true);
      SceneManager.LoadScene("GamePlay");
    }
  }

  public void BackButtonClicked() {
    if (PlayerPrefTags.isMusicOn) buttonClickSound.Play();
    LSSScreen.SetActive(true);
    vehiclestuff.SetActive(false);
    VehicleScreen.SetActive(false);
  }

  private void ShowSelectedBus() {
    // Slides from the first bus to the saved one in a single tween; for bus 3 that is x = -10 * 2
    // = -20.
    iTween.MoveBy(buses, iTween.Hash("x", -10 * (selectedBusNum - 1), "time", 1f, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
    CheckForUnlock();
  }

  public void LeftNavButton_OnClick() {
    if (PlayerPrefTags.isMusicOn) buttonClickSound.Play();
    if (isMovingBus) return;
    isMovingBus = true;
    iTween.MoveBy(buses, iTween.Hash("x", 10, "time", 1f, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
    selectedBusNum--;
    if (selectedBusNum == 1) leftButton.GetComponent<Image>().enabled = false;
    if (selectedBusNum == 3) rightButton.GetComponent<Image>().enabled = true;
    CheckForUnlock();
  }

  public void RightNavButton_OnClick() {
    if (PlayerPrefTags.isMusicOn) buttonClickSound.Play();
    if (isMovingBus) return;
    isMovingBus = true;
    iTween.MoveBy(buses, iTween.Hash("x", -10, "time", 1f, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
    selectedBusNum++;
    if (selectedBusNum == 4) rightButton.GetComponent<Image>().enabled = false;
    if (selectedBusNum == 2) leftButton.GetComponent<Image>().enabled = true;
    CheckForUnlock();
  }

  public void UnlockAllBusClick() {
    if (PlayerPrefTags.isMusicOn) buttonClickSound.Play();
    handlerIAPItem(gssInApp.SKUS[1].ID);
  }

  private void updateBusMovingFlag() {
    isMovingBus = false;
  }

  private void CheckForUnlock() {
    // A missing key reads as 0, which means locked. Only an unlocked bus is written back as the
    // selected one, so leaving on a locked bus keeps the last owned choice saved.
    if (PlayerPrefs.GetInt("Bus" + selectedBusNum, 0) == 0) {
      lockedImg.SetActive(true);
      SelectButton.SetActive(false);
      // cost is indexed by selectedBusNum - 1, so it needs at least as many entries as the highest
      // bus number.
      costText.text = "Use $ " + cost[selectedBusNum - 1].ToString("n0") + " to unlock this Bus";
    } else {
      lockedImg.SetActive(false);
      SelectButton.SetActive(true);
      costText.text = string.Empty;
      PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
    }
  }

  public void BuyButtonClicked() {
    var _coins = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0);
    // If the balance is short nothing is spent, and the CheckForUnlock call at the end just
    // redraws the locked state; a balance of 500 against a cost of 800 stays 500.
    if (_coins >= cost[selectedBusNum - 1]) {
      _coins -= cost[selectedBusNum - 1];
      PlayerPrefs.SetInt(GameConstant.Xp_Pref, _coins);
      XPText.text = "$ " + _coins;
      lockedImg.SetActive(false);
      SelectButton.SetActive(true);
      PlayerPrefs.SetInt("Bus" + selectedBusNum, 1);
    }
    CheckForUnlock();
  }

  public void PurchaseSuccessful(string Id) {
    // Marks one key per child of buses as owned, counting from 1, whatever id was bought.
    for (var i = 1; i <= buses.transform.childCount; i++) PlayerPrefs.SetInt("Bus" + i, 1);
    lockedImg.SetActive(false);
    PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
  }

  public void handlerIAPItem(string id) {
    GSSInAppPurchases.PurchaseItem(id, this);
  }
}
