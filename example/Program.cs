// The host's part, as Unity would do it: builds each scene in code from the game's scripts (scene files
// and art are not part of the project; every sound is a blank clip), plays typed input through the
// engine stand-in at 60 frames a second and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Every script that is given a sound gets this one clip: 4410 samples at 44100 Hz make it 0.1
    /// s long, six frames at 60 a second.
    /// </summary>
    static readonly AudioClip Blank = AudioClip.Create("blank", 4410, 1, 44100, false);
    /// <summary>
    /// Build sets this for the scene being shown, and the word click calls it, so it acts on the
    /// latest scene's objects.
    /// </summary>
    static Action click;
    /// <summary>
    /// These are the four texts Show reads by index. Build clears them along with car and lives,
    /// and only Level fills them again, so other scenes print dashes and zero icons.
    /// </summary>
    static Text[] hud;
    static Transform car, lives;

    static void Main()
    {
        // Parsing axis values and printing with F2 then use a dot as the decimal mark, whatever
        // the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Outside a frame the load happens at once, so Build below already sees startMenu.
        SceneManager.LoadScene("startMenu");
        Build();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Text after # is dropped. A line such as 30 v=1 h=-0.5 fire runs 30 frames with those
            // axes and one press of Fire1.
            var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // The last value given for a name wins, and a name left off the line gives 0, so each
            // line sets all three axes afresh.
            float Axis(string name) => words.Where(w => w.StartsWith(name + "=")).Select(w => float.Parse(w[(name.Length + 1)..])).LastOrDefault();
            Input.SetAxis("Horizontal", Axis("h"));
            Input.SetAxis("Vertical", Axis("v"));
            Input.SetAxis("Mouse ScrollWheel", Axis("scroll"));
            // A first word that is not a number means one frame; 0 or a negative count runs none,
            // yet the state line is still printed.
            for (int i = 0, frames = int.TryParse(words[0], out var n) ? n : 1; i < frames; i++)
            {
                if (i == 0 && words.Contains("fire")) Input.PressButton("Fire1");
                var scene = SceneManager.GetActiveScene().name;
                Engine.Step(1f / 60);
                // A load asked for during a frame happens at the end of Step and clears every
                // object, so a changed name means the new scene must be built. The click is then
                // held back, since click already belongs to the new scene.
                if (SceneManager.GetActiveScene().name != scene) Build();
                else if (i == 0 && words.Contains("click")) click();
            }
            // Score and time appear twice, as main's texts and then canvas's. Lives is main's
            // static count, and icons counts the RectTransforms under Lives.
            Console.WriteLine($"{SceneManager.GetActiveScene().name,-9} score {Show(0)}/{Show(2)} time {Show(1)}/{Show(3)} lives {main.live}"
                + $" icons {lives?.GetComponentsInChildren<RectTransform>().Length ?? 0} car {(car == null ? "-" : V(car.position))}");
            if (words.Contains("look"))
                foreach (var g in GameObject.scene.Where(g => g.active))
                    Console.WriteLine($"  {g.name,-12} {V(g.transform.position)} facing {V(g.transform.forward)}");
        }
    }

    static string Show(int i) => hud?[i].text ?? "-";

    static string V(Vector3 v) => $"({v.x:F2}, {v.y:F2}, {v.z:F2})";

    /// <summary>
    /// The position is set before parenting, and the parent setter keeps the world position, so x,
    /// y and z are world coordinates.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static GameObject Box(string name, float x, float y, float z, float sx, float sy, float sz, bool trigger = false, string tag = "Untagged")
    {
        var g = Make(name, x, y, z, null, tag);
        var box = g.AddComponent<BoxCollider>();
        (box.size, box.isTrigger) = (new Vector3(sx, sy, sz), trigger);
        return g;
    }

    /// <summary>
    /// Any scene other than level and startMenu, such as FinishS or GameOverS, gets one button that
    /// plays its sound and loads startMenu.
    /// </summary>
    static void Build()
    {
        var scene = SceneManager.GetActiveScene().name;
        (hud, car, lives) = (null, null, null);
        if (scene == "level") Level();
        else if (scene == "startMenu")
        {
            var m = Make("Menu", 0, 0, 0).AddComponent<menu>();
            m.sound = Blank;
            click = () => m.PlaySoundAndChangeScene("level");
        }
        else
        {
            var b = Make("Button", 0, 0, 0).AddComponent<ButtonSound>();
            b.sound = Blank;
            click = b.PlaySoundAndChangeScene;
        }
    }

    // The road runs along +Z from the car; the ground's top is at y 0.
    static void Level()
    {
        // The ground is one unit thick with its centre at y -0.5, so its top is at y 0; it spans x
        // -200 to 200 and z -100 to 300.
        Box("Ground", 0, -0.5f, 100, 400, 1, 400);
        var carObject = Box("Car", 0, 0.5f, 0, 1, 1, 1, false, "Car");
        car = carObject.transform;
        carObject.AddComponent<carmove>();
        var wheels = carObject.AddComponent<WheelRota>();
        wheels.frontLeftWheel = Make("Wheel FL", -0.5f, 0.2f, 0.4f, carObject).transform;
        wheels.frontRightWheel = Make("Wheel FR", 0.5f, 0.2f, 0.4f, carObject).transform;
        wheels.rearLeftWheel = Make("Wheel RL", -0.5f, 0.2f, -0.4f, carObject).transform;
        wheels.rearRightWheel = Make("Wheel RR", 0.5f, 0.2f, -0.4f, carObject).transform;
        // This is an inactive template: fire copies it, and while inactive it neither updates nor
        // collides.
        var bullet = Box("Bullet", 0, 0, 0, 0.2f, 0.2f, 0.2f, false, "Bullet");
        bullet.SetActive(false);
        var gun = Make("Gun", 0, 1, 0, carObject);
        gun.AddComponent<fire>().projectile = bullet.AddComponent<Rigidbody>();
        gun.AddComponent<RotateOnScroll>();

        var hudObject = Make("HUD", 0, 0, 0);
        Text Label(string name) => Make(name, 0, 0, 0, hudObject).AddComponent<Text>();
        var m = hudObject.AddComponent<main>();
        (m.scoreT, m.timerText) = (Label("Score"), Label("Timer"));
        // The prefab is also inactive. With a RectTransform, each copy placed under Lives counts
        // as one icon in the printed line, while Lives itself, a plain Transform, does not.
        m.rowImagePrefab = Make("Row Image", 0, 0, 0);
        m.rowImagePrefab.AddComponent<RectTransform>();
        m.rowImagePrefab.SetActive(false);
        m.parentTransform = lives = Make("Lives", 0, 0, 0, hudObject).transform;
        var c = hudObject.AddComponent<canvas>();
        (c.Stext, c.timerText, c.sound) = (Label("Canvas Score"), Label("Canvas Timer"), Blank);
        c.GobackB = Make("Go back", 0, 0, 0, hudObject).AddComponent<Button>();
        click = c.PlaySoundAndChangeScene;
        hud = new[] { m.scoreT, m.timerText, c.Stext, c.timerText };

        Box("Reward", 0, 0.8f, 4, 1, 1, 1, true).AddComponent<reward>();
        Walker("Walker 1", 0, 10, 180);
        Walker("Walker 2", 5, 14, 90);
        var hazard = Box("Hazard", 0, 5, 24, 1, 1, 1);
        // Turned -90 about x, the hazard's forward is (0, 1, 0), straight up.
        hazard.transform.rotation = Quaternion.Euler(-90, 0, 0);
        var drop = hazard.AddComponent<Dropobj>();
        (drop.targetPositionObject, drop.sound) = (Make("Respawn", 0, 0.5f, 21), Blank);
        Box("Crate", 0, 0.5f, 30, 1, 1, 1).AddComponent<explo>();
        Box("Sound Zone", 0, 1, 34, 3, 1, 1, true).AddComponent<triggersound>().sound = Blank;
        Box("Finish", 0, 1, 40, 3, 1, 1, true, "Finish").AddComponent<finish>().sound = Blank;

        var patroller = Make("Patroller", -25, 0.5f, -10);
        patroller.transform.rotation = Quaternion.Euler(0, 90, 0);
        patroller.AddComponent<CharacterController>();
        patroller.AddComponent<Amove>();
        var prop = Make("Prop", 10, 0, -5);
        prop.AddComponent<Animator>();
        prop.AddComponent<AnimatorTimeC>();
    }

    /// <summary>
    /// Heading is a turn about y: 180 faces -Z, back along the road toward the car, and 90 faces
    /// +X.
    /// </summary>
    static void Walker(string name, float x, float z, float heading)
    {
        var walker = Box(name, x, 0.5f, z, 0.4f, 1, 0.4f);
        walker.transform.rotation = Quaternion.Euler(0, heading, 0);
        walker.AddComponent<Rigidbody>();
        walker.AddComponent<Animator>();
        walker.AddComponent<autowalker>().sound = Blank;
    }
}
