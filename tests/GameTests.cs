// A short test of what each script does, in a tiny scene of the game's scripts run through the
// engine stand-in's frame, then the rules that it rests on. Tests share the engine's statics, so
// they run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The clip is 0.1 s long: 4410 samples at 44100 Hz.
    /// </summary>
    static readonly AudioClip Clip = AudioClip.Create("click", 4410, 1, 44100, false);

    /// <summary>
    /// Runs before every test. Loading outside a frame clears all objects at once, and the axes and
    /// main's and Dropobj's statics return to a fresh round.
    /// </summary>
    public GameTests()
    {
        SceneManager.LoadScene("test");
        foreach (var axis in new[] { "Horizontal", "Vertical", "Mouse ScrollWheel" }) Input.SetAxis(axis, 0);
        (main.score, main.live, Dropobj.hitCooldown) = (0, 6, 0);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// A size above 0 adds a cube collider with that edge, a trigger if asked; 0 leaves the object
    /// without one.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, float size = 0, string tag = "Untagged", bool trigger = false)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        if (size > 0) (g.AddComponent<BoxCollider>().size, g.GetComponent<Collider>().isTrigger) = (new Vector3(size, size, size), trigger);
        return g;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(1 / 60f);
    }

    static double Sin(double degrees) => Math.Sin(degrees * Math.PI / 180);

    // The click sounds, and the scene loads once the 0.1 s clip has ended.
    static void ClickPlaysThenLoads(Component button, Action click, string scene)
    {
        Run(1);
        click();
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        Run(5);
        Assert.Equal("test", Scene);
        Run(2);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void MenuPlayResetsTheRoundAndLoadsTheScene()
    {
        var m = Make("Menu").AddComponent<menu>();
        (m.sound, main.score, main.live) = (Clip, 500, 2);
        ClickPlaysThenLoads(m, () => m.PlaySoundAndChangeScene("level"), "level");
        // Play puts the round back to score 0 and 6 lives.
        Assert.Equal((0, 6), (main.score, main.live));
        m.LoadScene("FinishS");
        Assert.Equal("FinishS", Scene);
    }

    [Fact]
    public void ButtonSoundGoesBackToTheStartMenu()
    {
        var b = Make("Button").AddComponent<ButtonSound>();
        b.sound = Clip;
        ClickPlaysThenLoads(b, b.PlaySoundAndChangeScene, "startMenu");
    }

    [Fact]
    public void CarmoveDrivesSteersAndIgnoresInputForASecondAfterAHit()
    {
        var car = Make("Car").AddComponent<carmove>().transform;
        (Time.timeScale, Dropobj.hitCooldown) = (0.5f, 1);
        Input.SetAxis("Vertical", 1);
        Run(10);
        Assert.Equal((1f, 0), (Time.timeScale, Dropobj.hitCooldown));
        Assert.Equal(0.4, car.position.z, 3);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Run(10);
        // Ten frames of full steer leave the heading 4 degrees to the right, so forward.x is sin
        // 4.
        Assert.Equal(Sin(4), car.forward.x, 3);
        // Set mid-run, the cooldown stands through 59 frames (0.98 s) and steering is ignored;
        // three more frames pass 1 s and clear it.
        Dropobj.hitCooldown = 1;
        Run(59);
        Assert.Equal(1, Dropobj.hitCooldown);
        Assert.Equal(Sin(4), car.forward.x, 3);
        Run(3);
        Assert.Equal(0, Dropobj.hitCooldown);
    }

    [Fact]
    public void CarmoveMirrorsSteeringInReverse()
    {
        var car = Make("Car").AddComponent<carmove>().transform;
        Input.SetAxis("Vertical", -1);
        Input.SetAxis("Horizontal", 1);
        Run(10);
        // Backing up with the same steer turns the other way, to -4 degrees.
        Assert.Equal(-Sin(4), car.forward.x, 3);
        Assert.True(car.position.z < -0.39);
    }

    [Fact]
    public void WheelRotaSpinsTheAssignedWheelsAboutX()
    {
        var w = Make("Car").AddComponent<WheelRota>();
        (w.frontLeftWheel, w.frontRightWheel, w.rearRightWheel) = (Make("FL").transform, Make("FR").transform, Make("RR").transform);
        Input.SetAxis("Vertical", 1);
        Run(1);
        foreach (var wheel in new[] { w.frontLeftWheel, w.frontRightWheel, w.rearRightWheel })
            Assert.Equal(-Sin(1000 / 60f), wheel.forward.y, 3);
    }

    [Fact]
    public void RotateOnScrollTurnsAboutUp()
    {
        var gun = Make("Gun").AddComponent<RotateOnScroll>().transform;
        Input.SetAxis("Mouse ScrollWheel", 0.27f);
        Run(1);
        Assert.Equal(1, gun.forward.x, 3);
    }

    [Fact]
    public void FireShootsACopyAlongTheGunThatIgnoresTheCar()
    {
        var car = Make("Car", size: 1);
        car.AddComponent<explo>();
        var gun = Make("Gun", 0, 0.5f, 0);
        // The gun is a child of the car at 0.5 up, turned 90 about y so it points along +X.
        gun.transform.parent = car.transform;
        gun.transform.Rotate(0, 90, 0);
        var shot = Make("Shot", size: 0.2f);
        shot.SetActive(false);
        var f = gun.AddComponent<fire>();
        (f.projectile, f.speed) = (shot.AddComponent<Rigidbody>(), 60);
        Run(1);
        Input.PressButton("Fire1");
        Run(2);
        // Find skips the inactive template and the copy keeps the name Shot, so this finds the
        // copy. Fired on the first of two frames at speed 60, it moves 1 unit a frame to x 2. The
        // car has explo and overlaps the shot, yet it survives.
        var copy = GameObject.Find("Shot").GetComponent<Rigidbody>();
        Assert.Equal((60, 0), (Math.Round(copy.velocity.x), Math.Round(copy.velocity.z)));
        Assert.Equal(2, copy.transform.position.x, 3);
        Assert.NotNull(GameObject.Find("Car"));
    }

    /// <summary>
    /// Places the hazard 2 above a Car-tagged cube at the origin, with its forward turned up and a
    /// marker at z -5.
    /// </summary>
    static (Dropobj, Transform) Hazard()
    {
        var hazard = Make("Hazard", 0, 2, 0, 1);
        hazard.transform.rotation = Quaternion.Euler(-90, 0, 0);
        var drop = hazard.AddComponent<Dropobj>();
        (drop.targetPositionObject, drop.sound) = (Make("Marker", 0, 0, -5), Clip);
        return (drop, Make("Car", 0, 0, 0, 1, "Car").transform);
    }

    [Fact]
    public void DropobjFallsOnTheCarThenRisesSlowly()
    {
        var (drop, car) = Hazard();
        // Within 30 frames the hazard drops onto the car: lives go from 6 to 5, the cooldown
        // starts at 1, the car moves to the marker's z and the sound plays. The hazard rests at y
        // -0.5, then climbs back one unit over 60 frames.
        Run(30);
        Assert.Equal((5, 1, -5f, true), (main.live, Dropobj.hitCooldown, car.position.z, drop.GetComponent<AudioSource>().isPlaying));
        Assert.Equal(-0.5, drop.transform.position.y, 3);
        Run(60);
        Assert.Equal(0.5, drop.transform.position.y, 1);
    }

    [Fact]
    public void DropobjTakesNoLifeDuringTheHitCooldown()
    {
        var (_, car) = Hazard();
        // With the cooldown already running, the same drop takes no life and leaves the car in
        // place.
        Dropobj.hitCooldown = 1;
        Run(30);
        Assert.Equal((6, 0f), (main.live, car.position.z));
    }

    static GameObject Walker(float x)
    {
        var walker = Make("Walker", x, 0.5f, 0);
        walker.AddComponent<BoxCollider>().size = new Vector3(0.4f, 1, 0.4f);
        walker.AddComponent<Rigidbody>();
        walker.AddComponent<Animator>();
        walker.AddComponent<autowalker>().sound = Clip;
        return walker;
    }

    [Fact]
    public void AutowalkerWalksTurnsHopsAndIsKnockedDown()
    {
        // The ground's top is at y 0 (centre -50, edge 100), so the walker stands at y 0.5.
        Make("Ground", 0, -50, 0, 100);
        var walker = Walker(0);
        var animator = walker.GetComponent<Animator>();
        // After 1501 frames, about 25 s, the walker is at y 0.5, faces -Z and stands at z 12.5.
        Run(1501);
        Assert.Equal((0.5f, -1f), (walker.transform.position.y, walker.transform.forward.z));
        Assert.Equal(12.5, walker.transform.position.z, 1);
        // A car one unit ahead along -Z makes the walker hop within 30 frames, then hits it:
        // IsHit, 100 points and its sound. After 120 more frames it is inactive.
        Make("Car", 0, 0.5f, walker.transform.position.z - 1, 1, "Car");
        Run(30);
        Assert.True(animator.GetBool("Jump") && walker.transform.position.y > 0.5f);
        Run(10);
        Assert.Equal((true, 100, true), (animator.GetBool("IsHit"), main.score, walker.GetComponent<AudioSource>().isPlaying));
        Run(120);
        Assert.False(walker.activeSelf);
    }

    [Fact]
    public void AutowalkerScoresOnceAndHopsOnlyFromTheGround()
    {
        var hit = Walker(0);
        Make("Car", 0, 0.5f, 0, 1, "Car");
        // Car and bullet touch the same walker in the same frames, yet the score is only 100.
        Make("Bullet", 0, 0.5f, 0, 1, "Bullet");
        var floating = Walker(5);
        // Without gravity this walker never lands, so the rock in front of it brings no hop.
        floating.GetComponent<Rigidbody>().useGravity = false;
        Make("Rock", 5, 0.5f, 0.55f, 0.6f);
        Run(5);
        Assert.Equal((true, 100), (hit.GetComponent<Animator>().GetBool("IsHit"), main.score));
        Assert.False(floating.GetComponent<Animator>().GetBool("Jump"));
    }

    [Fact]
    public void AmovePatrolsAlongXAndTurnsRoundEvery1000Frames()
    {
        Make("Ground", 0, -100, 0, 200);
        var figure = Make("Figure", 0, 0.5f, 0).transform;
        figure.gameObject.AddComponent<CharacterController>();
        figure.gameObject.AddComponent<Amove>();
        // 1000 frames at 0.05 a frame along +X reach x 50; on the next frame it faces -Z and goes
        // 0.05 back along x.
        Run(1000);
        Assert.Equal((50, 0.5f), (Math.Round(figure.position.x), figure.position.y));
        var x = figure.position.x;
        Run(1);
        Assert.Equal(-1, figure.forward.z, 3);
        Assert.Equal(x - 0.05, figure.position.x, 3);
    }

    [Fact]
    public void AnimatorTimeCFollowsTheSineOfTheTimePassed()
    {
        var prop = Make("Prop");
        var animator = prop.AddComponent<Animator>();
        prop.AddComponent<AnimatorTimeC>();
        // 30 frames are 0.5 s, so the parameter is sin 0.5.
        Run(30);
        Assert.Equal(Math.Sin(0.5), animator.GetFloat("Time"), 3);
    }

    [Fact]
    public void RewardSpinsAndIsCollectedByAnythingButABullet()
    {
        var pickup = Make("Reward", size: 1, trigger: true);
        pickup.AddComponent<reward>();
        Make("Bullet", size: 1, tag: "Bullet");
        // A bullet's overlap collects nothing, and one frame turns the pickup 0.3 degrees about x.
        Run(1);
        Assert.Equal((true, 0), (pickup.activeSelf, main.score));
        Assert.Equal(-Sin(0.3), pickup.transform.forward.y, 4);
        // An untagged object collects it: the pickup is hidden and 1000 is added to the score.
        Make("Car", size: 1);
        Run(1);
        Assert.Equal((false, 1000), (pickup.activeSelf, main.score));
    }

    [Fact]
    public void ExploIsDestroyedByACollision()
    {
        Make("Crate", size: 1).AddComponent<explo>();
        // Offset 0.5 on x, the rock's box overlaps the crate's, and one frame's collision removes
        // the crate.
        Make("Rock", 0.5f, size: 1);
        Run(1);
        Assert.Null(GameObject.Find("Crate"));
    }

    [Fact]
    public void TriggersoundPlaysForAnythingNotTaggedFinish()
    {
        var sound = Make("Zone", size: 1, trigger: true).AddComponent<triggersound>();
        // An overlap with a Finish-tagged box plays nothing; an untagged one does.
        Make("Finish", size: 1, tag: "Finish");
        Run(2);
        Assert.False(sound.GetComponent<AudioSource>().isPlaying);
        Make("Car", size: 1);
        Run(1);
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FinishPlaysAndLoadsFinishS()
    {
        var end = Make("Zone", size: 1, trigger: true).AddComponent<finish>();
        Make("Bullet", size: 1, tag: "Bullet");
        Run(2);
        Assert.Equal("test", Scene);
        Make("Car", size: 1, tag: "Car");
        // Only the Car tag sets it off. The sound starts in that frame and FinishS loads one frame
        // later, before the 0.1 s clip ends.
        Run(1);
        Assert.True(end.GetComponent<AudioSource>().isPlaying);
        Run(1);
        Assert.Equal("FinishS", Scene);
    }

    static main Hud(GameObject prefab)
    {
        var hud = Make("HUD");
        var m = hud.AddComponent<main>();
        (m.scoreT, m.timerText, m.rowImagePrefab, m.parentTransform) = (hud.AddComponent<Text>(), hud.AddComponent<Text>(), prefab, Make("Lives").transform);
        return m;
    }

    [Fact]
    public void MainShowsScoreTimeAndOneIconPerLife()
    {
        var icon = Make("Icon");
        icon.AddComponent<RectTransform>();
        icon.SetActive(false);
        var m = Hud(icon);
        main.score = 300;
        // 90 frames are 1.5 s, shown in whole seconds as 00:01; six lives give six icons.
        Run(90);
        Assert.Equal(("300", "00:01", 6), (m.scoreT.text, m.timerText.text, m.parentTransform.GetComponentsInChildren<RectTransform>().Length));
        main.live = 3;
        // With the timer stopped, 60 more frames still show 00:01, and 3 lives leave three icons,
        // one of them named Row Image 3.
        m.StopTimer();
        Run(60);
        Assert.Equal(("00:01", 3), (m.timerText.text, m.parentTransform.GetComponentsInChildren<RectTransform>().Length));
        Assert.NotNull(GameObject.Find("Row Image 3"));
        // At -1 lives the round ends in GameOverS.
        main.live = -1;
        Run(1);
        Assert.Equal("GameOverS", Scene);
    }

    [Fact]
    public void MainLogsAMissingIconPrefab()
    {
        var log = new StringWriter();
        // Debug.LogError writes to standard error, which this captures.
        Console.SetError(log);
        Hud(null);
        Run(1);
        Assert.Contains("Row Image Prefab or Parent Transform is not assigned.", log.ToString());
    }

    [Fact]
    public void CanvasShowsMainsScoreAndTimeAndGoesBack()
    {
        var ui = Make("Canvas");
        var c = ui.AddComponent<canvas>();
        (c.Stext, c.timerText, c.sound, main.score, main.elapsedTime) = (ui.AddComponent<Text>(), ui.AddComponent<Text>(), Clip, 1200, 125.7f);
        ClickPlaysThenLoads(c, c.PlaySoundAndChangeScene, "startMenu");
        // 125.7 s shows as 02:05, with the fraction dropped.
        Assert.Equal(("1200", "02:05"), (c.Stext.text, c.timerText.text));
    }
}
