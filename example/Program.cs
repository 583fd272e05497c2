// The example host: it does the engine's part on the stand-in in stubs/. It builds each scene
// from the scripts, runs the frames from typed input and prints what happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Name of the scene built last; Main prints it after every input line, and tests compare it to
    /// see which scene a click or a frame led to.
    /// </summary>
    public static string current;

    /// <summary>
    /// Called directly at startup and, through Loop.build, whenever a script asks for a scene. In
    /// that case Loop has already emptied the old scene, so this only has to create the new
    /// objects.
    /// </summary>
    public static void Build(string name)
    {
        current = name;
        // Looks up the public static method with exactly the scene's name and calls it with no
        // arguments, so every scene name must match a method here. For an unknown name GetMethod
        // gives null and the Invoke throws.
        typeof(Scenes).GetMethod(name).Invoke(null, null);
    }

    /// <summary>
    /// Each menu is only its buttons: objects named for the label, so "click=Start" finds them,
    /// each with a ButtonScript carrying the id that script acts on.
    /// </summary>
    public static void Title() => Buttons(("Start", 2), ("Instructions", 1));
    public static void Instructions() => Buttons(("Start", 2), ("Title", 10));
    public static void Death() => Buttons(("Retry", 5), ("Restart", 6), ("Title", 10));
    public static void Victory() => Buttons(("Title", 10));

    public static void Game()
    {
        var sky = new GameObject("Sky") { tag = "Sky" };
        sky.AddComponent<SpriteRenderer>();
        var land = sky.AddComponent<LandMaker>();
        // Gives every public AudioSource field of LandMaker its own object named after the field,
        // so playing it prints "sound FieldName" (for example "sound JetSound"); a new AudioSource
        // field there needs no change here.
        foreach (var f in typeof(LandMaker).GetFields().Where(f => f.FieldType == typeof(AudioSource))) {
            f.SetValue(land, new GameObject(f.Name).AddComponent<AudioSource>());
        }
        new GameObject("JetpackIcon");
        new GameObject("BarEmpty");
        new GameObject("BarFill").AddComponent<BarScript>();
        for (int i = 1; i <= 5; i++) {
            // Five level-name objects, numbered 1 to 5 through which; the tests expect only the
            // one for the current level to be left after the scene's first frames.
            new GameObject("LevelName" + i).AddComponent<LevelNameScript>().which = i;
        }
        var sw = new GameObject("Switch");
        sw.AddComponent<SwitchScript>().SwitchSound = new GameObject("SwitchSound").AddComponent<AudioSource>();
        // The collider is there for SwitchScript to turn off; a test checks that it ends up
        // disabled.
        sw.AddComponent<Collider2D>();
        var door = new GameObject("Door") { tag = "Door" };
        door.AddComponent<DoorScript>();
        door.transform.position = new Vector3(8.7f, -3.2f);

        // Everything built with Prefab stays out of Loop.live and never gets Start or Update; only
        // the copies that Instantiate makes take part in the scene.
        land.brick = Prefab("Brick").transform;
        land.heart = Prefab("Heart", "Heart").transform;
        land.Crate = Prefab("Crate").transform;
        var blast = Prefab("Blast");
        blast.AddComponent<BlastScript>();
        blast.AddComponent<SpriteRenderer>();
        var bomb = Prefab("Bomb");
        // The references are wired prefab to prefab (saucer to bomb to blast), so every clone made
        // later carries them.
        bomb.AddComponent<BombScript>().blast = blast.transform;
        bomb.AddComponent<Rigidbody2D>();
        var saucer = Prefab("Saucer");
        saucer.AddComponent<EnemyScript>().bomb = bomb.transform;
        land.Saucer = saucer.transform;
        var cheese = Prefab("Cheese");
        cheese.AddComponent<CheeseScript>();
        var cloud = Prefab("Cloud");
        cloud.AddComponent<CloudScript>();
        cloud.AddComponent<SpriteRenderer>();
        var shot = Prefab("Shot", "Shot");
        shot.AddComponent<ShotScript>();
        shot.AddComponent<Rigidbody2D>();
        // All three bodies share one cheese, cloud and shot prefab; the tests show LandMaker
        // picking TwoLegs, OneLeg or NoLegs from the NumLegs pref.
        land.TwoLegs = Body("TwoLegs", cheese, cloud, shot);
        land.OneLeg = Body("OneLeg", cheese, cloud, shot);
        land.NoLegs = Body("NoLegs", cheese, cloud, shot);
    }

    public static void ScrapChoice()
    {
        var sound = new GameObject("ScrapSound").AddComponent<AudioSource>();
        var names = new[] { "Leg1", "Leg2", "Arm", "Pack", "Head" };
        for (int i = 0; i < names.Length; i++) {
            var part = new GameObject(names[i]).AddComponent<ScrapScript>();
            part.PartID = i + 1;
            part.ScrapSound = sound;
            // Places PartID 1 to 5 at x = 2i − 4: −4, −2, 0, 2 and 4 for Leg1 through Head.
            part.transform.position = new Vector3(2f * i - 4f, 0f);
        }
    }

    static void Buttons(params (string name, int id)[] buttons)
    {
        foreach (var b in buttons) {
            new GameObject(b.name).AddComponent<ButtonScript>().ButtonID = b.id;
        }
    }

    static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, true) { tag = tag };

    static Transform Body(string name, GameObject cheese, GameObject cloud, GameObject shot)
    {
        // The "Guy" tag is how Main and the tests find the player's body, and copies keep it.
        var body = Prefab(name, "Guy");
        var guy = body.AddComponent<GuyScript>();
        guy.cheese = cheese.transform;
        // Six separate Sprite instances, so the current frame of the body can be told apart by
        // reference even though the sprites hold no art.
        guy.guypic = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<SpriteRenderer>();
        // Arm, Jetpack and Head become children of the body at the given offsets, so a clone of
        // the body carries its parts at the same offsets from its own position.
        Part(body, "Arm", 0.1f, 0f).AddComponent<ArmScript>().shot = shot.transform;
        Part(body, "Jetpack", -0.15f, 0f).AddComponent<JetPackScript>().cloud = cloud.transform;
        Part(body, "Head", 0f, 0.3f).AddComponent<HeadScript>();
        return body.transform;
    }

    static GameObject Part(GameObject body, string name, float x, float y)
    {
        // The parent is set before the position, so the position setter stores an offset from the
        // body, for example Head at (0, 0.3) above it, rather than an absolute point.
        var part = Prefab(name);
        part.transform.parent = body.transform;
        part.transform.position = new Vector3(x, y);
        return part;
    }
}

public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.Parse of "mouse=" and the F2 output use '.' as the decimal
        // point whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        // Must be set before any frame runs, since Loop calls build whenever a script has asked
        // for a scene.
        Loop.build = Scenes.Build;
        Scenes.Build("Title");
        string line;
        while ((line = Console.ReadLine()) != null) {
            // Each line is one input: a number word sets how many frames to run (the last one
            // wins, default 1), and key words name keys held for those frames only, because the
            // set is cleared here. A line such as "D 30 look" holds D for 30 frames, then lists
            // every object.
            int frames = 1;
            bool look = false;
            Input.keys.Clear();
            foreach (var w in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
                // click= and hit= words act at once, while the words are read, so their effects
                // land before any of the line's frames run.
                if (int.TryParse(w, out int n)) { frames = n; }
                else if (w == "fire") { Input.fire = true; }
                else if (w == "look") { look = true; }
                else if (w.StartsWith("mouse=")) { Input.mousePosition = new Vector3(float.Parse(w[6..]), 0f); }
                else if (w.StartsWith("click=")) { if (Find(w[6..]) is GameObject g) { Loop.Click(g); } }
                else if (w.StartsWith("hit=")) {
                    var names = w[4..].Split(',');
                    GameObject a = Find(names[0]), b = Find(names[1]);
                    // Both names must find live objects (Find reports any that does not); the
                    // first object gets the upward normal and the second the downward one.
                    if (a && b) { Loop.Hit(a, b, new Vector3(0f, 1f)); }
                }
                else if (Enum.TryParse(w, out KeyCode k)) { Input.keys.Add(k); }
            }
            // Fire is set only for the first of these frames, since Loop.Frame turns it off at the
            // end of each frame.
            for (int i = 0; i < frames; i++) { Loop.Frame(1f / 60f); }
            // FirstOrDefault gives null when no body exists, as in the menus, and null converts to
            // false, so "guy=" is printed only in the game scene.
            var guy = GameObject.FindGameObjectsWithTag("Guy").FirstOrDefault();
            Console.WriteLine($"{Scenes.current} level={PlayerPrefs.GetInt("Level")} health={PlayerPrefs.GetInt("Health")} fuel={PlayerPrefs.GetInt("Fuel")}"
                + (guy ? " guy=" + At(guy) : ""));
            if (look) {
                foreach (var g in Loop.live) { Console.WriteLine("  " + g.name + " " + At(g)); }
            }
        }
    }

    static GameObject Find(string name)
    {
        var g = GameObject.Find(name);
        if (!g) { Console.WriteLine("no object " + name); }
        return g;
    }

    /// <summary>
    /// Two decimals, for example "-7.10,-3.00", with '.' due to the invariant culture set in Main.
    /// </summary>
    static string At(GameObject g) => $"{g.transform.position.x:F2},{g.transform.position.y:F2}";
}
