/*
 * Builds small scenes by hand around single scripts and drives them with the same commands the
 * other tests use. Stops wires two destination stops to a stop handler along with objective texts,
 * weather objects and three skyboxes, and returns the handler so a test can read its fields. The
 * other tests build traffic, props, rotating dressing, a camera side switch, sound sources and
 * path demos. Each test first loads the main menu through Scene, so shared prefs and GameConstant
 * values are reset before anything is built.
 */
using System;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Play;

/// <summary>Scripts that no loaded scene holds, built beside a scene as Unity would load them.</summary>
public class SceneScriptTests
{
    /// <summary>
    /// Every stop points back at the one handler, and the handler's sequence lists the stops in
    /// order, so touching them advances its objectives. The stops variable is assigned inside the
    /// Build callback and is returned only after Build has run it.
    /// </summary>
    static StopHandlerScript Stops(StopHandlerScript.SceneType type)
    {
        StopHandlerScript stops = null;
        Host.Build(() =>
        {
            Scenes.Obj("Robot", null, true, "Player");
            var sequence = new[] { Scenes.Add<destinationScript>("Stop1"), Scenes.Add<destinationScript>("Stop2") };
            stops = Scenes.Add<StopHandlerScript>("Stops");
            foreach (var stop in sequence) stop.stopHandler = stops;
            stops.SequenceViseStops = Array.ConvertAll(sequence, s => s.gameObject);
            stops.ObjectiveString = new[] { "first", "second" };
            stops.sceneType = type;
            // The objective and End objects start inactive, and the tests expect the handler to
            // show the objective at once and End only after the last stop.
            stops.objectiveDialogue = Scenes.Obj("Objective", null, false);
            stops.objectiveText = Scenes.Add<UnityEngine.UI.Text>("StopText");
            stops.EndScene = Scenes.Obj("End", null, false);
            stops.dLight = Scenes.Add<Light>("Light").gameObject;
            stops.rain = Scenes.Obj("Rain", null, false);
            stops.Snow = Scenes.Obj("Snow", null, false);
            stops.DayskyBox = new Material();
            stops.NightskyBox = new Material();
            stops.RainskyBox = new Material();
        });
        return stops;
    }

    [Fact]
    public void StopsOneAtATimeThenTheEnd()
    {
        Scene("MainMenu");
        GameConstant.sceneToLoad = "GamePlayForest";
        PlayerPrefs.SetInt("forestLevelNumber", 4);
        Stops(StopHandlerScript.SceneType.Day);
        // Only the first stop and its text show at the start, and each touch reveals the next stop
        // and its string.
        Assert.True(Shown("Stop1") && Shown("Objective"));
        Assert.False(Shown("Stop2"));
        Assert.Equal("first", Text("StopText"));
        Run("touch Robot Stop1");
        Assert.True(Shown("Stop2"));
        Assert.Equal("second", Text("StopText"));
        Run("touch Robot Stop2", "wait 0.1");
        Assert.True(Shown("End"));
        // The last stop adds 500 cash to the cleared prefs and saves level 2 as unlocked.
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("ForestLevelUnlocked"));
    }

    [Fact]
    public void WeatherFollowsTheSceneTypeAndFreeModeWraps()
    {
        Scene("MainMenu");
        // Each scene type is built in turn, and the main menu is reloaded between them, so every
        // handler sets up its weather on a fresh scene.
        foreach (StopHandlerScript.SceneType type in Enum.GetValues(typeof(StopHandlerScript.SceneType)))
        {
            var stops = Stops(type);
            // Night and RainyNight share the night skybox and light colour, Day has its own, and
            // every other type uses the rain skybox. Rain shows for both rainy types and snow only
            // for Snow.
            bool night = type == StopHandlerScript.SceneType.Night || type == StopHandlerScript.SceneType.RainyNight;
            var sky = night ? stops.NightskyBox : type == StopHandlerScript.SceneType.Day ? stops.DayskyBox : stops.RainskyBox;
            Assert.Same(sky, RenderSettings.skybox);
            Assert.Equal(night ? 0.03921569f : type == StopHandlerScript.SceneType.Day ? 0.83921568f : 0.35686275f, Get<Light>("Light").color.r);
            Assert.Equal(type == StopHandlerScript.SceneType.Rainy || type == StopHandlerScript.SceneType.RainyNight, stops.rain.activeSelf);
            Assert.Equal(type == StopHandlerScript.SceneType.Snow, stops.Snow.activeSelf);
            Host.Load("MainMenu");
        }
        // In free mode, touching both stops brings the first one back instead of showing End.
        GameConstant.IsFreeMode = true;
        Stops(StopHandlerScript.SceneType.Day);
        Run("touch Robot Stop1", "touch Robot Stop2", "wait 0.1");
        Assert.True(Shown("Stop1"));
        Assert.False(Shown("End"));
    }

    [Fact]
    public void TrafficIsHandedOnAndPausesNearTheTruck()
    {
        Scene("MainMenu");
        // SelectedTruck is set to 2, and Truck2 is placed at x 30 on the path. The tween must
        // pause while Truck2 sits there and resume once it moves to x -100.
        PlayerPrefs.SetInt("SelectedTruck", 2);
        splineMove path = null;
        Host.Build(() =>
        {
            var next = Scenes.Obj("Point2");
            next.AddComponent<BoxCollider>();
            next.transform.position = new Vector3(50, 0, 0);
            Scenes.Add<NextDestination>("Point1").nextPoint = next;
            Scenes.Add<setXAxisForNavMesh>("Slope");
            var traffic = Scenes.Add<NavMeshAgent>("Traffic", null, true).gameObject;
            traffic.tag = "Traffic";
            traffic.AddComponent<BoxCollider>();
            traffic.transform.eulerAngles = new Vector3(10, 20, 30);
            traffic.AddComponent<setZaxisRotaion>();
            path = traffic.AddComponent<splineMove>();
            path.waypoints = new[] { new Vector3(0, 0, 0), new Vector3(100, 0, 0) };
            path.onStart = true;
            traffic.AddComponent<trafficHandler>().trucks = new[] { Scenes.Obj("Truck1"), Scenes.Obj("Truck2") };
            Find("Truck2").transform.position = new Vector3(30, 0, 0);
        });
        Run("wait 0.1");
        // Staying in Point1's trigger zeroes the traffic's z rotation, sends its agent to Point2
        // and turns Point2's collider off. The collider is expected back on after 1.1 seconds.
        Find("Point1").SendMessage("OnTriggerStay", Get<Collider>("Traffic"));
        Assert.Equal(0, Find("Traffic").transform.eulerAngles.z);
        Assert.Equal(new Vector3(50, 0, 0), Get<NavMeshAgent>("Traffic").destination);
        Assert.False(Get<BoxCollider>("Point2").enabled);
        Find("Slope").SendMessage("OnTriggerStay", Get<Collider>("Traffic"));
        // The slope keeps the yaw of 20 and zeroes z, and the x of 345 is the 0 to 360 form of
        // -15.
        Assert.Equal(new Vector3(345, 20, 0), Find("Traffic").transform.eulerAngles);
        Run("wait 1.1");
        Assert.True(Get<BoxCollider>("Point2").enabled);
        Run("wait 2");
        // Two seconds later the spline tween stands still with Truck2 at x 30, and moving the
        // truck away lets it play again within 0.2 seconds.
        Assert.False(path.tween.IsPlaying());
        Find("Truck2").transform.position = new Vector3(-100, 0, 0);
        Run("wait 0.2");
        Assert.True(path.tween.IsPlaying());
    }

    [Fact]
    public void SceneDressingMoves()
    {
        Scene("MainMenu");
        Host.Build(() =>
        {
            Scenes.Add<ProbsHandlerScript>("Props").allProbs = new[] { Scenes.Obj("Prop1"), Scenes.Obj("Prop2"), Scenes.Obj("Prop3") };
            Scenes.Add<rotate>("Turning");
            Scenes.Add<RotateWheel>("Wheel");
            var orbit = Scenes.Add<RotateAroundScript>("Orbiting");
            orbit.target = Scenes.Obj("Centre").transform;
            orbit.transform.position = new Vector3(10, 0, 0);
            Scenes.Obj("Spread").AddComponent<Animation>().gameObject.AddComponent<setAnimationSpeed>();
            var cam = Scenes.Add<switchCamera>("CameraSide");
            cam.changeCameraButton = Scenes.Obj("CameraButton", null, false);
            cam.changeCameraButton.AddComponent<Animator>().enabled = false;
            cam.otherSideCollider = Scenes.Obj("OtherSide");
            Scenes.Obj("Bus", null, true, "Bus");
        });
        // Three props are given, and exactly one of them must be active after the build.
        Assert.Single(Host.Scene, g => g.name.StartsWith("Prop") && g.name != "Props" && g.activeSelf);
        Run("wait 1");
        // One second turns Turning by 5 degrees about y and Wheel by -500 about x.
        Assert.Equal(5, Find("Turning").transform.eulerAngles.y, 3);
        Assert.Equal(-500, Find("Wheel").transform.localEulerAngles.x, 1);
        // Orbiting keeps its distance of 10 from Centre at the origin while z reaches about -1.74,
        // which is 10 times the sine of 10 degrees, an orbit of about 10 degrees.
        Assert.Equal(10, Find("Orbiting").transform.position.magnitude, 3);
        Assert.Equal(-1.74f, Find("Orbiting").transform.position.z, 2);
        Assert.True(Get<Animation>("Spread").IsPlaying("Spread"));
        // The Spread clip is expected to play at speed 2.
        Assert.Equal(2, Get<Animation>("Spread")["Spread"].speed);
        // A bus touching CameraSide shows the camera button with its animator on and hides
        // OtherSide. The button hides again within 5 seconds, and OtherSide returns 20 seconds
        // after that.
        Run("touch Bus CameraSide");
        Assert.True(Shown("CameraButton") && Get<Animator>("CameraButton").enabled);
        Assert.False(Shown("OtherSide"));
        Run("wait 5");
        Assert.False(Shown("CameraButton"));
        Run("wait 20");
        Assert.True(Shown("OtherSide"));
    }

    [Fact]
    public void EffectsOnOneSourceMusicAndResultsOnTheOther()
    {
        Scene("MainMenu");
        var sound = Get<SoundManager>("SoundManager");
        // Effects go to soundSource and music to a looping musicSource, and LevelFail replaces the
        // music clip while the hit effect stays.
        SoundManager.PlaySound(SoundManager.NameOfSounds.GamePlay);
        SoundManager.PlaySound(SoundManager.NameOfSounds.Hit);
        Assert.Equal("hit", sound.soundSource.clip.name);
        Assert.Equal("GamePlay", sound.musicSource.clip.name);
        Assert.True(sound.musicSource.loop);
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelFail);
        Assert.Equal("LevelFail", sound.musicSource.clip.name);
        Assert.Equal("hit", sound.soundSource.clip.name);
    }

    [Fact]
    public void PathDemosWaitForInput()
    {
        Scene("MainMenu");
        splineMove camera = null, walker = null;
        Host.Build(() =>
        {
            camera = Scenes.Add<splineMove>("Camera");
            walker = Scenes.Add<splineMove>("Walker");
            walker.gameObject.AddComponent<Animator>();
            foreach (var path in new[] { camera, walker }) path.waypoints = new[] { new Vector3(0, 0, 0), new Vector3(50, 0, 0) };
            camera.gameObject.AddComponent<CameraInputDemo>();
            walker.gameObject.AddComponent<PathInputDemo>();
        });
        // Neither path moves before input: the camera stays at x 0 with its welcome text on
        // screen. The Up arrow starts it, bringing it to about 4.5 within a second, and clears the
        // text.
        Run("wait 1");
        Assert.Equal(0, camera.transform.position.x);
        Assert.Contains("Welcome to this customized input example", Host.Gui);
        Run("key UpArrow", "wait 1");
        Assert.Equal(4.5f, camera.transform.position.x, 1);
        Assert.Empty(Host.Gui);
        // Holding right for one second moves the walker to about 5 with Speed 5. Holding left for
        // half a second brings it back to 2.5 and turns it to face 180 degrees.
        Host.Hold("right", true);
        Run("wait 1");
        Host.Hold("right", false);
        Assert.Equal(5, walker.transform.position.x, 1);
        Assert.Equal(5, Get<Animator>("Walker").GetFloat("Speed"));
        Host.Hold("left", true);
        Run("wait 0.5");
        Host.Hold("left", false);
        Assert.Equal(2.5f, walker.transform.position.x, 1);
        Assert.Equal(180, walker.transform.localEulerAngles.y % 360, 1);
    }
}
