/*
 * Drives the GamePlay scene through scripted trigger, collision, message and wait commands, and
 * checks what each level event does to objects, prefs, the arrow, the camera and the log. Playing
 * writes the current level pref, starts the scene, waits out the intro and sends okButtonClicked,
 * so most tests begin with a vehicle under control. Assertions then read the scene through the
 * Play helpers, using dotted names such as CargoPoint.glow.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEventTests : Play
{
    /// <summary>
    /// Reads the static GameplayScript.gsh on every access, so assertions see whichever instance
    /// the latest loaded scene holds.
    /// </summary>
    static GameplayScript GS { get { return GameplayScript.gsh; } }

    /// <summary>
    /// The level pref is written before Start so it is already in place when the scene loads; level
    /// 3 waits 6.5 seconds before okButtonClicked, and every other level waits 0.
    /// </summary>
    static void Playing(int level, params string[] commands)
    {
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        Start("GamePlay", level == 3 ? "wait 6.5" : "wait 0", "GameplayScript okButtonClicked");
        Do(commands);
    }

    [Fact]
    public void CargoIsLoadedAtThePointOnLevelThree()
    {
        Playing(3, "CargoPoint OnTriggerEnter point");
        Assert.Equal("Transport the Cargo to their destination", Get<Text>("objectiveText").text);
        // 3.5 seconds after the trigger, loading has finished: the drums, fill and glow markers
        // are hidden, the BUS is frozen, and the arrow targets the next point.
        Do("wait 3.5");
        Assert.False(Active("CargoPoint.drums_on_truck2") || Active("CargoPoint.parkingfill") || Active("CargoPoint.glow"));
        Assert.True(Get<Rigidbody>("BUS").isKinematic && Active("ObjectiveDialog") && Active("sidecollider_1truck"));
        Assert.Equal(Obj("arrowP.nextTarget").transform, Get<ArrowHandlerScript>("arrowP").target);
        // A tenth of a second later the arrow's yaw reads 90 degrees, within a tolerance of 1.
        Do("wait 0.1");
        Assert.Equal(90, Obj("arrowP").transform.eulerAngles.y, 1);
        // Two more seconds bring the drums in and hide the caller, whose Animator still has Isidle
        // set to true.
        Do("wait 2");
        Assert.True(Active("drums") && !Active("CargoPoint.Calling_person"));
        Assert.Equal(true, Get<Animator>("CargoPoint.Calling_person").parameters["Isidle"]);
    }

    [Fact]
    public void CargoLoadingIsOnlyForLevelThree()
    {
        // Level 1 gets the same trigger but keeps the drums on the truck and its own objective
        // text.
        Playing(1, "CargoPoint OnTriggerEnter point", "wait 4");
        Assert.True(Active("CargoPoint.drums_on_truck2"));
        Assert.NotEqual("Transport the Cargo to their destination", Get<Text>("objectiveText").text);
    }

    [Fact]
    public void CargoOnAHurdleEndsTheLevelAndAStoneExplodesTheCar()
    {
        // Cargo touching a hurdle fails the level at once, logs the cause with the level number,
        // and removes the cargo object.
        Playing(1, "Cargo OnTriggerEnter hurdle");
        Assert.True(Active("LevelFailDialog") && Get<AudioSource>("Cargo.objectDrop").isPlaying);
        Assert.Contains("Level 1 ByObjectDrop", Log);
        Assert.Null(Obj("Cargo"));
        // After the reload, two stone hits leave exactly one explosion clone, so a repeated hit
        // does not spawn another.
        Do("load GamePlay", "Stone OnCollisionEnter Car", "Stone OnCollisionEnter Car");
        Assert.True(Get<Rigidbody>("Car").isKinematic && Get<AudioSource>("ExplosionSound").isPlaying);
        Assert.Single(Engine.Objects, g => g.name == "Stone.explosion(Clone)");
        // The fail dialog appears between 1.9 and 2.1 seconds after the explosion.
        Do("wait 1.9");
        Assert.False(Active("LevelFailDialog"));
        Do("wait 0.2");
        Assert.True(Active("LevelFailDialog"));
    }

    [Fact]
    public void PassengerPickUpPlaysTheCutSceneThenPointsToTheDrop()
    {
        // 3.5 seconds into the pickup the cut scene runs, and the fake car and pickup camera
        // replace the taxi, main camera and arrow.
        Playing(1, "PickupZone OnTriggerEnter Car", "wait 3.5");
        Assert.True(Active("PickupZone.FakeCar") && Active("PickupZone.PassengerPickingCamera"));
        Assert.False(Active("PlayerTaxi") || Active("Main Camera") || Active("arrowP"));
        Assert.True(Get<Rigidbody>("Car").isKinematic);
        Assert.Equal("Take 001", Get<Animation>("PickupZone.Passenger").playing);
        // 4.1 seconds later (7.6 in all), control returns, the pickup props are gone, and the
        // arrow points at the drop position.
        Do("wait 4.1");
        Assert.True(Active("PlayerTaxi") && Active("Main Camera") && Active("PickupZone.DropPosition") && Active("ObjectiveDialog"));
        Assert.False(Active("PickupZone.FakeCar") || Active("PickupZone.Passenger") || Get<Rigidbody>("Car").isKinematic);
        Assert.Equal(Obj("PickupZone.DropPosition").transform, Get<ArrowHandlerScript>("arrowP").target);
        // Any one of these four lines is accepted as the objective text.
        Assert.Contains(Get<Text>("objectiveText").text, new[] { "She needs to catch her flight so Hurry Up!!!", "Hurry Up!!! Drive her to the Airport",
            "Drive the lady to the Airport so she can Catch her flight on time.", "Let's Drive to the Airport and Drop the Lady on time" });
        Assert.Null(Obj("PickupZone"));
        Assert.DoesNotContain("no receiver", Log);
    }

    [Fact]
    public void LeavingThePickUpZoneEmptiesItsBar()
    {
        // The car leaves after 2 seconds; 2 seconds later the fill image is back at 0 and the taxi
        // is still active.
        Playing(1, "PickupZone OnTriggerEnter Car", "wait 2", "PickupZone OnTriggerExit Car", "wait 2");
        Assert.Equal(0, Get<Image>("PickupZone.parkingfill").fillAmount);
        Assert.True(Active("PlayerTaxi"));
    }

    [Fact]
    public void TruckSwitchHandsTheLevelToTheFinalTruck()
    {
        // 3.5 seconds after the switch trigger the parking shot shows; at 7.1 seconds the final
        // truck takes over, the gate closes and CheckPointStatus becomes 1.
        Playing(1, "SwitchZone OnTriggerEnter Car", "wait 3.5");
        Assert.True(Active("SwitchZone.FakeCar") && Active("SwitchZone.ParkingCamera") && !Active("Car"));
        Do("wait 3.6");
        Assert.True(Active("FinalTruck") && Active("SwitchZone.closeGate") && Active("SwitchZone.FinalParking") && !Active("SwitchZone.openGate"));
        Assert.False(Active("SwitchZone") || Active("SwitchZone.FakeCar"));
        Assert.Equal(1, Pref("CheckPointStatus"));
        // GS.BUS and slot 1 of the selected vehicles both refer to the final truck.
        Assert.Same(Obj("FinalTruck"), GS.BUS);
        Assert.Same(Obj("FinalTruck"), FinalSelectedBus.Sbh.Vehicles[1].gameObject);
        // With the truck moved to (40, 0, 40), HandBrakeOn leaves the main camera at (40, 5, 30),
        // which is 5 above and 10 back on z. Positions are compared through ToString, which rounds
        // to a few decimals.
        Obj("FinalTruck").transform.position = new Vector3(40, 0, 40);
        Do("wait 0.1", "GameplayScript HandBrakeOn");
        Assert.Equal(new Vector3(40, 5, 30).ToString(), Obj("Main Camera").transform.position.ToString());
        Assert.True(Get<Rigidbody>("FinalTruck").isKinematic);
        Assert.DoesNotContain("no receiver", Log);
    }

    [Fact]
    public void TrailerHitchAndGoOn()
    {
        // Selected Bus is set to 4 before Playing, which is why Vehicle4 appears below.
        PlayerPrefs.SetInt("Selected Bus", 4);
        Playing(1, "Trailer OnTriggerEnter Joint");
        // Hitching hides the trailer's front and back parts, freezes the front, and parks it at
        // (500, 0, 20).
        Assert.False(Active("Trailer.Front") || Active("Trailer.Back"));
        Assert.True(Get<Rigidbody>("Trailer.Front").isKinematic);
        Assert.Equal(new Vector3(500, 0, 20).ToString(), Obj("Trailer.Front").transform.position.ToString());
        Assert.True(Active("FinalTruck") && Active("ObjectiveDialog") && GS.isTrailerAttached);
        Assert.Equal("Transport the millitary supplies to the destination", Get<Text>("objectiveText").text);
        Assert.Null(Obj("Chekpoint"));
        Assert.Equal(0, Pref("IsForward"));
        Do("GameplayScript HandBrakeOn");
        Assert.True(Get<Rigidbody>("Vehicle4").isKinematic);
        // A second Joint trigger followed by GoOn keeps IsForward at 0, shows the trailer camera
        // view and parking spot, and makes slot 4 the final truck that the camera follows.
        Do("Trailer OnTriggerEnter Joint", "Trailer GoOn", "wait 0.1");
        Assert.Equal(0, Pref("IsForward"));
        Assert.True(Active("Trailer.cameraView") && Active("Trailer.ParkingPosition"));
        Assert.Equal(1, Pref("CheckPointStatus"));
        Assert.Same(Obj("FinalTruck"), FinalSelectedBus.Sbh.Vehicles[4].gameObject);
        Assert.Same(Obj("FinalTruck").transform, Get<CameraFollow>("Main Camera").target);
        Assert.DoesNotContain("Error", Log);
    }

    [Fact]
    public void SoldiersBoardTheTruck()
    {
        // On level 7, 3.5 seconds after the BUS enters the army parking, the zone is gone and
        // every soldier plays walk; a second later Soldier0 is between x 1 and 3.
        Playing(7, "ArmyParking OnTriggerEnter BUS", "wait 3.5");
        Assert.False(Active("ArmyParking"));
        Assert.True(Get<ArmySettingInTruck>("ArmyTruck").armyPersons.All(p => p.GetComponent<Animation>().playing == "walk"));
        Do("wait 1");
        Assert.InRange(Obj("Soldier0").transform.position.x, 1, 3);
        // The step trigger switches Soldier0 to climb; 0.4 seconds after Soldier1's step, both
        // walk on ArmyPath1.
        Do("TruckStep OnTriggerEnter Soldier0");
        Assert.Equal("climb", Get<Animation>("Soldier0").playing);
        Do("wait 0.1", "TruckStep OnTriggerEnter Soldier1", "wait 0.3");
        foreach (string soldier in new[] { "Soldier0", "Soldier1" })
        {
            Assert.Equal(Obj("ArmyPath1").GetComponent<SWS.PathManager>(), Get<SWS.splineMove>(soldier).pathContainer);
            Assert.Equal("walk", Get<Animation>(soldier).playing);
        }
        // The seat triggers hide the walking soldiers and show armyPersonsTruck10 and
        // armyPersonsTruck11.
        Do("TruckSeat OnTriggerEnter Soldier0", "TruckSeat OnTriggerEnter Soldier1");
        Assert.False(Active("Soldier0") || Active("Soldier1"));
        Assert.True(Active("armyPersonsTruck10") && Active("armyPersonsTruck11"));
    }

    [Fact]
    public void RoadEvents()
    {
        // Without Playing, the car stays kinematic until okButtonClicked frees it.
        Start("GamePlay", "wait 0.5");
        Assert.True(Get<Rigidbody>("Car").isKinematic);
        Do("GameplayScript okButtonClicked", "wait 0.1");
        Assert.False(Get<Rigidbody>("Car").isKinematic);
        // The camera's rest position is saved to show that the landslide moves it and that it is
        // back within a second.
        Vector3 rest = Obj("Main Camera").transform.localPosition;
        Do("LandSlide OnTriggerEnter Car", "wait 0.1");
        Assert.True(Active("LandSlide.Warning"));
        Assert.Contains("[device] vibrate", Log);
        Assert.False(Get<Rigidbody>("Rock2").isKinematic);
        Assert.Null(Obj("LandSlide"));
        Assert.NotEqual(rest.ToString(), Obj("Main Camera").transform.localPosition.ToString());
        Do("wait 1");
        Assert.Equal(rest.ToString(), Obj("Main Camera").transform.localPosition.ToString());
        // The check post plays open when the BUS enters and close when it leaves; WarningEnd hides
        // the warning and removes itself.
        Do("LandSlideStones OnTriggerEnter BUS", "CheckPost OnTriggerEnter BUS");
        Assert.True(Active("LandSlideStones.stones"));
        Assert.Equal("open", Get<Animation>("CheckPost.checkpost").playing);
        Do("CheckPost OnTriggerExit BUS", "WarningEnd OnTriggerEnter Car", "BUS OnTriggerEnter point");
        Assert.Equal("close", Get<Animation>("CheckPost.checkpost").playing);
        Assert.False(Active("LandSlide.Warning"));
        Assert.Null(Obj("WarningEnd"));
        Assert.Contains("Colliding with pointer", Log);
    }

    [Fact]
    public void TrafficStopsForTheBusAndGoesOnWhenClear()
    {
        // A traffic car that the BUS enters stops with its wheel still; after the exit it stays
        // put for 0.4 seconds and is moving again by 0.7.
        Start("GamePlay", "wait 1", "TrafficCar OnTriggerEnter BUS", "wait 0.1");
        Vector3 stopped = Obj("TrafficCar").transform.position;
        Vector3 wheel = Obj("TrafficCar.wheel0").transform.localEulerAngles;
        Do("wait 1");
        Assert.Equal(stopped.ToString(), Obj("TrafficCar").transform.position.ToString());
        Assert.Equal(wheel.ToString(), Obj("TrafficCar.wheel0").transform.localEulerAngles.ToString());
        Do("TrafficCar OnTriggerExit BUS", "wait 0.4");
        Assert.Equal(stopped.ToString(), Obj("TrafficCar").transform.position.ToString());
        Do("wait 0.3");
        Assert.NotEqual(stopped.ToString(), Obj("TrafficCar").transform.position.ToString());
        Assert.NotEqual(wheel.ToString(), Obj("TrafficCar.wheel0").transform.localEulerAngles.ToString());

        // TrafficCar2 waits, tyre held, while the BUS is inside TrafficTrigger, and it moves again
        // within 2.1 seconds of the exit.
        Do("TrafficTrigger OnTriggerEnter BUS", "wait 0.6");
        Vector3 waiting = Obj("TrafficCar2").transform.position;
        float tyre = Obj("TrafficCar2.tyre0").transform.eulerAngles.z;
        Do("wait 1");
        Assert.Equal(waiting.ToString(), Obj("TrafficCar2").transform.position.ToString());
        Assert.Equal(tyre, Obj("TrafficCar2.tyre0").transform.eulerAngles.z);
        Do("TrafficTrigger OnTriggerExit BUS", "wait 2.1");
        Assert.NotEqual(waiting.ToString(), Obj("TrafficCar2").transform.position.ToString());
    }
}
