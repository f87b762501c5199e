/*
 * Tests that drive the GamePlay scene through the Play base class, one scenario per test. Each
 * test first writes the PlayerPrefs the scene reads, then starts the scene and sends it string
 * commands: "wait" with a number of seconds, "key" with a key, or an object or script name
 * followed by a method and sometimes a target. Afterwards it reads back active objects, component
 * values, saved prefs and the text log. GS, Level and Playing wrap the shared setup, so most tests
 * begin at level 1 with the objective dialog already dismissed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// GS is read from the static gsh on every access, so it always gives whatever instance is
    /// current after the latest Start or Do.
    /// </summary>
    static GameplayScript GS { get { return GameplayScript.gsh; } }

    /// <summary>
    /// The level and vehicle prefs are written before Start, and LevelSetUp sees their effects
    /// straight after it. The optional commands run as part of the same start.
    /// </summary>
    static void Level(int level, int vehicle = 1, params string[] commands)
    {
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        PlayerPrefs.SetInt("Selected Bus", vehicle);
        Start("GamePlay", commands);
    }

    /// <summary>
    /// Always level 1 with vehicle 1 and the OK click, so the clock is running before the test's
    /// own commands. ClockCountsDownAndFuelDrains relies on this when it checks IsGameStarted.
    /// </summary>
    static void Playing(params string[] commands)
    {
        Level(1, 1, "GameplayScript okButtonClicked");
        Do(commands);
    }

    [Fact]
    public void LevelSetUp()
    {
        // DoubleTime is set before loading; level 4 then reports a totalTime of 300 and disables
        // the doubletime offer button. The level objects count from zero, so level 4 shows
        // levels3.
        PlayerPrefs.SetInt("DoubleTime", 1);
        Level(4, 5);
        Assert.True(Active("levels3") && !Active("levels0") && !Active("levels2") && !Active("levels5"));
        Assert.Equal(300, GS.totalTime);
        Assert.Equal(new Vector3(300, 0, 0).ToString(), Obj("Vehicle5").transform.position.ToString());
        Assert.True(Active("Vehicle5") && !Active("BUS"));
        Assert.True(Active("controlsArr0") && Active("ObjectiveDialog"));
        Assert.Equal("Drive through the rain.", Get<Text>("objectiveText").text);
        Assert.Equal("rainySkyBox", RenderSettings.skybox.name);
        Assert.True(Get<CameraFilterPack_Atmosphere_Rain_Pro_3D>("Main Camera").enabled);
        Assert.True(Get<AudioSource>("rainsound").isPlaying);
        Assert.Equal(600, Get<Camera>("Main Camera").farClipPlane);
        Assert.Contains("level started Level 4", Log);
        Assert.False(Get<Button>("doubletime").interactable);
    }

    [Fact]
    public void TruckLevelWithAVehicleAboveFourPlaysLevelTwo()
    {
        // With 256 of graphics memory, farClipPlane comes out at 250, against 600 in LevelSetUp. A
        // vehicle number above four turns the requested level 3 into level 2 (levels1), which runs
        // 150 seconds.
        SystemInfo.graphicsMemorySize = 256;
        Level(3, 6);
        Assert.Equal(2, GS.levelNumber);
        Assert.True(Active("levels1"));
        Assert.Equal(150, GS.totalTime);
        Assert.Equal(250, Get<Camera>("Main Camera").farClipPlane);
        Assert.Equal("DaySkyBox", RenderSettings.skybox.name);
    }

    [Fact]
    public void LevelThreeOpensWithTheCameraIntroAtNight()
    {
        Level(3);
        Assert.True(Active("Anim_camears2") && !Active("Canvas") && !Active("ObjectiveDialog"));
        Assert.Equal(1, GameConstant.sceneChange);
        Assert.Equal("nightSkyBox", RenderSettings.skybox.name);
        // The intro hides the Canvas, and after 6.5 seconds control passes back to the Canvas and
        // the objective dialog.
        Do("wait 6.5");
        Assert.True(Active("Canvas") && Active("ObjectiveDialog") && !Active("Anim_camears2"));
        Assert.Equal("The truck is out of order. Go and help your fellow.", Get<Text>("ObjectiveText").text);
    }

    [Fact]
    public void ClockCountsDownAndFuelDrains()
    {
        // After 2 seconds "1 : 58" shows, so level 1 starts with 120 seconds. The fuel range means
        // 0.0035 to 0.005 drained in those 2 seconds, about 0.00175 to 0.0025 a second.
        Playing("wait 2");
        Assert.True(GS.IsGameStarted);
        Assert.Equal("1 : 58", Get<Text>("TimeText").text);
        Assert.InRange(Get<Image>("GasFiller").fillAmount, 0.995f, 0.9965f);
        Assert.Equal(Color.white, Get<Text>("TimeText").color);
    }

    [Fact]
    public void UnderTenSecondsTheClockTurnsRedWithAWarning()
    {
        Playing();
        // From 11 seconds, a wait of 1.9 leaves 9.1, displayed as "0 : 09". Below ten, the text
        // turns red and the warning sound plays.
        GS.totalTime = 11;
        Do("wait 1.9");
        Assert.Equal("0 : 09", Get<Text>("TimeText").text);
        Assert.Equal(Color.red, Get<Text>("TimeText").color);
        Assert.True(Get<AudioSource>("warninigSound").isPlaying);
    }

    [Fact]
    public void TheTimeVideoIsOfferedOnceThenTimeRunsOut()
    {
        Playing();
        GS.totalTime = 0.2f;
        // Half a second covers the 0.2 left, so the clock runs out and the time video is offered.
        // Watching it brings totalTime to between 79 and 80.
        Do("wait 0.5");
        Assert.True(Active("RewardedVideoDialogue"));
        Do("GameplayScript WatchVideoClicked_TimeEarn");
        Assert.False(Active("RewardedVideoDialogue"));
        Assert.InRange(GS.totalTime, 79, 80);
        Assert.Contains("load rewarded video 4", Log);
        // On the second run-out the video dialog stays hidden and the fail dialog opens directly,
        // so the offer comes only once per level.
        GS.totalTime = 0.2f;
        Do("wait 0.5");
        Assert.False(Active("RewardedVideoDialogue"));
        Assert.True(Active("LevelFailDialog"));
        Assert.Equal("Time Over!!!", Get<Text>("GameOverText").text);
    }

    [Fact]
    public void DecliningTheTimeVideoEndsTheLevel()
    {
        Playing();
        GS.totalTime = 0.2f;
        // The 0.1-second wait after cross gives the fail dialog time to appear.
        Do("wait 0.5", "GameplayScript cross", "wait 0.1");
        Assert.True(Active("LevelFailDialog"));
        Assert.Equal("Time Over!!!", Get<Text>("GameOverText").text);
    }

    [Fact]
    public void AnEmptyTankEndsTheLevel()
    {
        Playing();
        // Image clamps fillAmount to 0..1, so this near-empty value drains to zero within 0.2
        // seconds.
        Get<Image>("GasFiller").fillAmount = 0.0001f;
        Do("wait 0.2");
        Assert.True(Active("LevelFailDialog") && GS.isGameComplete);
        Assert.Contains("Level 1 ran out fuel", Log);
    }

    [Fact]
    public void AParkingZoneHoldsTheClock()
    {
        Playing("Destination OnTriggerEnter BUS");
        float held = GS.totalTime;
        Do("wait 1");
        // While the bus is inside the Destination trigger, the clock does not move at all.
        Assert.Equal(held, GS.totalTime);
        Do("Destination OnTriggerExit BUS", "wait 1");
        // Once the bus exits, one second of waiting takes about one second off the clock, with a
        // tolerance of 0.1.
        Assert.InRange(GS.totalTime, held - 1.1f, held - 0.9f);
    }

    [Fact]
    public void DrivingControls()
    {
        Playing("key escape");
        // Pausing sets timeScale to 0.01, not to 0.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(Active("pauseDialog"));
        Do("GameplayScript pauseButtonClicked", "GameplayScript resumeButtonClicked");
        // Splitting gives one more piece than there are matches, so subtracting one counts how
        // many interstitials were logged.
        Assert.Equal(1, Log.Split("Pause Interstitial").Length - 1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("pauseDialog"));
        // The first gear click selects reverse: IsForward becomes 0, the mirror shows, the factor
        // becomes -1 and the sprite changes to gearR. The second click switches back to forward.
        Do("GameplayScript GearButtonClicked");
        Assert.Equal(0, Pref("IsForward"));
        Assert.True(Active("mirror") && Active("mirror_bg"));
        Assert.Equal(-1, Get<RCC_MobileButtons>("RCC_MobileButtonshandler")._factor);
        Assert.Equal("gearR", Get<Image>("GearButton").sprite.name);
        Do("GameplayScript GearButtonClicked");
        Assert.True(Pref("IsForward") == 1 && !Active("mirror"));
        // With the hand brake on, the bus rigidbody turns kinematic and the brake sound plays;
        // turning it off makes the body non-kinematic again.
        Do("GameplayScript HandBrakeOn");
        Assert.True(Get<Rigidbody>("BUS").isKinematic && Active("HandBrakeOn") && !Active("HandBrakeOff"));
        Assert.True(Get<AudioSource>("brakesound").isPlaying);
        Do("GameplayScript HandBrakeOff");
        Assert.False(Get<Rigidbody>("BUS").isKinematic);
        // The first click switches to steering-wheel control (controlsArr1). The second brings
        // back controlsArr0 and leaves SelectedControls at 1.
        Do("GameplayScript ControlSelectedButtonClicked");
        Assert.True(Active("controlsArr1") && !Active("controlsArr0") && GS.controlHandling.useSteeringWheelForSteering);
        Do("GameplayScript ControlSelectedButtonClicked");
        Assert.Equal(1, Pref("SelectedControls"));
        Assert.True(Active("controlsArr0"));
        // The bus is tilted to (30, 90, 10), and Respawn keeps only the 90 yaw. The same commands
        // then switch the RCC camera to FPS.
        Obj("BUS").transform.eulerAngles = new Vector3(30, 90, 10);
        Do("GameplayScript Respawn", "GameplayScript changeCamera");
        Assert.Equal(new Vector3(0, 90, 0).ToString(), Obj("BUS").transform.eulerAngles.ToString());
        Assert.Equal(RCC_Camera.CameraMode.FPS, Get<RCC_Camera>("RCC Camera").cameraMode);
        Do("GameplayScript ShowControls");
        Assert.True(Active("TimeBar") && Active("controls0") && Active("remainingControls0"));
        Do("GameplayScript HideControls", "GameplayScript HideTimeBar");
        Assert.False(Active("controls0") || Active("remainingControls0") || Active("TimeBar"));
    }

    [Fact]
    public void ParkingAtTheDestinationCompletesTheLevel()
    {
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 1000);
        // Completion needs more than 3 seconds in the zone, and it has happened by 3.5. After that
        // the bus is kinematic, the Destination object is gone and the unlock count rises to 2.
        Playing("Destination OnTriggerEnter BUS", "wait 3");
        Assert.False(GS.isGameComplete);
        Do("wait 0.5");
        Assert.True(Active("LevelCompleteDialog") && GS.isGameComplete);
        Assert.True(Get<Rigidbody>("BUS").isKinematic);
        Assert.Null(Obj("Destination"));
        Assert.Equal(2, Pref(GameConstant.unlockLevelsPref));
        Assert.False(Active("RateUsDialogue"));
        // 5.5 seconds later the reward has been saved: 1000 plus 300 makes 1300 cash. The camera's
        // AudioListener is also off by then.
        Do("wait 5.5");
        Assert.Equal(1300, Pref(GameConstant.Xp_Pref));
        Assert.Equal("1300", Get<Text>("totalxpText").text);
        Assert.False(Get<AudioListener>("Main Camera").enabled);
        Do("GameplayScript NextButtonClicked");
        Assert.True(Active("inAppDialogue"));
        Do("GameplayScript InappDialogue_Close");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Active("LSSScreen"));
    }

    [Fact]
    public void AFirstLevelCompletedWithNoSavedCashSavesThe300()
    {
        // With no saved cash, 0 plus the 300 reward gives 300. Nine seconds covers both the hold
        // time and the reward delay.
        Playing("Destination OnTriggerEnter BUS", "wait 9");
        Assert.Equal(300, Pref(GameConstant.Xp_Pref));
    }

    [Fact]
    public void TheUnlockCountStopsAtTheTenLevels()
    {
        // Completing level 10 with all 10 already unlocked leaves the count at 10. The main-menu
        // and level-screen videos also leave it at 10, and a fresh MainMenu logs no "Error".
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 10);
        Level(10, 1, "GameplayScript GameComplete");
        Assert.Equal(10, Pref(GameConstant.unlockLevelsPref));
        Start("MainMenu", "MainMenuScript WatchVideoButtonForLevel");
        Start("LevelSelection", "LSSScreen watchVideo");
        Assert.Equal(10, Pref(GameConstant.unlockLevelsPref));
        Start("MainMenu");
        Assert.DoesNotContain("Error", Log);
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothingAndAThirdUnlockAsksForARating()
    {
        // Completing level 1 when 3 are already unlocked keeps the count at 3, yet the rate dialog
        // still opens at that count.
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 3);
        Playing("GameplayScript GameComplete");
        Assert.Equal(3, Pref(GameConstant.unlockLevelsPref));
        Assert.True(Active("RateUsDialogue"));
        Do("GameplayScript RateUsClicked");
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.Contains("open URL market://details", Log);
        Assert.False(Active("RateUsDialogue"));
        Do("GameplayScript DislikeClicked", "GameplayScript NotNowClicked");
        Assert.Contains("[ads] feedback email", Log);
    }

    [Fact]
    public void NextAfterAnEvenLevelRestartAndHome()
    {
        // Next after level 2 with vehicle 4 returns to MainMenu with screenNo set to 1.
        Level(2, 4, "GameplayScript NextButtonClicked");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, GameConstant.screenNo);
        Do("load GamePlay", "GameplayScript restartButtonClicked");
        Assert.Equal("GamePlay", PlayerPrefs.GetString("NextScene"));
        // The count of three comes from the start in Level, the explicit load and the restart.
        Assert.Equal(3, Log.Split("[scene GamePlay]").Length - 1);
        Do("GameplayScript homeButtonClicked");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Active("MainMenuScreen") && !Active("LSSScreen"));
    }

    [Theory]
    [InlineData("TimeOver", "Time Over!!!")]
    [InlineData("Gameover_HitMan", "You Hit A Man!!!")]
    [InlineData("Gameover_HealthLost", "You Lost the health!!!")]
    [InlineData("GameOver", "Level Failed")]
    public void EachFailureShowsTheFailDialogWithItsTitle(string failure, string title)
    {
        // The count of 1 shows that each failure adds one to a FailCount that starts empty. Each
        // failure also stops the gameplay and engine sounds.
        Playing("GameplayScript " + failure);
        Assert.True(Active("LevelFailDialog"));
        Assert.Equal(title, Get<Text>("GameOverText").text);
        Assert.False(Get<AudioSource>("GPSound").isPlaying || Get<AudioSource>("engineSounds0").isPlaying);
        Assert.Equal(1, Pref("FailCount"));
        Assert.Contains("level failed Level 1", Log);
    }

    [Fact]
    public void HittingAManChangesTheNextFailTitleOnceAndTheFailCountCarriesOn()
    {
        // The hitWithMan flag swaps the fail title for one failure only and is reset to 0
        // afterwards. FailCount goes on from 4 to 5.
        PlayerPrefs.SetInt("FailCount", 4);
        PlayerPrefs.SetInt("hitWithMan", 1);
        Playing("GameplayScript ShowGameOverDialog");
        Assert.Equal("You dropped your cargo or you ran over somebody !!!", Get<Text>("GameOverText").text);
        Assert.Equal(0, Pref("hitWithMan"));
        Assert.Equal(5, Pref("FailCount"));
    }

    [Fact]
    public void GameplayVideosRewardGasHealthCashAndCargo()
    {
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 1000);
        Playing();
        Get<Image>("GasFiller").fillAmount = 0.3f;
        // The gas video adds 0.4, taking 0.3 to 0.7, and closes the NotEnoughCash dialog.
        Do("GameplayScript NotEnoughCashDialgueActive", "GameplayScript WatchVideoClicked_GasFilling");
        Assert.Equal(0.7f, Get<Image>("GasFiller").fillAmount);
        Assert.False(Active("NotEnoughCash"));
        Get<Image>("healthBar").fillAmount = 0;
        float time = GS.totalTime;
        // The health video refills the bar to 1 and adds 20 seconds to the clock.
        Do("GameplayScript WatchVideoClicked_PlayerHealth");
        Assert.Equal(1, Get<Image>("healthBar").fillAmount);
        Assert.Equal(time + 20, GS.totalTime);
        // Five seconds after the double-reward video, cash has gone from 1000 to 1300.
        Do("GameplayScript WatchVideoClicked_DoubleReward", "wait 5");
        Assert.Equal(1300, Pref(GameConstant.Xp_Pref));
        Obj("SpownPoint_3rdLevel").transform.position = new Vector3(7, 0, 7);
        // The cargo video moves the bus to SpownPoint_3rdLevel and sets the cargo flags. Precision
        // 0 compares totalTime with time + 35 after rounding both to whole numbers.
        Do("GameplayScript WatchVideoClicked_CargoFall");
        Assert.Equal(new Vector3(7, 0, 7).ToString(), Obj("BUS").transform.position.ToString());
        Assert.True(GS.afterreward_cargofal && !GS.cargofalls);
        Assert.Equal(time + 35, GS.totalTime, 0);
    }

    [Fact]
    public void GameplayOffersGrantNothingUnpaid()
    {
        // Without payment, the unlock pref stays 0 and the scene stays GamePlay. Closing the fail
        // in-app dialog still shows the health-lost title.
        Playing("GameplayScript UnlockAllLevelsClick", "GameplayScript InappDialogueFail_Close");
        Assert.Equal(0, Pref(GameConstant.unlockLevelsPref));
        Assert.Equal("GamePlay", Scene);
        Assert.Equal("You Lost the health!!!", Get<Text>("GameOverText").text);
    }

    [Theory]
    [InlineData("UnlockAllLevelsClick", GameConstant.unlockLevelsPref, 10)]
    [InlineData("RemoveDamageClick", "RemoveDamage", 1)]
    [InlineData("DoubleTimeClicked", "DoubleTime", 1)]
    [InlineData("UnlockAllBusClick", "Bus9", 1)]
    [InlineData("UnlockEveryThingButtonClicked", "RemoveAds", 1)]
    public void EachPaidGameplayOfferIsSavedAndOpensTheLevelScreen(string offer, string key, int value)
    {
        Playing();
        // PayNextPurchase is called just before the offer click, so that offer's purchase is the
        // one paid. The offer then saves its pref and goes to the level screen in MainMenu.
        GSSInAppPurchases.PayNextPurchase();
        Do("GameplayScript " + offer);
        Assert.Equal(value, Pref(key));
        Assert.Equal("MainMenu", Scene);
        Assert.True(Active("LSSScreen"));
    }

    [Fact]
    public void FuelStationFillsTheTankForCash()
    {
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 250);
        // With 250 cash, the second entry and 1.2 seconds of waiting start the filling. The
        // animation camera replaces the Main Camera and the bus is held kinematic.
        Playing("GasStation OnTriggerEnter BUS", "wait 1", "GasStation OnTriggerExit BUS", "GasStation OnTriggerEnter BUS", "wait 1.2");
        Assert.True(Active("GasStation.gasBar") && Active("GasStation.animCamera") && !Active("Main Camera"));
        Assert.True(Get<Rigidbody>("BUS").isKinematic);
        Assert.True(Get<Image>("GasStation.gasfilling").fillAmount > 0);
        float time = GS.totalTime;
        // After 5 more seconds the tank is full to two decimals, and the clock stands 44 to 46
        // seconds above its earlier value. The camera and the rigidbody are restored, and the
        // station's collider and renderer are switched off.
        Do("wait 5");
        Assert.Equal(1, Get<Image>("GasFiller").fillAmount, 2);
        Assert.InRange(GS.totalTime, time + 44, time + 46);
        Assert.True(Active("Main Camera") && !Active("GasStation.animCamera") && !Get<Rigidbody>("BUS").isKinematic);
        Assert.False(Get<BoxCollider>("GasStation").enabled || Get<MeshRenderer>("GasStation").enabled);
        // Two seconds later 100 cash has been taken (250 becomes 150). The clock is 2 seconds
        // lower than before, showing that it runs again.
        Do("wait 2");
        Assert.Equal(150, Pref(GameConstant.Xp_Pref));
        Assert.InRange(GS.totalTime, time + 42, time + 44);
        Assert.False(Active("GasStation.gasBar"));
    }

    [Fact]
    public void FuelStationWithoutCashShowsNotEnoughCash()
    {
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 50);
        // 50 cash is too little, so the NotEnoughCash dialog appears, no filling starts and the
        // cash stays 50. Leaving afterwards must log no "no receiver".
        Playing("GasStation OnTriggerEnter BUS", "wait 3");
        Assert.True(Active("NotEnoughCash"));
        Assert.False(Active("GasStation.gasBar"));
        Assert.Equal(50, Pref(GameConstant.Xp_Pref));
        Do("GasStation OnTriggerExit BUS");
        Assert.DoesNotContain("no receiver", Log);
    }

    [Fact]
    public void DamageOffersTheHealthVideoThenTheInAppDialogWhichFailsTheLevel()
    {
        // One collision takes health from 1 to 0.88, checked to three decimals.
        Playing("Obstacle OnCollisionEnter BUS");
        Assert.Equal(0.88f, Get<Image>("healthBar").fillAmount, 3);
        // At 0.1 health, the next hit offers the health video.
        Get<Image>("healthBar").fillAmount = 0.1f;
        Do("Obstacle OnCollisionEnter BUS");
        Assert.True(Active("RewardedVideoDialogue_health"));
        // After a further hit, the level-fail in-app dialog is not yet shown at 2.4 seconds but is
        // shown by 2.6, and the bus is kinematic by then.
        Do("Obstacle OnCollisionEnter BUS", "wait 2.4");
        Assert.False(Active("inAppDialogue_levelfail"));
        Do("wait 0.2");
        Assert.True(Active("inAppDialogue_levelfail") && Get<Rigidbody>("BUS").isKinematic);
        Do("Obstacle InappDialogue_Close");
        Assert.True(Active("LevelFailDialog") && !Active("inAppDialogue_levelfail"));
        Assert.Equal("You Lost the health!!!", Get<Text>("GameOverText").text);
    }

    [Fact]
    public void RemoveDamageHidesTheHealthBarAndTakesNothing()
    {
        // With RemoveDamage saved, the health bar is hidden, a collision takes nothing off and the
        // damage offer button is disabled.
        PlayerPrefs.SetInt("RemoveDamage", 1);
        Playing("Obstacle OnCollisionEnter BUS");
        Assert.False(Active("HealthBar"));
        Assert.Equal(1, Get<Image>("healthBar").fillAmount);
        Assert.False(Get<Button>("damage").interactable);
    }

    [Fact]
    public void RewardCountdownTicksBlinksAndFailsTheLevelAtZero()
    {
        Playing();
        // With 0.1 seconds left, a 0.2 wait runs the clock out and the bus turns kinematic. The
        // warning sound is stopped here so that its restart on the next tick can be seen.
        GS.totalTime = 0.1f;
        Do("wait 0.2");
        Assert.True(Get<Rigidbody>("BUS").isKinematic);
        Get<AudioSource>("warninigSound").Stop();
        // After 1.05 seconds the reward countdown reads "00:09", so it starts from ten.
        Do("wait 1.05");
        Assert.Equal("00:09", Get<Text>("RewardTimerText").text);
        Assert.True(Get<AudioSource>("warninigSound").isPlaying);
        bool shown = Get<Text>("RewardTimerText").enabled;
        // The timer text switches visibility every half second.
        Do("wait 0.5");
        Assert.NotEqual(shown, Get<Text>("RewardTimerText").enabled);
        // The countdown ends by about 11.25 seconds in total, closing the video dialog and showing
        // the time-over fail.
        Do("wait 9.5");
        Assert.False(Active("RewardedVideoDialogue"));
        Assert.True(Active("LevelFailDialog"));
        Assert.Equal("Time Over!!!", Get<Text>("GameOverText").text);
    }

    [Fact]
    public void RewardCountdownWithNoHealthLeftOpensTheInAppDialog()
    {
        Playing();
        // With no health left, the countdown ends on the in-app dialog instead of the fail dialog.
        Get<Image>("healthBar").fillAmount = 0;
        GS.totalTime = 0.1f;
        Do("wait 11");
        Assert.True(Active("inAppDialogue_levelfail"));
        Assert.False(Active("LevelFailDialog"));
    }
}
