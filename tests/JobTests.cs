/*
 * Drives the example's scenes under xUnit, one frame of 1/60 s at a time, with keys, the fire
 * button, clicks and collisions set by hand. Each test checks PlayerPrefs, the live objects and
 * the "sound NAME" lines captured from standard output. The engine, the prefs and the input are
 * all shared static state, so the constructor resets them before every test and parallel runs are
 * switched off. Game seeds the prefs a level reads, then builds it and runs the two frames its
 * scripts need to set themselves up.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene with the example's own scene methods and runs the stand-in's frames.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // xUnit makes a new instance per test, so this writer holds only the current test's sound
        // lines.
        Console.SetOut(output);
        Loop.Clear();
        Loop.build = Scenes.Build;
        PlayerPrefs.DeleteAll();
        Input.keys.Clear();
        Input.mousePosition = new Vector3(400f, 0f);
        // A zero-length frame on the emptied scene clears Input.before and the fire flag, so keys
        // or fire left by an earlier test cannot hide a key press or add a shot.
        Loop.Frame(0f);
        // Seeding after that frame makes the random draws of the scene scripts repeat from run to
        // run, so the range checks on random behaviour are stable.
        UnityEngine.Random.InitState(1);
    }

    static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++) { Loop.Frame(1f / 60f); }
    }

    /// <summary>
    /// Clears every held key afterwards, not just the ones given.
    /// </summary>
    static void Hold(int frames, params KeyCode[] keys)
    {
        Input.keys.UnionWith(keys);
        Run(frames);
        Input.keys.Clear();
    }

    /// <summary>
    /// Two frames: the first runs Start on the scene's scripts, which may spawn clones, and the
    /// second runs Start on those clones.
    /// </summary>
    static void Game(int level = 1, int legs = 2, int arm = 1, int pack = 1, int head = 1, int health = 10, int fuel = 10)
    {
        foreach (var (key, value) in new[] { ("Level", level), ("NumLegs", legs), ("HasArm", arm), ("HasPack", pack),
                ("HasHead", head), ("Health", health), ("Fuel", fuel) }) {
            PlayerPrefs.SetInt(key, value);
        }
        Loop.Clear();
        Scenes.Build("Game");
        Run(2);
    }

    static GameObject Guy => GameObject.FindGameObjectsWithTag("Guy").Single();
    static Rigidbody2D Body => Guy.GetComponent<Rigidbody2D>();
    static int Count(string name) => Loop.live.Count(g => g.name == name);
    static void Click(string name) => Loop.Click(GameObject.Find(name));
    static void Hit(string a, string b) => Loop.Hit(GameObject.Find(a), GameObject.Find(b), new Vector3(0f, 1f));
    /// <summary>
    /// Counts exact lines, so "sound JetSound" and "sound Jet" are never confused.
    /// </summary>
    int Sounds(string name) => output.ToString().Split('\n').Count(l => l.TrimEnd() == "sound " + name);

    /// <summary>
    /// Copies the saucer's own bomb prefab, so a bomb can be placed at will without waiting for a
    /// saucer to drop one; its Start runs on the next frame.
    /// </summary>
    static GameObject Bomb(float x, float y) =>
        UnityEngine.Object.Instantiate(GameObject.Find("Saucer(Clone)").GetComponent<EnemyScript>().bomb, new Vector3(x, y), Quaternion.identity).gameObject;

    [Fact]
    public void MenusLoadTheirScenes()
    {
        Scenes.Build("Title");
        Run();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Click("Instructions");
        Run();
        Assert.Equal("Instructions", Scenes.current);
        Click("Title");
        Run();
        Click("Start");
        Run();
        // The Game scene is built at the end of the frame that handles the click, but its scripts
        // start only in the next frame, which is why the cursor is checked one Run later.
        Assert.Equal("Game", Scenes.current);
        Assert.Equal(1, PlayerPrefs.GetInt("JustStarting"));
        Run();
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
    }

    [Fact]
    public void NewGameSetsUpLevelOne()
    {
        PlayerPrefs.SetInt("JustStarting", 1);
        Scenes.Build("Game");
        Run();
        foreach (var (key, value) in new[] { ("Level", 1), ("Health", 10), ("Fuel", 10), ("NumLegs", 2), ("HasArm", 1),
                ("HasPack", 1), ("HasHead", 1), ("Dying", 0), ("JustStarting", 0), ("LevelStartHealth", 10), ("LevelStartFuel", 10) }) {
            Assert.Equal(value, PlayerPrefs.GetInt(key));
        }
        Assert.All(Loop.live.Where(g => g.name == "Brick(Clone)"), b => Assert.Equal(-4f, b.transform.position.y));
        Assert.Equal(1, Count("Crate(Clone)"));
        Assert.Equal(new[] { 0f, 3f }, new[] { GameObject.Find("Saucer(Clone)").transform.position.x, GameObject.Find("Saucer(Clone)").transform.position.y });
        var hearts = GameObject.FindGameObjectsWithTag("Heart").Select(h => h.transform.position.x).ToArray();
        Assert.Equal(10, hearts.Length);
        // Hearts run from −9.5 in steps of 0.7, compared to three decimals.
        Assert.Equal(-9.5f, hearts[0], 3);
        Assert.Equal(-8.8f, hearts[1], 3);
        Assert.Equal(1, Count("TwoLegs(Clone)"));
        Run();
        Assert.Equal(new[] { "LevelName1" }, Loop.live.Where(g => g.name.StartsWith("LevelName")).Select(g => g.name));
        Assert.All(new[] { "Arm", "Jetpack", "Head", "JetpackIcon", "BarFill", "BarEmpty" }, n => Assert.Equal(1, Count(n)));
    }

    [Fact]
    public void LevelsScaleCratesAndSaucers()
    {
        foreach (var (level, crates) in new[] { (1, 1), (2, 2), (5, 4) }) {
            Game(level);
            Assert.Equal(crates, Count("Crate(Clone)"));
            // Distinct x positions make sure no two crates were placed on the same spot.
            Assert.Equal(crates, Loop.live.Where(g => g.name == "Crate(Clone)").Select(g => g.transform.position.x).Distinct().Count());
            Assert.Equal(level, Count("Saucer(Clone)"));
        }
    }

    [Fact]
    public void MissingPartsAndBodiesFollowThePrefs()
    {
        Game(legs: 1, pack: 0, arm: 0, head: 0);
        Assert.Equal(1, Count("OneLeg(Clone)"));
        Assert.All(new[] { "Arm", "Jetpack", "Head", "JetpackIcon", "BarFill", "BarEmpty" }, n => Assert.Equal(0, Count(n)));
        Game(legs: 0);
        Assert.Equal(1, Count("NoLegs(Clone)"));
        // Head defaults to 1 in Game, so the legless body still carries its head.
        Assert.Equal(1, Count("Head"));
    }

    [Fact]
    public void TwoLegsWalkAndMirror()
    {
        Game();
        var sprites = Guy.GetComponent<GuyScript>().guypic;
        var seen = new System.Collections.Generic.HashSet<Sprite>();
        Input.keys.Add(KeyCode.D);
        for (int i = 0; i < 30; i++) {
            Run();
            seen.Add(Guy.GetComponent<SpriteRenderer>().sprite);
            Assert.Equal(1.7f, Body.velocity.x);
        }
        // Holding D for 30 frames shows exactly the first five body sprites, sorted here in guypic
        // order; the sixth never appears while walking.
        Assert.Equal(sprites.Take(5), seen.OrderBy(s => Array.IndexOf(sprites, s)));
        Assert.Equal(0.3f, Guy.transform.localScale.x);
        Input.keys.Clear();
        Run(2);
        Assert.Equal(0f, Body.velocity.x);
        Hold(2, KeyCode.A);
        Assert.Equal(-1.7f, Body.velocity.x);
        Assert.Equal(-0.3f, Guy.transform.localScale.x);
    }

    [Fact]
    public void OneLegHopsBetweenCrouches()
    {
        Game(legs: 1);
        Hold(1, KeyCode.D);
        Assert.Equal(1.7f, Body.velocity.x);
        Input.keys.Add(KeyCode.D);
        Run(6);
        Assert.Equal(0f, Body.velocity.x);
        int frames = 0;
        // The 60-frame cap makes the test fail rather than spin forever if no hop comes.
        while (Body.velocity.y == 0f && frames++ < 60) { Run(); }
        Assert.Equal(2.5f, Body.velocity.y);
        Run();
        Assert.Equal(1.7f, Body.velocity.x);
    }

    [Fact]
    public void NoLegsLurchThenCountAsJumping()
    {
        Game(legs: 0);
        Input.keys.Add(KeyCode.D);
        int frames = 0;
        while (Body.velocity.y == 0f && frames++ < 60) { Run(); }
        Assert.InRange(frames, 27, 29);
        Assert.Equal(2.5f, Body.velocity.y);
        Run(58);
        Assert.Equal(new[] { 0f, 2.5f }, new[] { Body.velocity.x, Body.velocity.y });
        float fastest = 0f;
        for (int i = 0; i < 4; i++) {
            Run();
            fastest = Math.Max(fastest, Body.velocity.x);
        }
        // Over the next four frames the sideways lurch peaks at 0.8.
        Assert.Equal(0.8f, fastest);
    }

    [Fact]
    public void JetBurnsFuelAndPuffsClouds()
    {
        Game();
        Hold(1, KeyCode.W);
        Assert.Equal(9, PlayerPrefs.GetInt("Fuel"));
        // One frame with W costs one unit of fuel (10 to 9) and sets the y velocity to 5; the
        // sound follows a frame later.
        Assert.Equal(5f, Body.velocity.y);
        Run();
        Assert.Equal(1, Sounds("JetSound"));
        Run(58);
        Assert.InRange(Count("Cloud(Clone)"), 19, 21);
        var cloud = GameObject.Find("Cloud(Clone)");
        Assert.True(cloud.transform.localScale.x > 1f);
        Assert.True(cloud.GetComponent<SpriteRenderer>().color.a < 0.6f);
        Assert.InRange(GameObject.Find("BarFill").transform.localScale.x, 0.74f, 0.76f);
        Run(125);
        Assert.Equal(0, Count("Cloud(Clone)"));
    }

    [Fact]
    public void NoFuelOrNoJetpackMeansNoJet()
    {
        // Each pair turns off one requirement in turn: a jetpack with no fuel, then fuel with no
        // jetpack.
        foreach (var (pack, fuel) in new[] { (1, 0), (0, 5) }) {
            Game(pack: pack, fuel: fuel);
            Hold(2, KeyCode.W);
            Assert.Equal(fuel, PlayerPrefs.GetInt("Fuel"));
            Assert.Equal(0f, Body.velocity.y);
        }
        Assert.Equal(0, Sounds("JetSound"));
    }

    [Fact]
    public void CheeseDropsAndShrinksAway()
    {
        Game();
        Hold(1, KeyCode.S);
        var cheese = GameObject.Find("Cheese(Clone)");
        Assert.Equal(-3.6f, cheese.transform.position.y, 3);
        // The cheese lands 0.6 below the body, at −3.6 against −3.0, at the start x of −7.1.
        Assert.Equal(-3.0f, Guy.transform.position.y, 3);
        Assert.Equal(-7.1f, Guy.transform.position.x, 3);
        Run(61);
        Assert.Equal(1, Sounds("CheeseSound"));
        Assert.Equal(0.9f, cheese.transform.localScale.x, 2);
        Run(477);
        Assert.True(cheese);
        Run(4);
        // The cheese is still there 539 frames after the drop and gone within 4 frames more.
        Assert.False(cheese);
    }

    [Fact]
    public void HeadlessGuyPressesAtRandom()
    {
        Game(head: 0, fuel: 0);
        Input.keys.Add(KeyCode.A);
        int right = 0, longest = 0, cheesy = 0, most = 0, still = 0, stillest = 0;
        for (int i = 0; i < 1800; i++) {
            int cheeses = Count("Cheese(Clone)");
            var sprite = Guy.GetComponent<SpriteRenderer>().sprite;
            Run();
            // Counts unbroken frames of walking right while only A is held. Over 1800 frames the
            // checks say: some run lasts longer than 5 frames, a cheese never appears on two
            // frames in a row, the sprite never stays the same for more than 8 frames, and the
            // three Duh sounds play 8 to 60 times in all.
            right = Body.velocity.x == 1.7f ? right + 1 : 0;
            longest = Math.Max(longest, right);
            cheesy = Count("Cheese(Clone)") > cheeses ? cheesy + 1 : 0;
            most = Math.Max(most, cheesy);
            still = Guy.GetComponent<SpriteRenderer>().sprite == sprite ? still + 1 : 0;
            stillest = Math.Max(stillest, still);
        }
        Assert.True(longest > 5);
        Assert.Equal(1, most);
        Assert.InRange(stillest, 1, 8);
        Assert.InRange(Sounds("Duh1Sound") + Sounds("Duh2Sound") + Sounds("Duh3Sound"), 8, 60);
    }

    [Fact]
    public void HeadlessWithoutJetpackNeverJets()
    {
        Game(head: 0, pack: 0);
        Run(1800);
        // Without a jetpack, 1800 frames of random pressing leave the fuel untouched at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal(0, Sounds("JetSound"));
    }

    [Fact]
    public void ShotDownSaucerFallsAndDriftsAgain()
    {
        Game();
        // The mouse at x = 800 is the stub's Screen.width, the right edge, and fire is set for
        // this one frame only.
        Input.mousePosition = new Vector3(800f, 0f);
        Input.fire = true;
        Run();
        var arm = GameObject.Find("Arm").transform;
        var shot = GameObject.Find("Shot(Clone)");
        Assert.Equal(-90f, arm.rotation.z);
        Assert.Equal(3f, shot.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0f, shot.GetComponent<Rigidbody2D>().velocity.y, 3);
        // The shot starts 0.6 ahead of the arm and has already moved 3 × 1/60 = 0.05 in its first
        // frame.
        Assert.Equal(arm.position.x + 0.6f + 3f / 60f, shot.transform.position.x, 3);
        // Both objects get OnCollisionEnter2D; the shot asks for its puff sound and destroys
        // itself, and it is gone at the end of the next frame.
        Hit("Shot(Clone)", "Saucer(Clone)");
        Run();
        Assert.False(shot);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Sounds("ShotSound"), Sounds("ShotPuffSound"), Sounds("AlienHitSound") });
        var saucer = GameObject.Find("Saucer(Clone)").transform;
        Assert.NotEqual(0f, saucer.rotation.z);
        Run(170);
        // After 170 frames the downed saucer rests at −3.6 and has thumped once; 20 frames later
        // it is upright and rising again.
        Assert.Equal(-3.6f, saucer.position.y);
        Assert.Equal(1, Sounds("Thump"));
        Run(20);
        Assert.Equal(0f, saucer.rotation.z);
        Assert.True(saucer.position.y > -3.6f);
    }

    [Fact]
    public void BombBlastHurtsTheGuyOnce()
    {
        Game();
        while (Count("Bomb(Clone)") == 0) { Run(); }
        Run();
        Assert.Equal(1, Sounds("BombSound"));
        GameObject.Find("Bomb(Clone)").transform.position = new Vector3(-7.2f, -3f);
        // Near the body at (−7.1, −3.0), the bomb makes its blast at once, during the hit itself,
        // 0.2 below the bomb and at scale 0.2.
        Hit("Bomb(Clone)", "Brick(Clone)");
        var blast = GameObject.Find("Blast(Clone)").transform;
        Assert.Equal(-3.2f, blast.position.y, 3);
        Assert.Equal(0.2f, blast.localScale.x);
        Run(2);
        Assert.Equal(9, PlayerPrefs.GetInt("Health"));
        Assert.Equal(9, Count("Heart(Clone)"));
        Assert.Equal(new[] { 1, 1 }, new[] { Sounds("BoomSound"), Sounds("OuchSound") });
        var sky = GameObject.Find("Sky").GetComponent<SpriteRenderer>();
        Assert.Equal(0f, sky.color.g);
        // The sky loses its green when the body is hurt and gets it back 13 frames later.
        Run(13);
        Assert.Equal(1f, sky.color.g);
        Run(3);
        Assert.False(blast);
        // The blast is gone after 3 more frames and health is still 9, so one blast cost exactly
        // one point.
        Assert.Equal(9, PlayerPrefs.GetInt("Health"));
    }

    [Fact]
    public void SaucerBombsWaitOutTheirCooldown()
    {
        Game(level: 2);
        // Removes one of level 2's two saucers (at the end of the next frame), so every bomb
        // counted comes from a single saucer. Starting last at −100 makes the first bomb's gap at
        // least 100, so only the gaps between bombs can bring the minimum under 30.
        UnityEngine.Object.Destroy(Loop.live.Last(g => g.name == "Saucer(Clone)"));
        int last = -100, gap = 1000, bombs = 0;
        for (int i = 0; i < 1800; i++) {
            Run();
            if (Count("Bomb(Clone)") > bombs) { gap = Math.Min(gap, i - last); last = i; }
            bombs = Count("Bomb(Clone)");
        }
        Assert.True(bombs > 5);
        Assert.True(gap >= 30);
    }

    [Fact]
    public void BombsSparedAndBlastsOutOfReach()
    {
        Game();
        var bomb = Bomb(0f, 0f);
        // A bomb touching another bomb or a saucer makes no blast.
        Loop.Hit(bomb, Bomb(0f, 0.1f), new Vector3(0f, 1f));
        Loop.Hit(bomb, GameObject.Find("Saucer(Clone)"), new Vector3(0f, 1f));
        Run();
        Assert.Equal(0, Count("Blast(Clone)"));
        Loop.Hit(Bomb(-6.3f, -3f), GameObject.Find("Brick(Clone)"), new Vector3(0f, 1f));
        // Blasts at (−6.3, −3) and (−7.2, −1.9) are 0.8 to the side of and 1.1 above the body at
        // (−7.1, −3.0): both go off, but neither hurts, unlike the one at (−7.2, −3).
        Loop.Hit(Bomb(-7.2f, -1.9f), GameObject.Find("Brick(Clone)"), new Vector3(0f, 1f));
        Run(2);
        Assert.Equal(2, Count("Blast(Clone)"));
        Assert.Equal(10, PlayerPrefs.GetInt("Health"));
    }

    [Fact]
    public void DyingLeadsToDeathAndRetry()
    {
        Game(health: 1, fuel: 4);
        // Fuel is lowered after the level has started with 4, so the later check shows that Retry
        // brings back the start-of-level fuel, not the current value.
        PlayerPrefs.SetInt("Fuel", 2);
        Loop.Hit(Bomb(-7.2f, -3f), GameObject.Find("Brick(Clone)"), new Vector3(0f, 1f));
        Run(2);
        Assert.Equal(1, PlayerPrefs.GetInt("Dying"));
        Run(170);
        Assert.Equal("Game", Scenes.current);
        // The Death scene comes 170 to 190 frames after dying begins.
        Run(20);
        Assert.Equal("Death", Scenes.current);
        Click("Retry");
        Run();
        Assert.Equal("Game", Scenes.current);
        Assert.Equal(new[] { 1, 4, 0 }, new[] { PlayerPrefs.GetInt("Health"), PlayerPrefs.GetInt("Fuel"), PlayerPrefs.GetInt("Dying") });
    }

    [Fact]
    public void RestartRefillsHealthAndFuel()
    {
        PlayerPrefs.SetInt("Dying", 1);
        Scenes.Build("Death");
        Run();
        Click("Restart");
        Run();
        Assert.Equal("Game", Scenes.current);
        Assert.Equal(new[] { 10, 10, 0 }, new[] { PlayerPrefs.GetInt("Health"), PlayerPrefs.GetInt("Fuel"), PlayerPrefs.GetInt("Dying") });
    }

    [Fact]
    public void ExitLeadsToScrapChoiceAndTheNextLevel()
    {
        Game(level: 2);
        // Placed 0.2 left of the door at (8.7, −3.2), the body exits on the next frame, and the
        // level count goes up before the scrap choice.
        Guy.transform.position = new Vector3(8.5f, -3.2f);
        Run();
        Assert.Equal("ScrapChoice", Scenes.current);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Run();
        Assert.All(new[] { "Leg1", "Leg2", "Arm", "Pack", "Head" }, n => Assert.Equal(1, Count(n)));
        Click("Arm");
        Click("Head");
        // Both clicks come before any frame; only the first counts, so HasArm drops to 0 and
        // HasHead stays 1.
        Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("HasArm"), PlayerPrefs.GetInt("HasHead") });
        Assert.Equal(1, Sounds("ScrapSound"));
        Run(60);
        Assert.True(GameObject.Find("Arm").transform.position.y < -20f);
        Run(40);
        Assert.Equal("Game", Scenes.current);
        Run(2);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        // The level stays at 3 after the next Game scene starts, and that scene has no arm.
        Assert.Equal(0, Count("Arm"));
    }

    [Fact]
    public void ScrapChoiceShowsOnlyWhatIsLeft()
    {
        PlayerPrefs.SetInt("NumLegs", 1);
        PlayerPrefs.SetInt("HasPack", 1);
        Scenes.Build("ScrapChoice");
        Run(2);
        // With only NumLegs 1 and HasPack 1 set (every other pref reads 0), only Leg1 and Pack
        // remain.
        Assert.Equal(new[] { "Leg1", "Pack" }, Loop.live.Where(g => g.GetComponent<ScrapScript>()).Select(g => g.name));
        Click("Leg1");
        Assert.Equal(0, PlayerPrefs.GetInt("NumLegs"));
    }

    [Fact]
    public void LevelFiveExitWins()
    {
        Game(level: 5);
        Guy.transform.position = new Vector3(8.5f, -3.2f);
        Run();
        Assert.Equal("Victory", Scenes.current);
        Assert.Equal(6, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void SwitchOpensTheDoorOnce()
    {
        Game();
        var sw = GameObject.Find("Switch").transform;
        // After two frames the switch follows t = 2/60: x = |cos t|·6.3 ≈ 6.2965, y = |sin t|·5.5
        // − 2 ≈ −1.8167.
        Assert.Equal(Mathf.Abs(Mathf.Cos(2f / 60f)) * 6.3f, sw.position.x, 3);
        Assert.Equal(Mathf.Abs(Mathf.Sin(2f / 60f)) * 5.5f - 2f, sw.position.y, 3);
        Input.fire = true;
        Run();
        Hit("Shot(Clone)", "Switch");
        // A shot and then the body both touch the switch, yet the sound plays once and the
        // collider ends up disabled.
        Hit("TwoLegs(Clone)", "Switch");
        var door = GameObject.Find("Door");
        Run(30);
        Assert.Equal(0.5f, door.transform.localScale.y, 1);
        Assert.Equal(1, Sounds("SwitchSound"));
        Assert.False(GameObject.Find("Switch").GetComponent<Collider2D>().enabled);
        var stopped = sw.position;
        Run(31);
        Assert.False(door);
        // The door shrinks to half height in 30 frames and is gone 31 frames later; the switch
        // stays where it stopped.
        Assert.Equal(stopped.x, sw.position.x);
    }

    [Fact]
    public void GuyTouchingTheSwitchOpensTheDoor()
    {
        Game();
        Hit("TwoLegs(Clone)", "Switch");
        Run(62);
        Assert.Equal(0, Count("Door"));
    }

    [Fact]
    public void SoundRequestsPlayOnce()
    {
        Game();
        var flags = new[] { "NeedBoom", "NeedShot", "NeedShotPuff", "NeedOuch", "NeedCheeseSound", "NeedJetSound", "NeedThump", "NeedAlienHit", "NeedBomb", "NeedDuh" };
        // Sets all ten sound requests at once. Two frames later each flag is back to 0 and exactly
        // ten lines were printed, with a single Duh variant among them.
        foreach (var f in flags) { PlayerPrefs.SetInt(f, 1); }
        var before = output.ToString().Length;
        Run(2);
        Assert.All(flags, f => Assert.Equal(0, PlayerPrefs.GetInt(f)));
        var played = output.ToString()[before..].Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(10, played.Length);
        Assert.Single(played, l => l.StartsWith("sound Duh"));
        Assert.All(new[] { "Boom", "Shot", "ShotPuff", "Ouch", "Cheese", "Jet", "AlienHit", "Bomb" }, s => Assert.Contains("sound " + s + "Sound", played));
        // The Thump field of LandMaker is named without "Sound", so its line is "sound Thump".
        Assert.Contains("sound Thump", played);
    }
}
