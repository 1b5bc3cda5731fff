using System.Linq;
using BeeAdsSDK;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code each scene that the scripts load, with the objects and field values that its scripts
/// need. The engine wakes the scripts when the build is done.
/// </summary>
public static class Scenes
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Txt(string name, GameObject parent = null) => Add<Text>(name, parent);

    public static void Build(string name)
    {
        var sound = Add<SoundManager>("SoundManager");
        sound.soundSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sound, new AudioClip { name = f.Name });
        Add<AdsSDKManager>("AdsSDKManager");
        if (name == "MainMenu") MainMenu();
        if (name == "LevelSelection") LevelSelection();
        if (name == "TruckSelection") TruckSelection();
        if (name == "GamePlayForest") GamePlayForest();
    }

    static void MainMenu()
    {
        var menu = Add<mainMenuScript>("Menu");
        menu.Loading = Obj("Loading");
        menu.removbtn = Obj("RemoveAds");
    }

    static void LevelSelection()
    {
        var ls = Add<levelSelectionScript>("LevelSelection");
        ls.Loading = Obj("Loading");
        ls.modeSelection = Obj("ModeSelection");
        ls.levelPanel = Obj("LevelPanel", null, false);
        ls.forestLevel = Obj("ForestLevels", ls.levelPanel);
        ls.unlockbtm = Obj("UnlockAll", ls.levelPanel);
        ls.btn = new Button[10];
        ls.forestLevels = new GameObject[10];
        ls.forestSelectedLevel = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            ls.btn[i] = Add<Button>("Level" + (i + 1), ls.forestLevel);
            ls.btn[i].interactable = false;
            ls.forestLevels[i] = Obj("Lock" + (i + 1), ls.btn[i].gameObject);
            ls.forestSelectedLevel[i] = Obj("Selected" + (i + 1), ls.btn[i].gameObject);
        }
    }

    static void TruckSelection()
    {
        var ts = Add<truckSelection>("TruckSelection");
        ts.trucks = new[] { Obj("Truck1"), Obj("Truck2"), Obj("Truck3") };
        ts.speed = new[] { 0.5f, 0.7f, 0.9f };
        ts.brake = new[] { 0.6f, 0.5f, 0.8f };
        ts.acceleration = new[] { 0.4f, 0.8f, 0.9f };
        ts.stability = new[] { 0.7f, 0.6f, 0.8f };
        ts.cost = new[] { 0, 1000, 2500 };
        ts.lockStatus = new bool[3];
        ts.speedBar = Add<Image>("SpeedBar");
        ts.brakeBar = Add<Image>("BrakeBar");
        ts.AccelerationBar = Add<Image>("AccelerationBar");
        ts.stabilityBar = Add<Image>("StabilityBar");
        ts.Loading = Obj("Loading");
        ts.CashText = Txt("CashText");
        ts.BuyDialogue = Obj("BuyDialogue");
        ts.CostText = Txt("CostText", ts.BuyDialogue);
        ts.BuyButton = Obj("BuyButton");
        ts.PlayButton = Obj("PlayButton");
    }

    static void GamePlayForest()
    {
        var gp = Add<gamePlay>("GamePlay");
        gp.levelTimings = Enumerable.Repeat(300f, 10).ToArray();
        Add<RateUsScript>("RateUs").rateDialogue = Obj("RateDialogue", null, false);
        gp.PuaseDailogue = Obj("PauseDialogue", null, false);
        gp.Levelfail = Obj("LevelFail", null, false);
        gp.LevelFailText = Txt("LevelFailText", gp.Levelfail);
        gp.watchVideo = Obj("WatchVideo", gp.Levelfail, false);
        gp.LevelComplete = Obj("LevelComplete", null, false);
        gp.objectiveDialogue = Obj("ObjectiveDialogue", null, false);
        gp.objectiveText = Txt("ObjectiveText", gp.objectiveDialogue);
        gp.timeBarText = Txt("TimeText", Obj("TimeBar"));
        gp.EndScene = Obj("EndScene", null, false);
        gp.SkipBtn = Obj("SkipButton");
        gp.GamePlayControlsRobot = Obj("RobotControls", null, false);
        gp.playerControls = Obj("PlayerControls");
        gp.carControls = Obj("CarControls", null, false);
        gp.carCam = Obj("CarCamera", null, false);
        var switchButton = Obj("SwitchButton", null, false);
        var fireButton = Obj("FireButton", null, false);
        var bullets = Txt("BulletText", fireButton);
        var switchHint = Obj("SwitchHint", null, false);

        var robot = gp.robot = gp.playerData = Obj("Robot", null, true, "Player");
        robot.AddComponent<Animator>();
        var health = robot.AddComponent<PlayerDamageManager>();
        health.GP = gp;
        health.HealthBarFill = Add<Image>("HealthBar");
        Add<HitEnemy>("Fist", robot).hitImages = new[] { Obj("HitImage1", null, false), Obj("HitImage2", null, false) };
        var gun = Obj("Gun", robot, false);

        var cars = Add<CarManager>("CarManager");
        cars.Cars = Obj("Cars");
        Obj("Seat", Obj("Car1", cars.Cars, false, "Car")).transform.localPosition = new Vector3(-1, 0, 0);
        gp.VM = cars.Cars.AddComponent<VehicleManager>();

        gp.Levels = new GameObject[10];
        gp.startPoints = new GameObject[10];
        gp.StartScenes = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var level = gp.Levels[i] = Obj("Level" + (i + 1), null, false);
            gp.startPoints[i] = Obj("Start" + (i + 1), level);
            gp.startPoints[i].transform.position = new Vector3(100 * i, 0, 0);
            gp.StartScenes[i] = Obj("Intro" + (i + 1), null, false);
            for (int k = 0; k < GameConstant.numberOfKills[i]; k++)
            {
                var police = Obj("Police" + (k + 1), level, true, "Enemy");
                police.AddComponent<DamageManager>();
                police.AddComponent<Attack>();
            }
            Add<levelComplete>("Finish", level).GamePlayScript = gp;
        }

        var level1 = gp.Levels[0];
        var script = level1.AddComponent<Level1Script>();
        script.allPistols = Obj("Pistols", level1);
        script.NextPistol = Obj("Pistol2", level1, false);
        foreach (var pickup in new[] { Obj("Pistol1", script.allPistols), script.NextPistol })
        {
            var pistol = pickup.AddComponent<PistolHandler>();
            pistol.gun = gun;
            pistol.FireBTN = fireButton;
            pistol.textToSwitch = switchHint;
            pistol.bulletCount = bullets;
        }
        var parked = Add<CarHandler>("ParkedCar", level1);
        parked.switchButton = switchButton;
        parked.transform.position = new Vector3(20, 0, 5);
        parked.transform.eulerAngles = new Vector3(0, 90, 0);

        var civilian = Obj("Civilian", level1);
        civilian.AddComponent<Animation>();
        var walk = civilian.AddComponent<splineMove>();
        walk.waypoints = new[] { new Vector3(0, 0, 10), new Vector3(30, 0, 10) };
        walk.onStart = true;
        var civililan = civilian.AddComponent<Civililan>();
        civililan.gameplayScript = gp;
        civililan.DeathAninmation = "Death";

        var weapon = Add<objectDrop>("Weapon", level1);
        weapon.gamePlayScript = gp;
        weapon.gameFailText = gp.LevelFailText;
        Obj("Ground", level1, true, "Earth");
        var water = Add<waterScript>("Water", level1);
        water.gamePlayScript = gp;
        water.gameFailText = gp.LevelFailText;
        Obj("Bus", level1, true, "Bus");
    }
}
