// The scenes, built in code as their inspectors would hold them: an object for each object that a
// script's field names, with the components that the scripts get from it, and the plain values that only
// a scene holds. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    static readonly Dictionary<string, string> alias = new Dictionary<string, string>();

    public static void Build(string scene)
    {
        alias.Clear();
        switch (scene)
        {
            case "Splash": Splash(); break;
            case "MainMenu": MainMenu(); break;
            case "LevelSelection": LevelSelection(); break;
            case "Loading": Loading(); break;
            case "GamePlay": GamePlay(); break;
            default: Debug.Log("no scene named " + scene); break;
        }
    }

    static void Splash()
    {
        var splash = Add<SplashVideo>("SplashVideo");
        splash.gssSplash = true;
        splash.titanSplash = true;
    }

    static void MainMenu()
    {
        RenderSettings.skybox = new Material { name = "MenuSkybox" };
        Alias("ScrollSound", "scrollSound");
        Alias("Left", "leftButton");
        Alias("Right", "rightButton");
        new GameObject("RectPos_Parent", typeof(RectTransform)).transform.localPosition = new Vector3(0, -110, 0);
        Row("buses", "Vehicle", 9).transform.localPosition = new Vector3(0, 1, 90);
        var menu = Add<MainMenuScript>("MainMenuScript");
        menu.Locks = new GameObject[10];
        menu.states = new GameObject[9];
        menu.qualitySettingTick = new GameObject[3];
        menu.cost = new[] { 0, 2000, 4000, 0, 3000, 5000, 7000, 9000, 12000 };
        Wire(menu);
        for (int i = 0; i < 9; i++)
        {
            var stats = menu.states[i].AddComponent<StatesHandler>();
            stats.sterngth = 0.9f - 0.05f * i;
            stats.speed = 0.3f + 0.07f * i;
            stats.handling = 0.4f + 0.05f * i;
            stats.accelaration = 0.2f + 0.08f * i;
        }
        foreach (string animated in new[] { "PlayButton", "carselection", "rate", "RateLogo", "RateButton", "NotnowButton", "FeedBackButton", "Selectbutton", "Left", "Right", "backButton" })
            Obj(animated, typeof(Animator));
        Obj("Left", typeof(Image));
        Obj("Right", typeof(Image));
        Add<NextAnim>("NextAnim");
        Add<GSSInAppPurchases>("GSSInAppPurchases");
        Hide("VehicleScreen", "vehiclestuff", "SettingDialogue", "RateDialog", "storeDialogue", "loading", "Loading");
    }

    static void Loading()
    {
        var loading = Wire(Add<LoadingScript>("LoadingScript"));
        loading.x = 480;
        loading.y = 320;
        loading.width = 400;
        loading.height = 30;
    }

    static void LevelSelection()
    {
        Alias("GSSInAppPurchases", "gssInApp");
        Row("buses", "Bus", 4);
        Wire(Add<LevelSelectionScript>("LSSScreen"));
        Add<TaxiSelectionScript>("TaxiSelectionScript").cost = new[] { 0, 5000, 10000, 20000 };
        Wire(Add<TaxiSelectionScript>("TaxiSelectionScript"));
        Obj("leftButton", typeof(Image));
        Obj("rightButton", typeof(Image));
        Hide("VehicleScreen", "vehiclestuff", "loading");
    }

    static void GamePlay()
    {
        Alias("Main Camera", "main_cam", "rccCam", "maincmera", "MainCamera", "BusCamera");
        Alias("BUS", "truck", "bus");
        Alias("Car", "car");
        Alias("FinalTruck", "FakeCar2");
        Alias("arrowP", "arrow", "changeTarget");
        Alias("GameplayScript", "gameplayscript");
        Alias("objectiveText", "objectivetext");
        Alias("LandSlide.Warning", "warning");

        // Vehicles 1 to 3 are the BUS, whose model SelectedBus picks; 4 to 9 have an object each.
        GameObject bus = Vehicle("BUS").gameObject;
        bus.AddComponent<VehicleCollisionScript>();
        Child("point", bus, typeof(BoxCollider)).tag = "point";
        foreach (string model in new[] { "Bus1", "Bus2", "Bus3" }) Child(model, bus).SetActive(false);
        var selected = Add<SelectedBus>("BUS");
        selected.ExtraWheels = new GameObject[2];
        selected.ColliderType1 = new GameObject[2];
        selected.ColliderType2 = new GameObject[2];
        Wire(selected);
        foreach (GameObject wheel in selected.ExtraWheels) wheel.AddComponent<MeshRenderer>();
        var main = Add<FinalSelectedBus>("MAIN");
        main.Vehicles = Enumerable.Range(0, 10).Select(i => i <= 3 ? bus.GetComponent<RCC_CarControllerV3>() : Vehicle("Vehicle" + i)).ToArray();
        main.FinalTruck = Vehicle("FinalTruck").gameObject;
        GameObject car = Obj("Car", typeof(Rigidbody), typeof(BoxCollider));
        car.tag = "Car";
        car.GetComponent<Rigidbody>().isKinematic = true;
        Child("PlayerTaxi", car);

        // The car camera: RCC_Camera two parents above it.
        GameObject camera = Child("Main Camera", Child("Pivot", Obj("RCC Camera", typeof(RCC_Camera))),
            typeof(Camera), typeof(AudioListener), typeof(Skybox), typeof(CameraShake), typeof(CameraFollow), typeof(CameraFilterPack_Atmosphere_Rain_Pro_3D));
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 20, 0);
        camera.GetComponent<CameraFilterPack_Atmosphere_Rain_Pro_3D>().enabled = false;
        camera.GetComponent<CameraFollow>().finalTruck = main.FinalTruck.transform;

        Obj("mirror").tag = "mirror";
        Obj("healthBar", typeof(Image)).transform.parent = Obj("HealthBar").transform;
        Child("HandBrakeOff", Obj("handBrakToogle"));
        Child("HandBrakeOn", Obj("handBrakToogle")).SetActive(false);
        Obj("ControlsButton", typeof(Image));
        Obj("sliding_menu", typeof(Animator));
        var gs = Add<GameplayScript>("GameplayScript");
        gs.levelTime = new float[] { 120, 150, 180, 150, 200, 180, 200, 220, 240, 300 };
        gs.levelobj = new[]
        {
            "Drive the truck to the parking.", "Take the bus to the station.", "Load the cargo and deliver it.", "Drive through the rain.",
            "Reach the camp at night.", "Pick up the passenger.", "Take the soldiers to the base.", "Carry the logs to the mill.",
            "Cross the hills before dawn.", "Bring the bus home through the storm."
        };
        gs.controls = new GameObject[2];
        gs.controlsArr = new GameObject[2];
        gs.remainingControls = new GameObject[3];
        gs.Anim_camears = new GameObject[3];
        gs.ArmyTroops = new GameObject[0];
        gs.drumsChild = new GameObject[3];
        gs.drumsChildPos = new Vector3[3];
        gs.drumsChildRot = new Vector3[3];
        gs.woodlogsChild = new GameObject[3];
        gs.woodlogsChildPos = new Vector3[3];
        gs.woodlogsChildRot = new Vector3[3];
        gs.controlHandling = new RCC_Settings();
        Wire(gs);
        foreach (GameObject level in gs.levels) level.SetActive(false);
        for (int i = 0; i < 10; i++) gs.SpownPoint[i].transform.position = new Vector3(100 * i, 0, 0);
        gs.GameOverText.text = "Level Failed";
        Hide("ObjectiveDialog", "pauseDialog", "LevelFailDialog", "LevelCompleteDialog", "loading", "RateUsDialogue", "RewardedVideoDialogue",
            "RewardedVideoDialogue_health", "RewardedVideoDialogue_cargofall", "NotEnoughCash", "inAppDialogue", "inAppDialogue_levelfail",
            "mirror_bg", "drums", "drums_reward", "woodlogs", "woodlogs_reward", "sidecollider_1truck", "sidecollider_2truck", "sidecollider_3truck",
            "Anim_camears0", "Anim_camears1", "Anim_camears2", "brakeslights", "controlsArr0", "controlsArr1", "FinalTruck");

        // The countdown of the time video's dialog; at zero it hides the dialog, its text's parent.
        var timer = Child("RewardTimer", Obj("RewardedVideoDialogue")).AddComponent<RewardTimer>();
        timer.TimerText = Child("RewardTimerText", Obj("RewardedVideoDialogue"), typeof(Text)).GetComponent<Text>();
        timer.TimerVal = 10;
        timer.mm_ss = true;

        Add<CameraShake>("Main Camera");
        Wire(Add<AllEngineSounds>("AllEngineSounds"), 2);
        foreach (AudioSource sound in Add<AllEngineSounds>("AllEngineSounds").engineSounds) sound.Play();
        Wire(Add<GSSInAppPurchases>("GSSInAppPurchases"));
        Wire(Add<ArrowHandlerScript>("arrowP"), 10, "target", "nextTarget").nextTarget.position = new Vector3(50, 0, 0);
        Obj("arrowP.target").transform.position = new Vector3(0, 0, 50);

        // Triggers and their colliders.
        Trigger<ParkingScript>("Destination", "parkingfill").tag = "Destination";
        Trigger<GasFillingHandler>("GasStation", "gasfilling", "gasBar", "animCamera", "xpText");
        Obj("GasStation", typeof(MeshRenderer));
        Hide("GasStation.gasBar", "GasStation.animCamera");
        Trigger<PlayerHealthHandler>("Obstacle");
        Trigger<SetCargoOntrucks>("CargoPoint", "parkingfill", "drums_on_driving_truck", "drums_on_truck2", "glow", "Calling_person");
        Obj("CargoPoint.Calling_person", typeof(Animator));
        Trigger<ObjectDropScript>("Cargo", "objectDrop");
        Obj("Cargo.objectDrop", typeof(AudioSource));
        Obj("hurdle", typeof(BoxCollider)).tag = "hurdle";
        Trigger<StoneHit>("Stone", "explosion");
        Obj("ExplosionSound", typeof(AudioSource));

        Trigger<PassengerPicking>("PickupZone", "parkingfill", "FakeCar", "PassengerPickingCamera", "Passenger", "DropPosition");
        Obj("PickupZone", typeof(MeshRenderer));
        Obj("PickupZone.FakeCar", typeof(Animation)).GetComponent<Animation>().AddClip(new AnimationClip { name = "Take 001", length = 4 }, "Take 001");
        Obj("PickupZone.Passenger", typeof(Animation));
        Obj("PickupZone.DropPosition").transform.position = new Vector3(300, 0, 300);
        Hide("PickupZone.FakeCar", "PickupZone.PassengerPickingCamera", "PickupZone.DropPosition");

        Trigger<SwitchToTruck>("SwitchZone", "parkingfill", "FakeCar", "FinalParking", "playerDot", "closeGate", "openGate", "ParkingCamera");
        Obj("SwitchZone", typeof(MeshRenderer));
        Animator fake = Obj("SwitchZone.FakeCar", typeof(Animator)).GetComponent<Animator>();
        fake.enabled = false;
        fake.clipEndState = "End";
        fake.clipLength = 3;
        Hide("SwitchZone.FakeCar", "SwitchZone.FinalParking", "SwitchZone.playerDot", "SwitchZone.closeGate", "SwitchZone.ParkingCamera");

        Trigger<JointScript>("Trailer", "Front", "Back", "cameraView", "FrontPos", "ParkingPosition");
        Obj("Trailer.Front", typeof(Rigidbody));
        Obj("Trailer.FrontPos").transform.position = new Vector3(500, 0, 20);
        Obj("Joint", typeof(BoxCollider)).tag = "Joint";
        Obj("Chekpoint");
        Hide("Trailer.ParkingPosition");

        foreach (string bar in new[] { "Destination", "GasStation.gasfilling", "CargoPoint", "PickupZone", "SwitchZone" })
            Obj(bar.Contains(".") ? bar : bar + ".parkingfill").GetComponent<Image>().fillAmount = 0;

        // Army boarding: the soldiers walk the first path to the truck's step, the second to the seat.
        PathManager[] paths = { Path("ArmyPath0", new Vector3(0, 0, 0), new Vector3(10, 0, 0)), Path("ArmyPath1", new Vector3(10, 1, 0), new Vector3(10, 1, 5)) };
        GameObject[] soldiers = Enumerable.Range(0, 2).Select(i => Obj("Soldier" + i, typeof(BoxCollider), typeof(splineMove), typeof(Animation))).ToArray();
        foreach (GameObject soldier in soldiers)
        {
            soldier.tag = "ArmyPerson";
            soldier.GetComponent<splineMove>().pathContainer = paths[0];
            soldier.GetComponent<splineMove>().speed = 2;
        }
        Add<ArmySettingInTruck>("ArmyTruck").armyPersons = soldiers;
        Trigger<parkingAtPoint>("ArmyParking", "parkingfill").transform.parent = Obj("ArmyTruck").transform;
        foreach (string part in new[] { "TruckStep", "TruckSeat" })
        {
            var change = Add<NewChangeAnimationInTruck>(part);
            change.paths = paths;
            change.armyPersonsTruck1 = new GameObject[2];
            Trigger<NewChangeAnimationInTruck>(part);
        }
        Obj("TruckStep").tag = "1";
        Obj("TruckSeat").tag = "SetAnim";
        Hide("armyPersonsTruck10", "armyPersonsTruck11");

        // Road events.
        Trigger<LandSliding>("LandSlide", "RockParnet", "Warning");
        for (int i = 0; i < 3; i++) Child("Rock" + i, Obj("LandSlide.RockParnet"), typeof(Rigidbody)).GetComponent<Rigidbody>().isKinematic = true;
        Trigger<LandSlindingTriger>("LandSlideStones", "stones");
        var post = Add<liverCheckPost>("CheckPost");
        post.openClip = new AnimationClip { name = "open", length = 1 };
        post.closeClip = new AnimationClip { name = "close", length = 1 };
        Trigger<liverCheckPost>("CheckPost", "checkpost");
        post.checkpost.AddClip(post.openClip, "open");
        post.checkpost.AddClip(post.closeClip, "close");
        Trigger<RemoveWarning>("WarningEnd");
        Hide("LandSlide.Warning", "LandSlideStones.stones");
        Wire(Add<StopAndStartCar>("StopAndStartCar"));

        // Traffic.
        GameObject traffic = Obj("TrafficCar", typeof(BoxCollider), typeof(splineMove));
        Moving(traffic, "TrafficPath", 5);
        traffic.AddComponent<TrafficAI>().wheels = Enumerable.Range(0, 4).Select(i => Child("TrafficCar.wheel" + i, traffic)).ToArray();
        foreach (GameObject wheel in traffic.GetComponent<TrafficAI>().wheels) wheel.tag = "tyre";
        GameObject traffic2 = Obj("TrafficCar2", typeof(splineMove));
        Moving(traffic2, "TrafficPath2", 5);
        Child("TrafficTrigger", traffic2, typeof(BoxCollider)).AddComponent<Simple_TrafficSystem>().handler =
            Enumerable.Range(0, 2).Select(i => Child("TrafficCar2.tyre" + i, traffic2).AddComponent<moveTyre>()).ToArray();

        // Scenery.
        var weather = Add<WeatherSystem>("Weather");
        weather.weathers = new WeatherSystem.Weather[3];
        Wire(weather, 10, "Rain");
        weather.weathers[2].weatherType = WeatherSystem.WeatherType.Rainy;
        weather.weathers[2].skybox = new Material { name = "RainySky" };
        weather.weathers[2].skyGradient = new Color(0.4f, 0.4f, 0.5f);
        Hide("Weather.Rain");
        var stone = Add<SideStoneMatChange>("SideStone");
        Obj("SideStone", typeof(MeshRenderer));
        stone.dayMat = new Material[1];
        stone.nightMat = new Material[1];
        Wire(stone);
        Wire(Add<PlayinLevel1>("Tutorial"), 10, "image");
        Hide("Tutorial.image");
        Add<TextAnimation>("TypedText").arr = "Drive safely!";
        Wire(Add<TextAnimation>("TypedText"), 10, "MyText");
        Obj("TypedText", typeof(AudioSource));
        Add<RotateCar>("ShowroomCar");
        Add<WheelRotate>("Wheel");
        Add<WheelCollider>("WheelWithCollider").rpm = 45;
        Add<rotateWheel>("WheelWithCollider");
        Add<WheelCollider>("WheelCollider").rpm = 30;
        Wire(Add<RotateWheelUsingWheelCollider>("WheelCollider"), 10, "wheel");
        Add<WheelRoation_ForCar>("CarWheel").speed = 90;
        Add<RotationHelper>("Rotator").duration = 2;
        Add<RotationHelper>("Rotator").rotation = 90;

        // Waypoint paths and the click to place.
        Moving(Obj("Walker", typeof(splineMove), typeof(CameraInputDemo)), "WalkerPath", 2).onStart = false;
        var runner = (minimalMove)Moving(Obj("PathRunner", typeof(minimalMove), typeof(Animator), typeof(PathInputDemo)), "RunnerPath", 2);
        runner.onStart = false;
        runner.orientToPath = minimalMove.OrientToPathType.to3D;
        runner.lookAhead = 0.05f;
        GameObject messenger = Obj("Messenger", typeof(NavMeshAgent), typeof(navMove), typeof(MessageReceiver));
        messenger.GetComponent<navMove>().pathContainer = Path("MessengerPath", new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10));
        Obj("NavTarget").transform.position = new Vector3(-20, 0, 0);
        Obj("ShownObject").SetActive(false);
        Add<UnitySampleAssets.SceneUtils.PlaceTargetWithMouse>("Target");
    }

    static RCC_CarControllerV3 Vehicle(string name)
    {
        GameObject vehicle = Obj(name, typeof(Rigidbody), typeof(BoxCollider), typeof(RCC_CarControllerV3));
        vehicle.tag = "Bus";
        return vehicle.GetComponent<RCC_CarControllerV3>();
    }

    static GameObject Row(string name, string child, int count)
    {
        GameObject row = Obj(name);
        for (int i = 1; i <= count; i++) Child(child + i, row).transform.localPosition = new Vector3(10 * (i - 1), 0, 0);
        return row;
    }

    static PathManager Path(string name, params Vector3[] points)
    {
        var path = Add<PathManager>(name);
        path.waypoints = points.Select((p, i) => { Transform w = Child(name + ".waypoint" + i, path.gameObject).transform; w.position = p; return w; }).ToArray();
        return path;
    }

    static PathMove Moving(GameObject mover, string path, float speed)
    {
        var move = mover.GetComponent<PathMove>();
        move.pathContainer = Path(path, mover.transform.position, mover.transform.position + new Vector3(0, 0, 50), mover.transform.position + new Vector3(50, 0, 50));
        move.speed = speed;
        move.onStart = true;
        return move;
    }

    static T Trigger<T>(string name, params string[] own) where T : Component
    {
        Obj(name, typeof(BoxCollider));
        return Wire(Add<T>(name), 10, own);
    }

    static void Alias(string objectName, params string[] fields) { foreach (string field in fields) alias[field] = objectName; }

    static void Hide(params string[] names) { foreach (string name in names) Obj(name).SetActive(false); }

    /// <summary>The scene's object of that name, or of the name that a field's name stands for; made when missing.</summary>
    static GameObject Obj(string name, params Type[] components)
    {
        string real;
        if (alias.TryGetValue(name, out real)) name = real;
        GameObject go = Engine.Objects.FirstOrDefault(g => g.name == name) ?? new GameObject(name);
        foreach (Type type in components) Get(go, type);
        return go;
    }

    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Obj(name, components);
        go.transform.parent = parent.transform;
        return go;
    }

    static T Add<T>(string name) where T : Component { return (T)Get(Obj(name), typeof(T)); }

    static Component Get(GameObject go, Type type) { return go.GetComponent(type) ?? go.AddComponent(type); }

    /// <summary>
    /// Fills each public field that the scene has not set: an object named after the field (after the owner
    /// and the field, for the fields in own), arrays of length n, blank assets.
    /// </summary>
    static T Wire<T>(T script, int n = 10, params string[] own) where T : Component
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            string name = own.Contains(field.Name) ? script.name + "." + field.Name : field.Name;
            Type type = field.FieldType;
            if (type.IsArray)
            {
                var array = (Array)field.GetValue(script) ?? Array.CreateInstance(type.GetElementType(), n);
                field.SetValue(script, array);
                for (int i = 0; i < array.Length; i++)
                    if (array.GetValue(i) == null) array.SetValue(Make(type.GetElementType(), name + i), i);
            }
            else if (field.GetValue(script) == null) field.SetValue(script, Make(type, name));
        }
        return script;
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(GameObject)) return Obj(name);
        if (typeof(Component).IsAssignableFrom(type)) return Get(Obj(name), type);
        if (type == typeof(string) || type.IsValueType || type.GetConstructor(Type.EmptyTypes) == null) return null;
        object made = Activator.CreateInstance(type);
        var asset = made as UnityEngine.Object;
        if (asset != null) asset.name = name;
        return made;
    }
}
