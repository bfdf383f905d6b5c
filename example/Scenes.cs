// The start's scenes. The engine would load them from scene files, which are not written here: each
// builder makes the objects, adds the game's own components and wires their fields as the scripts say.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both builders are run by Engine.Load, which first empties the object list. Each builder refills
/// the static fields it uses, so show reads the objects of the scene just built.
/// </summary>
public static class Scenes
{
    /// <summary>The loaded scene's buttons: the public method each one calls and the component it is wired to.</summary>
    public static readonly Dictionary<string, MonoBehaviour> buttons = new Dictionary<string, MonoBehaviour>();

    // What the screen shows, for the show command.
    public static GameObject loader, hana, pickupCylinder, dropOffCylinder, emptyPanal, tankFullText;
    public static GameObject[] panals, streets;
    /// <summary>
    /// numbers[s][n] is number n + 1 of street s + 1; the same Transforms go to StreetNumHandler,
    /// one row per street.
    /// </summary>
    public static Transform[][] numbers;
    public static Transform bus, fan;
    /// <summary>
    /// One station Transform per gas station, in the order they are built; TowardsPump gets this
    /// same array.
    /// </summary>
    public static Transform[] pumps;
    public static DirctionArrow arrow;
    public static RCC_CarControllerV3 car;
    public static Text kmhLabel, cashText, timeText, loaderText;
    public static Slider loaderSlider;
    public static Slider[] fuelSliders;
    public static AudioSource music;

    public static void Register()
    {
        // Index 0 is the menu, which Launch loads, and index 1 is the game, which Drive and show
        // treat as the scene with a bus.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
    }

    static void Menu()
    {
        // The dictionary is static, so without this the previous scene's components would still
        // answer taps.
        buttons.Clear();
        // The loader starts hidden, and the slider and text made as its children are hidden with
        // it.
        loader = Panal("Loader");
        LevelLoader levelLoader = Make("Level loader").AddComponent<LevelLoader>();
        levelLoader.loader = loader;
        // Each chained assignment hands one component both to the script and to Scenes, for show.
        levelLoader.mySlider = loaderSlider = Make("Loader slider", 0, 0, loader.transform).AddComponent<Slider>();
        levelLoader.mySliderText = loaderText = Make("Loader text", 0, 0, loader.transform).AddComponent<Text>();
        GameObject musicObject = Make("Music");
        MusicController musicController = musicObject.AddComponent<MusicController>();
        musicController.myMusic = music = musicObject.AddComponent<AudioSource>();
        Buttons(levelLoader, "LoadMyLevel");
        Buttons(musicController, "MyMusicController");
        Buttons(Make("Ad test").AddComponent<TestScript>(), "showInterstitial", "showInterstitialAdmob", "ShowVideoAd");
    }

    static void Game()
    {
        buttons.Clear();
        GameObject pause = Panal("Pause panel"), fuelEnd = Panal("Fuel end panel"), gasStation = Panal("Gas station panel"),
            missionComplete = Panal("Mission complete panel"), passengerHit = Panal("Passenger hit panel"), timeOut = Panal("Time out panel");
        // This array is shared: show lists it, and TimeScaleController gets the same instance.
        panals = new[] { pause, fuelEnd, gasStation, missionComplete, passengerHit, timeOut };
        emptyPanal = Panal("Empty panel");
        tankFullText = Panal("Tank full text");

        // The bus, its door and its dashboard.
        GameObject busObject = Make("Bus", 0, -10);
        busObject.tag = "Player";
        bus = busObject.transform;
        BusTransformHandler transformHandler = busObject.AddComponent<BusTransformHandler>();
        transformHandler.myBus = bus;
        // The spawn point is made at the origin, 10 units north of the bus.
        transformHandler.defaultTransform = Make("Spawn point").transform;
        car = busObject.AddComponent<RCC_CarControllerV3>();
        busObject.AddComponent<BusHitController>().gameOverPanal = passengerHit;
        // The bus body is solid, with radius 2. Engine's trigger check reports a pair only when at
        // least one side is a trigger, so the bus meets the door, pumps, stations, cylinders and
        // Hana but no other solid body.
        Body(busObject, 2f, false);
        // As a child, the door moves along whenever the bus position is set. It sits 1.5 from the
        // bus centre, closer than the radii 2 + 0.5, so bus and door overlap from the first
        // physics step on.
        GameObject door = Make("Bus door", 1.5f, -10, bus);
        Body(door, 0.5f, true);
        door.AddComponent<BusDoorTouch>().emptyPanal = emptyPanal;
        GameObject dashboardObject = Make("Dashboard");
        RCC_UIDashboardDisplay dashboard = dashboardObject.AddComponent<RCC_UIDashboardDisplay>();
        dashboard.KMHLabel = kmhLabel = dashboardObject.AddComponent<Text>();
        Make("Distance calculator").AddComponent<DistanceCalculator>().myBus = busObject;

        // Hana with the pickup cylinder on her, and the drop-off cylinder.
        hana = Make("Hana", 0, 30);
        hana.tag = "Hana";
        Animator animator = hana.AddComponent<Animator>();
        Body(hana, 0.5f, true);
        Movement movement = hana.AddComponent<Movement>();
        movement.myAnimator = animator;
        // Movement is given the door, a Transform that moves with the bus.
        movement.target = door.transform;
        hana.AddComponent<WalkAnimation>();
        // Cylinder places the pickup cylinder at (0, 30), Hana's own spot; as her child, it
        // follows her and is hidden whenever she is.
        pickupCylinder = Cylinder("Pickup cylinder", hana.transform);
        BusDetection busDetection = pickupCylinder.AddComponent<BusDetection>();
        busDetection.emptyPanal = emptyPanal;
        busDetection.myRCCController = car;
        busDetection.myDashboardDisplay = dashboard;
        busDetection.myPassengerAnimator = animator;
        busDetection.myPassengerCylinder = pickupCylinder;
        // The drop-off cylinder has no parent and also starts at (0, 30), overlapping the pickup
        // cylinder until something moves it.
        dropOffCylinder = Cylinder("Drop-off cylinder", null);
        CylinderEnableDisableController cylinderController = Make("CylinderBtn").AddComponent<CylinderEnableDisableController>();
        cylinderController.myCylinder = dropOffCylinder;
        CylinderTouchScript cylinderTouch = dropOffCylinder.AddComponent<CylinderTouchScript>();
        cylinderTouch.myRCC_UIDashboardDisplay = dashboard;
        cylinderTouch.myCylinderController = cylinderController;
        cylinderTouch.myEmptyPanal = emptyPanal;
        cylinderTouch.missionCompletePanal = missionComplete;
        cylinderTouch.myPassengerCylinder = pickupCylinder;

        // Five streets of three numbers each; street N runs north at x = 40 (N - 1).
        GameObject streetsObject = Make("Streets");
        StreetHandler streetHandler = streetsObject.AddComponent<StreetHandler>();
        StreetNumHandler streetNumHandler = streetsObject.AddComponent<StreetNumHandler>();
        streets = new GameObject[5];
        numbers = new Transform[5][];
        for (int s = 0; s < 5; s++)
        {
            streets[s] = Make("Street " + (s + 1), 40 * s, 0);
            numbers[s] = new Transform[3];
            for (int n = 0; n < 3; n++)
            {
                // Street s + 1 stands at x = 40 s, and its numbers are its children at z = 30, 60
                // and 90, so street 2 number 3 sits at (40, 90); hiding a street hides its
                // numbers.
                numbers[s][n] = Make("Street " + (s + 1) + " number " + (n + 1), 40 * s, 30 * (n + 1), streets[s].transform).transform;
            }
        }
        streetHandler.streets = streets;
        streetNumHandler.street1Number = numbers[0];
        streetNumHandler.street2Number = numbers[1];
        streetNumHandler.street3Number = numbers[2];
        streetNumHandler.street4Number = numbers[3];
        streetNumHandler.street5Number = numbers[4];

        StreetAssigner streetAssigner = Make("Street assigner").AddComponent<StreetAssigner>();
        streetAssigner.myStreetNumHandler = streetNumHandler;
        streetAssigner.myPassengerCylinder = pickupCylinder;
        // These counts match the 5 × 3 arrays built above; changing a loop bound without changing
        // them leaves the two out of step.
        streetAssigner.totalStreets = 5;
        streetAssigner.totalStreetsNum = 3;
        streetAssigner.myStreetHandler = streetHandler;
        cylinderTouch.myStreetAssigner = streetAssigner;
        BusPointAssigner busPointAssigner = Make("Bus point assigner").AddComponent<BusPointAssigner>();
        DestinationPointAssignment destinationPointAssignment = Make("Destination point assignment").AddComponent<DestinationPointAssignment>();
        Make("Points turn controller").AddComponent<PointsTurnController>();
        // Made after the assigners, so the arrow has its target before its first Update.
        arrow = Make("Arrow").AddComponent<DirctionArrow>();
        arrow.myArrowPos = arrow.transform;
        arrow.myCarPos = bus;
        busPointAssigner.myBus = bus;
        busPointAssigner.myStreetHandler = streetHandler;
        busPointAssigner.myStreetNumHandler = streetNumHandler;
        busPointAssigner.myDirectionArrow = arrow;
        busPointAssigner.myHana = hana.transform;
        destinationPointAssignment.myBus = bus;
        destinationPointAssignment.myStreetHandler = streetHandler;
        destinationPointAssignment.myStreetNumHandler = streetNumHandler;
        destinationPointAssignment.myDirectionArrow = arrow;
        destinationPointAssignment.myCylinder = dropOffCylinder.transform;
        destinationPointAssignment.myHana = hana.transform;

        GameObject timeObject = Make("Time");
        TimeController timeController = timeObject.AddComponent<TimeController>();
        timeController.myBusPointAssigner = busPointAssigner;
        timeController.myDestinationPointAssignment = destinationPointAssignment;
        timeController.avgVelocity = 5f;
        timeController.gameOverPanal = timeOut;
        timeController.timeText = timeText = timeObject.AddComponent<Text>();
        timeObject.AddComponent<TimeScaleController>().panals = panals;

        ButtonsController buttonsController = Make("Buttons").AddComponent<ButtonsController>();
        buttonsController.myPausePanal = pause;
        buttonsController.myFuelEndPanal = fuelEnd;
        buttonsController.myGasStationPanal = gasStation;
        buttonsController.myMissionCompletePanal = missionComplete;
        buttonsController.myPassengerHitPanal = passengerHit;
        buttonsController.myTimeOutPanal = timeOut;
        buttonsController.myTimeController = timeController;
        buttonsController.myCylinderEnableDisableController = cylinderController;
        buttonsController.myStreetAssigner = streetAssigner;
        Buttons(buttonsController, "LoadScene", "PauseBtnEnable", "PauseBtnDisable", "FuelEndPanalEnable", "FuelEndPanalDisable",
            "GasStationPanalEnable", "GasStationPanalDisable", "MissionCompletePanalEnable", "MissionCompletePanalDisable",
            "PassengerHitPanalEnable", "PassengerHitPanalDisable", "TimeOutPanalEnable", "TimeOutPanalDisable", "NewMissionBtn");
        // timeExtendAd is a button on the time controller itself, not on ButtonsController.
        Buttons(timeController, "timeExtendAd");

        GameObject cashObject = Make("Cash");
        cashObject.AddComponent<CashController>().myCashText = cashText = cashObject.AddComponent<Text>();

        // Fuel: two sliders, the tank, and three gas stations with two pumps and an exit zone each.
        fuelSliders = new Slider[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject slider = Make("Fuel slider " + (i + 1));
            // Both sliders carry one tag, so a tag search finds both, in the order they were made.
            slider.tag = "Fuel Slider";
            fuelSliders[i] = slider.AddComponent<Slider>();
        }
        GameObject fuelObject = Make("Fuel");
        // The fuel end panel is shared by FuelController and FuelFilling, and ButtonsController
        // holds it too.
        fuelObject.AddComponent<FuelController>().fuelOutPanal = fuelEnd;
        FuelFilling fuelFilling = fuelObject.AddComponent<FuelFilling>();
        fuelFilling.tankFullText = tankFullText;
        fuelFilling.fuelEmptyPanal = fuelEnd;
        Buttons(fuelFilling, "FillFuelTank", "fuelFillAd");
        ExitGasPanal exitGasPanal = Make("Exit gas panel").AddComponent<ExitGasPanal>();
        exitGasPanal.gasStationPanal = gasStation;
        Buttons(exitGasPanal, "exitStation");
        pumps = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Station i + 1 sits at (-50, 60 i), with its pumps 5 to either side: station 2 is at
            // (-50, 60), with pumps at (-55, 60) and (-45, 60).
            GameObject station = Make("Gas station " + (i + 1), -50, 60 * i);
            pumps[i] = station.transform;
            GameObject pump1 = Make("Gas station " + (i + 1) + " pump 1", -55, 60 * i), pump2 = Make("Gas station " + (i + 1) + " pump 2", -45, 60 * i);
            foreach (GameObject pump in new[] { pump1, pump2 })
            {
                Body(pump, 2f, true);
                GasStationDetection detection = pump.AddComponent<GasStationDetection>();
                detection.gasStationPanal = gasStation;
                // Every pump's detection script knows both pumps of its own station.
                detection.detectPump1 = pump1;
                detection.detectPump2 = pump2;
                detection.myRCCController = car;
                detection.inputs = dashboard;
            }
            // The station's radius of 15 takes in both pumps, 5 away, so each pump and the station
            // overlap from the start and get trigger messages about each other every physics step.
            Body(station, 15f, true);
            PumpExitController exit = station.AddComponent<PumpExitController>();
            exit.detectPump1 = pump1;
            exit.detectPump2 = pump2;
        }
        TowardsPump towardsPump = Make("Towards pump").AddComponent<TowardsPump>();
        towardsPump.pumps = pumps;
        // One distance slot per pump Transform.
        towardsPump.distance = new float[3];
        towardsPump.myBus = bus;
        towardsPump.myArrow = arrow;
        Buttons(towardsPump, "FindNearestPump");
        fan = Make("Fan", -50, -20).transform;
        fan.gameObject.AddComponent<RotateFan>().ySpeed = 90f;
    }

    /// <summary>
    /// Transform keeps world positions, and setting a parent does not move the child, so x and z
    /// here are world coordinates; every object is made at height 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, z);
        if (parent != null)
        {
            made.transform.parent = parent;
        }
        return made;
    }

    /// <summary>
    /// Engine.Load wakes, and Send messages, only objects active in the hierarchy, so scripts on a
    /// panel or under it wait until the panel is shown.
    /// </summary>
    static GameObject Panal(string name)
    {
        GameObject panal = Make(name);
        panal.SetActive(false);
        return panal;
    }

    /// <summary>
    /// The Collider here is a sphere of this radius.
    /// </summary>
    static void Body(GameObject owner, float radius, bool isTrigger)
    {
        Collider body = owner.AddComponent<Collider>();
        body.radius = radius;
        body.isTrigger = isTrigger;
    }

    static GameObject Cylinder(string name, Transform parent)
    {
        GameObject cylinder = Make(name, 0, 30, parent);
        Body(cylinder, 6f, true);
        cylinder.AddComponent<Renderer>();
        cylinder.AddComponent<AnimateCylinder>().incrementInOffset = 0.01f;
        return cylinder;
    }

    /// <summary>
    /// Each name must equal a method of target, since Tap has Engine.Call look the method up by
    /// name, and Call returns null without a word when there is none; a name listed twice keeps the
    /// later component.
    /// </summary>
    static void Buttons(MonoBehaviour target, params string[] names)
    {
        foreach (string name in names)
        {
            buttons[name] = target;
        }
    }
}

/// <summary>The walk animation's part: while walk is on, the character moves forward at walking pace.</summary>
public class WalkAnimation : MonoBehaviour
{
    void Update()
    {
        // The Animator is looked up every frame, so the object must carry one; Hana gets hers in
        // Game.
        if (GetComponent<Animator>().GetBool("walk"))
        {
            // The rotation turns the step (0, 0, d) to the object's facing, which is +z under the
            // default rotation. At time scale 1 each frame adds 1.5 × 0.02 = 0.03, and at scale 0
            // it adds nothing.
            transform.position = transform.position + transform.rotation * new Vector3(0, 0, 1.5f * Time.deltaTime);
        }
    }
}
