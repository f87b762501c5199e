/*
 * Plays the GamePlay and MainMenu scenes through Player commands and checks scene objects, prefs,
 * log text and the Utilss screen helpers. Each test inherits a fresh player from Play. Prefs set
 * before Start or before a load command steer what the scene builds, and waits advance time before
 * the checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
    [Fact]
    public void SceneryFollowsTheWeatherTheLevelAndTheSelectedBus()
    {
        // Set before Start so the scene is built with bus 2, which is why Bus2 and ColliderType20
        // are expected active and the others off.
        PlayerPrefs.SetInt("Selected Bus", 2);
        Start("GamePlay", "wait 0.1");
        Assert.Equal("RainySky", Get<Skybox>("Main Camera").material.name);
        Assert.True(Active("Weather.Rain"));
        Do("show RenderSettings");
        Assert.Contains("ambientSkyColor=RGBA(0.4, 0.4, 0.5, 1)", Log);
        Assert.Equal("dayMat0", Get<MeshRenderer>("SideStone").materials[0].name);
        Assert.True(Active("Bus2") && !Active("Bus1") && !Active("ColliderType10") && Active("ColliderType20"));
        Assert.False(Get<MeshRenderer>("ExtraWheels0").enabled);
        // Level 3 with bus 3, applied by the reload below, swaps the side stone to the night
        // material and the colliders to type 10.
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, 3);
        PlayerPrefs.SetInt("Selected Bus", 3);
        Do("load GamePlay", "wait 0.1");
        Assert.Equal("nightMat0", Get<MeshRenderer>("SideStone").materials[0].name);
        Assert.True(Active("Bus3") && Active("ColliderType10") && !Active("ColliderType20"));
    }

    [Fact]
    public void TheTutorialHintShowsOnTheFirstStartsOnly()
    {
        Start("GamePlay");
        Assert.True(Active("Tutorial.image"));
        Do("wait 3.1");
        Assert.False(Active("Tutorial.image"));
        Do("load GamePlay", "load GamePlay", "wait 3.1");
        Assert.False(Active("Tutorial.image"));
        // Four starts in all leave OnceAnim at 3, and the hint stays hidden.
        Do("load GamePlay");
        Assert.Equal(3, Pref("OnceAnim"));
        Assert.False(Active("Tutorial.image"));
    }

    static Vector3 Angles(string name) { return Obj(name).transform.eulerAngles; }

    static Vector3 Turned(string name, Vector3 before)
    {
        Vector3 d = Angles(name) - before;
        // Wraps each axis difference into [0, 360) so a turn across the 360 seam still counts
        // forward; before 350 and after 20 gives -330 + 360 = 30.
        return new Vector3((d.x + 360) % 360, (d.y + 360) % 360, (d.z + 360) % 360);
    }

    [Fact]
    public void TextIsTypedAndThingsTurn()
    {
        Start("GamePlay", "wait 0.45");
        Assert.Equal("Drive", Get<Text>("TypedText.MyText").text);
        Assert.Equal(0.1f, Get<AudioSource>("TypedText").volume);
        Vector3 car = Angles("ShowroomCar"), wheel = Angles("Wheel"), collider = Angles("WheelWithCollider"), carWheel = Angles("CarWheel"),
            rotator = Angles("Rotator"), driven = Angles("WheelCollider.wheel");
        Do("wait 1");
        // Turns over one second, compared to one decimal place.
        Assert.Equal(25, Turned("ShowroomCar", car).y, 1);
        Assert.Equal(200, Turned("Wheel", wheel).x, 1);
        Assert.Equal(270, Turned("WheelWithCollider", collider).x, 1);
        Assert.Equal(90, Turned("CarWheel", carWheel).x, 1);
        Assert.Equal(45, Turned("Rotator", rotator).x, 1);
        Assert.Equal(180, Turned("WheelCollider.wheel", driven).x, 1);
        // Another 0.034 s turns the driven wheel 6 degrees more, from 180 to 186.
        Do("wait 0.034");
        Assert.Equal(186, Turned("WheelCollider.wheel", driven).x, 1);
        Do("wait 1.5");
        Assert.Equal(114, Turned("Rotator", rotator).x, 0);
    }

    [Fact]
    public void WaypointPaths()
    {
        Start("GamePlay", "wait 1", "show GUI");
        // After a second with no input, the walker's tween is paused and the walker is still at
        // the origin.
        Assert.True(Get<SWS.splineMove>("Walker").tween.isPaused);
        Assert.Contains("label \"Welcome to this customized input example\" at (1150.0, 370.0, 110.0, 90.0)", Log);
        Assert.Equal(Vector3.zero.ToString(), Obj("Walker").transform.position.ToString());
        // Holding up for 1 s moves the walker 2 units along z.
        Do("Walker ShowInformation On the way", "key up", "wait 1");
        Assert.Equal("On the way", Get<CameraInputDemo>("Walker").infoText);
        Assert.Equal(new Vector3(0, 0, 2).ToString(), Obj("Walker").transform.position.ToString());
        // One second of right input gives progress 0.1 at z = 10. Half a second of left then
        // brings it back to z = 5, facing 180 with Speed 0.
        Do("key right 1");
        Assert.Equal(0.1f, Get<PathInputDemo>("PathRunner").progress, 3);
        Assert.Equal(new Vector3(0, 0, 10).ToString(), Obj("PathRunner").transform.position.ToString());
        Assert.Equal(2f, Get<Animator>("PathRunner").parameters["Speed"]);
        Do("key left 0.5", "wait 0.1");
        Assert.Equal(new Vector3(0, 0, 5).ToString(), Obj("PathRunner").transform.position.ToString());
        Assert.Equal(180, Obj("PathRunner").transform.eulerAngles.y, 0);
        Assert.Equal(0f, Get<Animator>("PathRunner").parameters["Speed"]);
        // Each command gives an object, a method and its argument text.
        Do("Messenger PrintText hello there", "Messenger RotateSprite 45", "Messenger ActivateForTime ShownObject", "Messenger SetDestination NavTarget");
        Assert.Contains("hello there", Log);
        Do("show Messenger");
        Assert.Contains("rotation (0.00, 45.00, 0.00)", Log);
        Assert.True(Active("ShownObject"));
        // By 7 s the shown object is off again and the agent has reached NavTarget.
        Do("wait 7");
        Assert.False(Active("ShownObject"));
        Assert.Equal(Obj("NavTarget").transform.position.ToString(), Obj("Messenger").transform.position.ToString());
        Do("wait 4");
        Assert.Equal(1.5f, Get<UnityEngine.AI.NavMeshAgent>("Messenger").speed);
    }

    [Fact]
    public void ALeftClickPlacesTheTargetOnTheGround()
    {
        // Screen point (740, 460) lands on the ground at (10, 1.5, 10), and the target stays there
        // after a further 0.1 s.
        Start("GamePlay", "click 740 460");
        Assert.Equal(new Vector3(10, 1.5f, 10).ToString(), Obj("Target").transform.position.ToString());
        Do("wait 0.1");
        Assert.Equal(new Vector3(10, 1.5f, 10).ToString(), Obj("Target").transform.position.ToString());
    }

    [Fact]
    public void ScreenHelpers()
    {
        // At 1920 × 1080 the expected values put 480 and 320 at the middle of the screen. 11.85
        // and 8.44 equal 10 times and 10 divided by 1.1852, which is the aspect 1.7778 over 1.5.
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, Utilss.getX(480), 3);
        Assert.Equal(540, Utilss.getY(320), 3);
        Assert.Equal(11.85f, Utilss.getMultiResX(10), 2);
        Assert.Equal(8.44f, Utilss.getMultiResY(10), 2);
        Assert.Equal(Utilss.getX(96), Utilss.percX(96));
        Assert.Equal(Utilss.getY(64), Utilss.percY(64));
        Assert.Equal(11.85f, Utilss.getVector3(new Vector3(10, 3, 0)).x, 2);
        var sign = new GameObject("Sign");
        sign.transform.localScale = new Vector3(1, 2, 1);
        sign.transform.localPosition = new Vector3(10, 5, 0);
        // Only x of scale and position is scaled: 1 becomes about 1.19 and 10 becomes 11.85, while
        // y stays 2 and 5.
        Utilss.makeMultiresObject(sign.transform);
        Assert.Equal(new Vector3(1.19f, 2, 1).ToString(), sign.transform.localScale.ToString());
        Assert.Equal(11.85f, sign.transform.localPosition.x, 2);
        Assert.Equal(5, sign.transform.localPosition.y);
        Assert.Equal(1.69f, Utilss.getMultiObjectY(sign.transform), 2);
        Assert.Equal(Utilss.getMultiObjPosX(10), Utilss.getMultiResX(10));
        Assert.True(Utilss.isInternetConnected());
        // Default reachability counts as connected; setting it to NotReachable flips the result.
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Utilss.isInternetConnected());
        // Escape reads as pressed right after the key command and no longer after 0.1 s.
        Start("MainMenu", "key escape");
        Assert.True(new Utilss().isBackKeyPressed());
        Do("wait 0.1");
        Assert.False(new Utilss().isBackKeyPressed());
    }
}
