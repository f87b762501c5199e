/*
 * Starts the Splash, MainMenu, LevelSelection and Loading scenes and checks menu flow, saved
 * settings, vehicle browsing and buying, reward videos and store offers through prefs, active
 * objects, button states and the log. Tests seed PlayerPrefs or static GameConstant fields before
 * Start so the values are in place when the scene opens. They then send menu messages by name and
 * read the results. An offer not preceded by GSSInAppPurchases.PayNextPurchase is logged as
 * canceled and grants nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashPlaysTheFirstFlaggedMovieThenLoadsTheMenu()
    {
        // The splash plays GSS.mp4 and never Titan.mp4, and by the time Start returns the scene is
        // MainMenu.
        Start("Splash");
        Assert.Contains("play full screen movie GSS.mp4", Log);
        Assert.DoesNotContain("Titan.mp4", Log);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MenuOpensAsSaved()
    {
        // Three unlocked levels, a bought DoubleTime and ChartBoastPart 1 are saved, and screenNo
        // 1 opens the level screen; the escape key then brings the exit ad.
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 3);
        PlayerPrefs.SetInt("DoubleTime", 1);
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        GameConstant.screenNo = 1;
        Start("MainMenu", "wait 0.5", "key escape");
        Assert.True(Active("RemoveAds") && Active("soundOn") && Active("musicOn") && !Active("soundOff"));
        Assert.True(Get<AudioSource>("MMSound").isPlaying);
        Assert.False(Active("MainMenuScreen"));
        Assert.True(Active("LSSScreen"));
        // The bought DoubleTime offer's button is disabled, while the unbought damage button stays
        // enabled.
        Assert.False(Get<Button>("doubletime").interactable);
        Assert.True(Get<Button>("damage").interactable);
        Assert.Equal(-1100, Obj("RectPos_Parent").GetComponent<RectTransform>().localPosition.x);
        // With 3 levels unlocked, Locks2 is hidden and Locks3 shown, so a lock with an index below
        // the unlocked count is hidden.
        Assert.False(Active("Locks2"));
        Assert.True(Active("Locks3"));
        Assert.Contains("[ads] banner shown", Log);
        // Showing the banner saves MM_Ad_Call 1, and ChartBoastPart goes from 1 back to 0.
        Assert.Equal(1, Pref("MM_Ad_Call"));
        Assert.Equal(0, Pref("ChartBoastPart"));
        // The skybox rotation passes 0.4 within the half second, so it turns while the menu is
        // open.
        Assert.True(RenderSettings.skybox.floats["_Rotation"] > 0.4f);
        Assert.Contains("[ads] exit ad", Log);
    }

    [Fact]
    public void SoundAndMusicTogglesPersistAndGateTheSounds()
    {
        // Toggling both from their defaults saves 0 for Sound and Music and leaves the menu music
        // and the click sound silent.
        Start("MainMenu", "MainMenuScript SoundFunction", "MainMenuScript musicFunction", "MainMenuScript SettingButtonClicked");
        Assert.Equal(0, Pref("Sound"));
        Assert.Equal(0, Pref("Music"));
        Assert.False(Get<AudioSource>("MMSound").isPlaying);
        Assert.False(Get<AudioSource>("buttonClickSound").isPlaying);
        // After a reload the off icons show; toggling again restores both sounds and saves Music
        // 1.
        Do("load MainMenu");
        Assert.True(Active("soundOff") && Active("musicOff"));
        Do("MainMenuScript SoundFunction", "MainMenuScript musicFunction", "MainMenuScript SettingButtonClicked");
        Assert.True(Get<AudioSource>("MMSound").isPlaying);
        Assert.True(Get<AudioSource>("buttonClickSound").isPlaying);
        Assert.Equal(1, Pref("Music"));
    }

    [Fact]
    public void SettingsAndDialogs()
    {
        // Quality level 2 is applied, and only its tick is shown.
        Start("MainMenu", "MainMenuScript SettingButtonClicked", "MainMenuScript setQualitySettings_Manually 2");
        Assert.True(Active("SettingDialogue") && Active("qualitySettingTick2") && !Active("qualitySettingTick0"));
        Assert.Equal(2, QualitySettings.qualityLevel);
        Do("MainMenuScript HideDialogue SettingDialogue", "MainMenuScript RateDialogueActive");
        Assert.False(Active("SettingDialogue"));
        Assert.True(Active("RateDialog"));
        // Rating saves AlreadyRated 1 and opens the store page; NotNow then closes the dialog.
        Do("MainMenuScript RatebuttonClicked", "MainMenuScript NotNowButtonClicked");
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.Contains("open URL market://details", Log);
        Assert.False(Active("RateDialog"));
        // Never closes the dialog, and the more-apps, privacy and more buttons each log their link
        // or email.
        Do("MainMenuScript RateDialogueActive", "MainMenuScript neverButtonClicked", "MainMenuScript MoreAppsButtonClicked", "MainMenuScript privacyLink", "MainMenuScript moreButtonClicked");
        Assert.False(Active("RateDialog"));
        Assert.Contains("[ads] feedback email", Log);
        Assert.Contains("open URL market://search", Log);
        Assert.Contains("privacy-policy", Log);
        Do("MainMenuScript StoreButtonClicked");
        Assert.True(Active("storeDialogue"));
        // Closing the store returns to the level screen, not the main menu.
        Do("MainMenuScript StoreDisable");
        Assert.True(!Active("storeDialogue") && Active("LSSScreen") && !Active("MainMenuScreen"));
        Do("MainMenuScript GarageButtonClicked");
        Assert.True(Active("VehicleScreen") && Active("vehiclestuff") && !Active("menuLiveData"));
    }

    [Fact]
    public void LevelButtonOpensTheVehicleScreenAtTheLevelsFirstVehicle()
    {
        // 1234 cash is shown as "1,234", with a group separator.
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 1234);
        Start("MainMenu", "MainMenuScript PlayButtonClicked");
        Assert.True(Active("LSSScreen") && !Active("MainMenuScreen"));
        // Level 3 is a truck level and scrolls buses to x 0; level 2 is not and scrolls to -30;
        // both are checked 1.2 seconds after the click.
        Do("MainMenuScript LevelButtonClicked 3", "wait 1.2");
        Assert.Equal(3, Pref(GameConstant.currentLevelpref));
        Assert.True(FindMenu().truckLevel);
        Assert.True(Active("VehicleScreen") && !Active("LSSScreen"));
        Assert.Equal(0, Obj("buses").transform.localPosition.x, 3);
        Assert.Equal("1,234", Get<Text>("XPText").text);
        Do("MainMenuScript LevelButtonClicked 2", "wait 1.2");
        Assert.False(FindMenu().truckLevel);
        Assert.Equal(-30, Obj("buses").transform.localPosition.x, 3);
        Do("MainMenuScript BackButtonClicked");
        Assert.True(Active("MainMenuScreen") && !Active("VehicleScreen"));
    }

    static MainMenuScript FindMenu() { return Object.FindObjectOfType<MainMenuScript>(); }

    [Fact]
    public void TheGarageOpensAtTheFirstVehicleOfTheLastLevelChoice()
    {
        // The garage opens at -30, the same as level 2; one step left costs 4,000, and two steps
        // right from there cost 3,000.
        Start("MainMenu", "MainMenuScript GarageButtonClicked", "wait 1.1");
        Assert.Equal(-30, Obj("buses").transform.localPosition.x, 3);
        Do("MainMenuScript LeftNavButton_OnClick", "wait 1.1");
        Assert.Equal("4,000", Get<Text>("costText").text);
        Do("MainMenuScript RightNavButton_OnClick", "wait 1.1", "MainMenuScript RightNavButton_OnClick", "wait 1.1");
        Assert.Equal("3,000", Get<Text>("costText").text);
        Assert.DoesNotContain("Error", Log);
    }

    [Fact]
    public void BrowsingSlidesOnceAtATimeAndBuyingNeedsTheCash()
    {
        // Two right clicks with no wait between them move buses one step only, from -30 to -40,
        // because a click during a slide is ignored.
        Start("MainMenu", "MainMenuScript LevelButtonClicked 2", "wait 1.1", "MainMenuScript RightNavButton_OnClick", "MainMenuScript RightNavButton_OnClick", "wait 1.1");
        Assert.Equal(-40, Obj("buses").transform.localPosition.x, 3);
        Assert.Equal("3,000", Get<Text>("costText").text);
        Assert.True(Active("lockedImg") && !Active("SelectButton"));
        // Selected Bus stays at 4 while the 3,000 vehicle is locked.
        Assert.Equal(4, Pref("Selected Bus"));
        // With 0 cash the purchase fails; with 5000 it leaves 2000 and unlocks and selects Bus5.
        Do("MainMenuScript BuyButtonClicked");
        Assert.Equal(0, Pref("Bus5"));
        Assert.Equal(0, Pref(GameConstant.Xp_Pref));
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 5000);
        Do("MainMenuScript BuyButtonClicked", "wait 0.5");
        Assert.Equal(2000, Pref(GameConstant.Xp_Pref));
        Assert.Equal(1, Pref("Bus5"));
        Assert.Equal(5, Pref("Selected Bus"));
        Assert.True(Active("SelectButton") && !Active("lockedImg"));
        Assert.InRange(Get<Image>("Speed").fillAmount, 0.58f - 0.03f, 0.58f + 0.03f);
    }

    [Fact]
    public void TruckLevelsAllowOnlyTheFirstThreeVehiclesAndTheRowEndsHideAnArrow()
    {
        // On level 1 the left arrow is hidden at the first vehicle; three steps right reach a
        // vehicle with Bus4 pref 1 that still shows the recommended text instead of Select.
        Start("MainMenu", "MainMenuScript LevelButtonClicked 1", "wait 1.1");
        Assert.False(Get<Image>("Left").enabled);
        Assert.True(Active("SelectButton") && !Active("recomendedText"));
        for (int i = 0; i < 3; i++) Do("MainMenuScript RightNavButton_OnClick", "wait 1.1");
        Assert.Equal(1, Pref("Bus4"));
        Assert.True(Active("recomendedText") && !Active("SelectButton"));
        // Five more steps reach the end of the row, where the right arrow is hidden and the left
        // one enabled.
        for (int i = 0; i < 5; i++) Do("MainMenuScript RightNavButton_OnClick", "wait 1.1");
        Assert.False(Get<Image>("Right").enabled);
        Assert.True(Get<Image>("Left").enabled);
    }

    [Fact]
    public void SelectLoadsGameplayWithTheChosenVehicle()
    {
        // Selecting on level 2 loads GamePlay with vehicle 4, so Vehicle4 is active and BUS is
        // not.
        Start("MainMenu", "MainMenuScript LevelButtonClicked 2", "wait 1.1", "MainMenuScript SelectButtonClicked");
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(4, GameConstant.vehicleNo);
        Assert.True(Active("Vehicle4") && !Active("BUS"));
    }

    [Fact]
    public void MenuVideosUnlockALevelOrAddCash()
    {
        // The level video raises the unlocked levels to 2 and hides Locks1; the cash videos add
        // 600, StartWatchVideo adds 300 more, and the levels stay at 2.
        Start("MainMenu", "MainMenuScript WatchVideoButtonForLevel");
        Assert.Equal(2, Pref(GameConstant.unlockLevelsPref));
        Assert.False(Active("Locks1"));
        Do("MainMenuScript WatchVideoButtonForXP", "MainMenuScript VideoButtonClicked");
        Assert.Equal(600, Pref(GameConstant.Xp_Pref));
        Assert.Equal("600", Get<Text>("XPText").text);
        Do("MainMenuScript StartWatchVideo");
        Assert.Equal(900, Pref(GameConstant.Xp_Pref));
        Assert.Equal(2, Pref(GameConstant.unlockLevelsPref));
    }

    [Fact]
    public void UnpaidStoreOffersAreLoggedAsCanceled()
    {
        // With no PayNextPurchase, each offer is refused and logged as canceled, and calling
        // PurchaseSuccessful directly for cash_5000 still leaves all three prefs at 0.
        Start("MainMenu", "MainMenuScript RemoveAdsButtonClicked", "MainMenuScript UnlockAllBusClick", "MainMenuScript CashButton_5000", "MainMenuScript PurchaseSuccessful cash_5000");
        Assert.Contains("refused", Log);
        Assert.Contains("Remove Ads InApp Canceled", Log);
        Assert.Contains("Unlock All(Levels) InApp Canceled", Log);
        Assert.Equal(0, Pref("RemoveAds") + Pref("Bus9") + Pref(GameConstant.Xp_Pref));
    }

    [Theory]
    [InlineData("RemoveAdsButtonClicked", "RemoveAds", 1, "removeads")]
    [InlineData("UnlockAllBusClick", "Bus9", 1, "unlockedvehicles")]
    [InlineData("UnlockAllLevelsClick", GameConstant.unlockLevelsPref, 10, "unlockedlevel")]
    [InlineData("CashButton_5000", GameConstant.Xp_Pref, 5000, "cash_5000")]
    [InlineData("CashButton_8000", GameConstant.Xp_Pref, 8000, "cash_8000")]
    [InlineData("CashButton_12000", GameConstant.Xp_Pref, 12000, "cash_12000")]
    [InlineData("RemoveDamageClicked", "RemoveDamage", 1, "damage")]
    [InlineData("DoubleTimeClicked", "DoubleTime", 1, "doubletime")]
    [InlineData("UnlockEveryThingButtonClicked", GameConstant.Xp_Pref, 25000, "unlockedeverything")]
    public void EachPaidStoreOfferGrantsItsReward(string offer, string key, int value, string button)
    {
        Start("MainMenu");
        // Paying is armed after Start and before the offer, so the offer is granted and its button
        // disabled.
        GSSInAppPurchases.PayNextPurchase();
        Do("MainMenuScript " + offer);
        Assert.Equal(value, Pref(key));
        Assert.False(Get<Button>(button).interactable);
    }

    [Fact]
    public void OwnedOffersStayDisabledOnTheNextVisit()
    {
        Start("MainMenu");
        GSSInAppPurchases.PayNextPurchase();
        // Unlocking everything also removes ads; after the reload, the ads button, unlock buttons
        // and Locks9 stay hidden.
        Do("MainMenuScript UnlockEveryThingButtonClicked", "load MainMenu");
        Assert.Equal(1, Pref("RemoveAds"));
        Assert.False(Active("RemoveAds"));
        Assert.False(Get<Button>("unlockedeverything").interactable);
        Assert.False(Active("unlocklevelButton") || Active("unlockvehicleButton"));
        Assert.False(Active("Locks9"));
        // Only the log after the last MainMenu scene marker is searched, so the banner from the
        // first visit does not count.
        Assert.DoesNotContain("[ads] banner shown", Log.Substring(Log.LastIndexOf("[scene MainMenu]")));
    }

    [Fact]
    public void MenuAnimationEventsStartOneAnother()
    {
        // Each animation event sets start on the animator of the next element; rate has no start
        // parameter at all.
        Start("MainMenu", "NextAnim PlayAnim", "NextAnim CarSelectionAnim", "NextAnim rightleftbuttonanim", "NextAnim LevelBackBtnanim", "NextAnim PlayScrollSound");
        foreach (string name in new[] { "PlayButton", "carselection", "Left", "Right", "backButton" })
            Assert.Equal(true, Get<Animator>(name).parameters["start"]);
        Assert.False(Get<Animator>("rate").parameters.ContainsKey("start"));
        Assert.True(Get<AudioSource>("ScrollSound").isPlaying);
    }

    [Fact]
    public void LevelSelectionHidesUnlockedLocksAndItsVideoUnlocksOneMore()
    {
        // With 2 levels unlocked, Locks1 is hidden and Locks2 shown; the video unlocks a third
        // level.
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 2);
        Start("LevelSelection");
        Assert.True(!Active("Locks1") && Active("Locks2"));
        Assert.True(Get<AudioSource>("MM").isPlaying);
        Do("LSSScreen watchVideo");
        Assert.Equal(3, Pref(GameConstant.unlockLevelsPref));
        Assert.False(Active("Locks2"));
        // The video reloads LevelSelection, so its scene marker appears twice in the log.
        Assert.Equal(2, Log.Split("[scene LevelSelection]").Length - 1);
        Do("LSSScreen LevelButtonClicked 4");
        Assert.Equal(4, Pref(GameConstant.currentLevelpref));
        Assert.True(Active("VehicleScreen") && !Active("LSSScreen"));
        // A second video, sent after going back, raises the unlocked levels to 4.
        Do("TaxiSelectionScript BackButtonClicked", "LSSScreen watchVideo");
        Assert.Equal(4, Pref(GameConstant.unlockLevelsPref));
        Do("LSSScreen BackButtonClicked");
        Assert.True(Active("MainMenuScreen") && Active("menuLiveData"));
    }

    [Fact]
    public void BusSelection()
    {
        // The video here unlocks Bus1 and shows $ 30,300 without reloading the scene, so the
        // marker appears once.
        Start("LevelSelection", "LSSScreen LevelButtonClicked 2", "TaxiSelectionScript VideoButtonClicked");
        Assert.Equal(1, Pref("Bus1"));
        Assert.Equal("$ 30,300", Get<Text>("XPText").text);
        Assert.Equal(1, Log.Split("[scene LevelSelection]").Length - 1);
        Assert.False(Get<Image>("leftButton").enabled);
        Do("TaxiSelectionScript RightNavButton_OnClick", "wait 1.1");
        Assert.Equal("Use $ 5,000 to unlock this Bus", Get<Text>("costText").text);
        Assert.False(Active("SelectButton"));
        // Buying the $5,000 bus leaves 25300 and selects Bus2; the unpaid unlock-all is canceled
        // and leaves Bus4 at 0 until paying is armed.
        Do("TaxiSelectionScript BuyButtonClicked");
        Assert.Equal(25300, Pref(GameConstant.Xp_Pref));
        Assert.Equal(1, Pref("Bus2"));
        Assert.Equal(2, Pref("Selected Bus"));
        Do("TaxiSelectionScript UnlockAllBusClick");
        Assert.Contains("Unlock All(Levels) InApp Canceled", Log);
        Assert.Equal(0, Pref("Bus4"));
        GSSInAppPurchases.PayNextPurchase();
        Do("TaxiSelectionScript UnlockAllBusClick", "TaxiSelectionScript BackButtonClicked");
        Assert.Equal(1, Pref("Bus4"));
        Assert.True(Active("LSSScreen") && !Active("VehicleScreen"));
        Do("TaxiSelectionScript SelectButtonClicked");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void LoadingLoadsTheNextSceneWithAScaledBar()
    {
        // NextScene names the scene that Loading moves on to.
        PlayerPrefs.SetString("NextScene", "MainMenu");
        Start("Loading");
        Assert.Equal("Loading", Scene);
        var loading = Object.FindObjectOfType<LoadingScript>();
        // The bar's rectangle is read straight after Start: x 640, y 360, width about 533.3.
        Assert.Equal(640, loading.x, 3);
        Assert.Equal(360, loading.y, 3);
        Assert.Equal(533.333f, loading.width, 2);
        // After 0.1 seconds the scene is still Loading, and show GUI logs the group rectangle; a
        // second later MainMenu has loaded.
        Do("wait 0.1", "show GUI");
        Assert.Equal("Loading", Scene);
        Assert.Contains("\"group at (373.3, 343.1, 48.0, 33.8)\"", Log);
        Do("wait 1");
        Assert.Equal("MainMenu", Scene);
    }
}
