/*
 * Checks the level puzzle components one fact at a time, using the SceneTest helpers (Obj, Add,
 * Door, Player, Enter, Hit) and Host to build objects, advance frames, wait seconds and tap keys.
 * Each fact builds only the objects a component reads, fills its public fields, drives input or
 * messages, and then asserts on door.Enter, object activity, sprites, positions or physics
 * settings. Tests share no state: the static helpers below make fresh objects on every call, and
 * Claw and Hero together set up the claw-programming level that the two B01 facts use.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;

public class B1Tests : SceneTest
{
    /// <summary>
    /// Every fact starts from the scene named "Algorithm", handed to the SceneTest base
    /// constructor.
    /// </summary>
    public B1Tests() : base("Algorithm") { }

    /// <summary>
    /// Each call makes a new object named "txt", so two calls never share a Text.
    /// </summary>
    static Text T() => C<Text>("txt", typeof(Text));
    /// <summary>
    /// GetComponent returns null unless T is among the types Obj attaches, so callers always list T
    /// in t.
    /// </summary>
    static T C<T>(string n, params Type[] t) where T : Component => Obj(n, t).GetComponent<T>();
    /// <summary>
    /// The position is set after SetParent, so x and y are local to the parent. With a null parent
    /// they are world coordinates, and z is always 0.
    /// </summary>
    static GameObject At(string n, float x, float y, Transform parent = null, params Type[] c)
    { var g = Obj(n, c); g.transform.SetParent(parent); g.transform.localPosition = new Vector3(x, y); return g; }
    static GameObject Child(string n, Transform parent, params Type[] t) => At(n, 0, 0, parent, t);
    /// <summary>
    /// Every element is a distinct new Sprite, because tests compare the shown sprite by reference
    /// with Assert.Same.
    /// </summary>
    static Sprite[] Sp(int n) => Enumerable.Range(0, n).Select(i => new Sprite()).ToArray();
    /// <summary>
    /// The tolerance applies to the full 3D distance, so z must also stay within 0.01 of 0.
    /// </summary>
    static bool Near(Vector3 a, float x, float y) => (a - new Vector3(x, y)).magnitude < 0.01f;
    /// <summary>
    /// Creates the LocalizationManager object before the components under test are added, for tests
    /// whose components need it.
    /// </summary>
    static void Loc() => Obj("LocalizationManager", typeof(LocalizationManager));
    /// <summary>
    /// Uses 44100 samples per second, mono, and truncates the length, so Clip(0.1f) has 4410
    /// samples and Clip(0.3f) has 13230.
    /// </summary>
    static AudioClip Clip(float s) => AudioClip.Create("c", (int)(s * 44100), 1, 44100, false);

    // The claw level: lever, terminal, field cells, unlock points, both doors.
    Algorithm Claw(Vector2[] cells, Vector2[] unlock, Action<Algorithm> init = null)
    {
        // Sets up the camera tagged MainCamera and a Restart object before any level objects
        // exist.
        Loc(); Obj("Main Camera", typeof(Camera)).tag = "MainCamera"; Obj("Restart", typeof(Restart));
        Add<TV>("terminal", t => { t.txt = T(); t.words = new[] { "a", "b" }; });
        // The lever is created under the name "lever", and Hero later finds it by that name to
        // place the player in its trigger.
        Add<LeverScriptExecuting>("lever", l => { l.Turn = Sp(2); l.words = new[] { "a", "b" }; l.txt = T(); }, typeof(SpriteRenderer), typeof(AudioSource));
        var field = Obj("field").transform;
        // Field is at the origin, so each cell's local position equals its world position, e.g.
        // cell (2,1) sits at world (2,1).
        foreach (var c in cells) At("cell", c.x, c.y, field);
        // Unlock points are root objects and are not field cells, so they lie off the field unless
        // a cell shares their position.
        var ups = unlock.Select(c => At("up", c.x, c.y).transform).ToArray();
        // Door() is called twice, and the names door2 and mainDoor are what the second B01 fact
        // looks up.
        Door().name = "door2"; Door().name = "mainDoor";
        // The log Text sits under a deactivated "panel", so a test can detect the panel being
        // shown when a log message appears.
        var log = Child("log", Obj("panel").transform, typeof(Text)).GetComponent<Text>(); log.transform.parent.gameObject.SetActive(false);
        return Add<Algorithm>("algorithm", a =>
        {
            // The claw starts at the origin and the fake marker one unit below it.
            a.programText = C<InputField>("input", typeof(InputField)); a.logText = log; a.fake = At("fake", 0, -1).transform;
            // The logs array holds eight null entries. The optional init runs last so a test can
            // override these defaults, e.g. set reverse and closeDoor.
            a.claw = At("claw", 0, 0, null, typeof(SpriteRenderer)).transform; a.clawSprites = Sp(2); a.logs = new string[8]; a.unlockPointsWithDoor = ups; init?.Invoke(a);
        }, typeof(AudioSource));
    }
    /// <summary>
    /// Builds a controllable player at (x,y) with gravityScale 3, so later asserts can check that
    /// gravity comes back to that value after the claw releases the player.
    /// </summary>
    static GameObject Hero(float x, float y)
    {
        var p = At("Player", x, y, null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(PlatformerCharacter2D), typeof(Platformer2DUserControl));
        // One frame runs before Enter, so the player's components exist before the player is
        // placed in the lever's trigger, where an E tap reaches the lever.
        p.tag = "Player"; p.GetComponent<Rigidbody2D>().gravityScale = 3; Host.Frame(); Enter(GameObject.Find("lever"), p); return p;
    }
    /// <summary>
    /// Replaces the program text, taps E and runs three frames; the result must be polled
    /// afterwards because the claw moves over later frames.
    /// </summary>
    static void Run(Algorithm a, string code) { a.programText.text = code; Host.Tap(KeyCode.E); Host.Frame(3); }

    [Fact]
    public void B01_TypedProgramMovesTheClawAndErrorsAreLocalized()
    {
        // The field cells are (1,0), (2,0) and (2,1), with no unlock points; the player starts at
        // (-3,-1) beside the lever.
        var a = Claw(new[] { new Vector2(1, 0), new Vector2(2, 0), new Vector2(2, 1) }, new Vector2[0]);
        var p = Hero(-3, -1);
        // The two statements are separated only by a space, so the run is expected to log exactly
        // "Missing ';'", show the panel, and leave the player ungrabbed.
        Run(a, "right(2) up(1);");
        Assert.Equal("Missing ';'", a.logText.text);
        Assert.True(a.logText.transform.parent.gameObject.activeSelf && p.transform.parent == null);
        // Taps E and runs three frames once more before the next program is typed.
        Host.Tap(KeyCode.E); Host.Frame(3);
        // The capitalised "Right" and the line break are accepted. Moving right 2 and up 1 is
        // expected to end the claw at cell (2,1) and drop the player below it at (2,0).
        Run(a, "Right(2);\n up(1); release();");
        // Until polls frame by frame with the given frame budget, so a slow claw fails only if it
        // exceeds 600 frames to grab and 900 to release.
        Assert.True(Host.Until(() => p.transform.parent == a.claw, 600));
        Assert.True(Host.Until(() => p.transform.parent == null, 900));
        Assert.True(Near(a.claw.position, 2, 1) && Near(p.transform.position, 2, 0));
        // After the release the player's gravityScale is back at 3 and its character controller is
        // enabled again.
        Assert.True(p.GetComponent<Rigidbody2D>().gravityScale == 3 && p.GetComponent<PlatformerCharacter2D>().enabled);
        // A second lever built already Active is expected to show Turn[1] after one frame, without
        // any E tap.
        var on = Add<LeverScriptExecuting>("lever", l => { l.Turn = Sp(2); l.words = new[] { "a", "b" }; l.txt = T(); l.Active = true; }, typeof(SpriteRenderer), typeof(AudioSource));
        Host.Frame(); Assert.Same(on.Turn[1], on.GetComponent<SpriteRenderer>().sprite);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void B01_OffFieldStepIsRefusedUntilUnlockdoorAndReverseUndoesDoneSteps()
    {
        // Cells are (0,0) and (1,0), and the only unlock point is (-1,0), which lies off the
        // field; reverse and closeDoor are both switched on.
        var a = Claw(new[] { Vector2.zero, new Vector2(1, 0) }, new[] { new Vector2(-1, 0) }, x => x.reverse = x.closeDoor = true);
        var p = Hero(1, -1);
        var door = GameObject.Find("door2").GetComponent<Door>();
        // The program moves left once, unlocks, then moves left again, which lands on the
        // off-field unlock point.
        Run(a, "left(1);unlockdoor();left(1);");
        Assert.True(Host.Until(() => p.transform.parent == a.claw, 600));
        // door2 must open while the claw is at (0,0), i.e. after the first step and before the
        // step onto (-1,0).
        Assert.True(Host.Until(() => door.Enter, 200) && Near(a.claw.position, 0, 0));
        Assert.True(Host.Until(() => Near(a.claw.position, -1, 0), 200));
        // After the release the claw is expected back at (0,0), undoing the completed steps, and
        // door2 then closes again.
        Assert.True(Host.Until(() => p.transform.parent == null, 400) && Near(a.claw.position, 0, 0));
        Assert.True(Host.Until(() => !door.Enter, 200));
        // The main door is never opened by this program.
        Assert.False(GameObject.Find("mainDoor").GetComponent<Door>().Enter);
    }

    [Fact]
    public void B02_WrongWordDropsItsObjectOnceRightWordOpensDoor()
    {
        var door = Door(); door.name = "door";
        var texts = new[] { T(), T(), T() };
        // Letter texts get kinematic bodies so the test can see them turned Dynamic once the right
        // word is entered.
        foreach (var t in texts) t.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var rock = C<Rigidbody2D>("rock", typeof(Rigidbody2D)); rock.isKinematic = true;
        // The list pairs the wrong word "ACT" with the rock, while the correct word is "CAT".
        var al = Add<Alphabet>("abc", a => { a.correct = "CAT"; a.texts = texts; a.List = new[] { new Alphabet.WordsList { word = "ACT", gameObject = rock.gameObject } }; });
        Host.Frame();
        // Writes one character per letter text and then calls Check; only the first three
        // characters of w are used.
        void Type(string w) { for (int i = 0; i < 3; i++) texts[i].text = w[i] + ""; al.Check(); }
        Type("ACT");
        // The wrong word drops its rock (no longer kinematic) and blanks its list entry to " ", so
        // that entry cannot match again; the door stays shut.
        Assert.True(!rock.isKinematic && al.List[0].word == " " && !door.Enter);
        Type("CAT");
        Assert.True(door.Enter && texts[0].GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic);
    }

    [Fact]
    public void B03_EInsideTheDoorSwapsRoomsAndRedDoorLosesCollider()
    {
        Loc();
        // room2 starts inactive, so the E swap can be seen as the two rooms trading their active
        // state.
        GameObject r1 = Obj("room1"), r2 = Obj("room2"), pair = Obj("pair"); r2.SetActive(false);
        // Each door stands at (x,1) and shares the rooms, the pair transform and the hint strings
        // h0 to h2.
        AnotherDoor D(float x) => Add<AnotherDoor>("door", d => { d.transform.position = new Vector3(x, 1); d.txt = T(); d.hint = new[] { "h0", "h1", "h2" }; d.room1 = r1; d.room2 = r2; d.pair = pair.transform; d.source = d.GetComponent<AudioSource>(); },
            typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource));
        AnotherDoor door = D(3), red = D(9);
        Host.Frame();
        // After one frame, only the door at x 9 loses its BoxCollider2D and turns red; the door at
        // x 3 keeps its collider.
        Assert.True(red.GetComponent<BoxCollider2D>() == null && red.GetComponent<SpriteRenderer>().color == Color.red);
        // An E tap while the player is not inside any door leaves room1 active.
        Host.Tap(KeyCode.E); Host.Frame(2);
        Assert.True(r1.activeSelf);
        Enter(door.gameObject, Player());
        Assert.Equal("h1", door.txt.text);
        Host.Tap(KeyCode.E); Host.Frame(2);
        // E inside the door swaps the rooms, advances the hint to h2, and moves pair to the door's
        // position (3,1).
        Assert.True(!r1.activeSelf && r2.activeSelf && door.txt.text == "h2" && Near(pair.transform.position, 3, 1));
        var d1 = Add<DoorChange>("door1", null, typeof(BoxCollider2D), typeof(Rigidbody2D));
        // A DoorChange moved to (9,0) is expected, two frames later, to have lost its collider and
        // have a fully frozen body.
        d1.transform.position = new Vector3(9, 0); Host.Frame(2);
        Assert.True(d1.GetComponent<BoxCollider2D>() == null && d1.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.FreezeAll);
    }

    [Fact]
    public void B04_ArrowsTurnedTo241OpenDoorAndBecomeEnemies()
    {
        // Builds three child arrows, each with HitOnce and a SpriteRenderer. With Correct all
        // zeros, the target is set by Randomize or stays zero.
        ArrowsCheck Arrows(Arrow[] objs, Door d, bool random) => Add<ArrowsCheck>("arrows", c =>
        {
            for (int i = 0; i < 3; i++) objs[i] = Child("arrow", c.transform, typeof(Rigidbody2D), typeof(HitOnce), typeof(Arrow)).GetComponent<Arrow>();
            c.objs = objs; c.Correct = new int[3]; c.door = d; c.sprts = objs.Select(a => a.gameObject.AddComponent<SpriteRenderer>()).ToArray(); c.Randomize = random;
        });
        var door = Door();
        var arrows = new Arrow[3];
        Arrows(arrows, door, false);
        Host.Frame();
        // Clicks arrow 0 once and arrow 1 three times; the door must stay shut before every click,
        // including the last.
        foreach (var i in new[] { 0, 1, 1, 1 }) { Assert.False(door.Enter); arrows[i].SendMessage("OnMouseDown"); }
        // One click is expected to leave arrow 0 at a z rotation of 90 degrees, compared to three
        // decimal places.
        Assert.Equal(90, arrows[0].transform.eulerAngles.z, 3);
        Host.Frame();
        Assert.True(door.Enter);
        // Once solved, every Arrow component reads false as a Unity object, yet each keeps the
        // Enemy tag and a disabled renderer.
        Assert.All(arrows, a => Assert.True(a.tag == "Enemy" && !a && !a.GetComponent<SpriteRenderer>().enabled));
        var rnd = new Arrow[3]; var d2 = Door();
        var ck = Arrows(rnd, d2, true);
        Host.Frame();
        // Clicks each random arrow at least once and keeps clicking until its pos equals its
        // Correct entry.
        for (int i = 0; i < 3; i++) do rnd[i].SendMessage("OnMouseDown"); while (rnd[i].pos != ck.Correct[i]);
        Assert.True(d2.Enter);
    }

    ArrowBoolCheck Switches(BoolCheckType type, Action<ArrowBoolCheck> init = null)
    {
        // The MusicManager is created only if none exists, so repeated Switches calls in one scene
        // share a single MusicManager.
        if (!GameObject.Find("MusicManager")) Obj("MusicManager", typeof(AudioSource));
        return Add<ArrowBoolCheck>("check", c =>
        {
            // Builds five switches with random targets and KillingGravity on. odd {1,3} and even
            // {2,8} are the values shown in parity mode.
            c.Type = type; c.Randomize = c.KillingGravity = true; c.door = Door(); c.Correct = new bool[5]; c.txt = T(); c.Numbers = new int[5];
            c.odd = new[] { 1, 3 }; c.even = new[] { 2, 8 }; c.Sounds = new[] { Clip(0.1f), Clip(0.3f) };
            c.Objs = Enumerable.Range(0, 5).Select(i => Child("arrow", c.transform, typeof(Rigidbody2D), typeof(ArrowBool)).GetComponent<ArrowBool>()).ToArray();
            // Each arrow's Objs[1], named "up", is what the tests expect to become active when
            // that arrow is clicked.
            foreach (var o in c.Objs) { o.Objs = new[] { Obj("not"), Obj("up") }; o.Activate = true; }
            // Each arrow gets its own hand transform and audio source, matched to it by index.
            c.Hands = c.Objs.Select(o => Obj("hand").transform).ToArray(); c.Sources = c.Objs.Select(o => C<AudioSource>("src", typeof(AudioSource))).ToArray();
            init?.Invoke(c);
        }, typeof(AudioSource));
    }

    [Fact]
    public void B05_HandsAndParitySwitchesSetToThePatternOpenTheDoor()
    {
        foreach (var type in new[] { BoolCheckType.Hands, BoolCheckType.Parity })
        {
            // Resets to Level1 on each pass so the two switch types do not share objects.
            Host.Reset("Level1");
            var c = Switches(type);
            Host.Frame();
            // In parity mode the text holds five numbers separated by '|', one per arrow in order.
            var nums = c.txt.text.Split('|');
            for (int i = 0; i < 5; i++)
                if (type == BoolCheckType.Hands ? c.Hands[i].localScale.y < 0 : int.Parse(nums[i]) % 2 == 0)
                { Assert.False(c.door.Enter); c.Objs[i].SendMessage("OnMouseDown"); Assert.True(c.Objs[i].Objs[1].activeSelf); }
            // When solved, the door opens, the checker disables itself, and the arrows' bodies
            // lose all constraints.
            Assert.True(c.door.Enter && !c.enabled && c.Objs[0].GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.None);
        }
    }

    [Fact]
    public void B05_SoundPlaysPatternAndBlowsUpOnTheEleventhPlay_WavesMutesMusic()
    {
        // Explosion is set to a Boom prefab, which is expected to appear once the pattern has been
        // played too many times.
        var c = Switches(BoolCheckType.Sound, x => x.Explosion = Host.Prefab("Boom"));
        var box = Obj("Play us out");
        var music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        Host.Frame();
        c.Sound();
        // Waits until 0.05 s before the pattern ends, where each true step lasts 0.3 s and each
        // false step 0.1 s. For example, two true steps and three false steps give 0.9 s, so music
        // is checked at 0.85 s while muted and at 1.05 s once unmuted.
        Host.Seconds(c.Correct.Sum(x => x ? 0.3f : 0.1f) - 0.05f);
        Assert.True(music.mute);
        Host.Seconds(0.2f);
        Assert.False(music.mute);
        // Eleven more plays, one frame apart, are expected to spawn a Boom clone and destroy the
        // "Play us out" object.
        for (int i = 0; i < 11; i++) { c.Sound(); Host.Frame(); }
        Assert.True(GameObject.Find("Boom(Clone)") && !box);
        var w = Switches(BoolCheckType.Waves);
        Host.Frame();
        Assert.True(music.mute);
        // The Waves checker mutes the music at once and gives each source the long clip for a true
        // step and the short clip for a false step.
        for (int i = 0; i < 5; i++) Assert.Same(w.Sounds[w.Correct[i] ? 1 : 0], w.Sources[i].clip);
    }

    [Fact]
    public void B06_ButtonLabelsInCodeOrderOpenTheDoor()
    {
        var door = Door();
        // Each button has a Rigidbody2D so the test can check the mass change on a correct entry.
        var btns = Enumerable.Range(0, 3).Select(i => C<Button>("b", typeof(Rigidbody2D), typeof(Button))).ToArray();
        foreach (var b in btns) Child("t", b.transform, typeof(Text));
        var c = Add<ArrowCheck>("check", x => { x.code = "312"; x.text = btns; });
        Host.Frame();
        // Writes one character of s per button label and then calls Check.
        void Label(string s) { for (int i = 0; i < 3; i++) btns[i].GetComponentInChildren<Text>().text = s[i] + ""; c.Check(); }
        Label("123");
        Assert.False(door.Enter);
        Label("312");
        // The order "312" opens the door with its SFX flag set and gives the third button a mass
        // of 15.
        Assert.True(door.Enter && door.SFX && btns[2].GetComponent<Rigidbody2D>().mass == 15);
    }

    [Fact]
    public void B07_PassingEveryArrowInvertsItOpensDoorAndStartsPlatforms()
    {
        var door = Door();
        var p = Player();
        Sprite inv = new Sprite(), norm = new Sprite();
        var way = At("way", 0, 5);
        // The platform starts disabled with its collider off and has one waypoint at (0,5); the
        // final asserts expect both to be switched on.
        var plat = Add<PlatformMover>("plat", m => { m.platform = m.gameObject; m.myWaypoints = new[] { way }; m.enabled = m.GetComponent<BoxCollider2D>().enabled = false; }, typeof(BoxCollider2D));
        var chk = Add<ArrowCheckNew>("check", c => { c.inversionSprite = inv; c.normalSprite = norm; c.platforms = new[] { plat.gameObject }; });
        var exits = new ArrowsNew[2];
        // Host.Build creates two entrance–exit pairs together; each exit references its entrance
        // and the checker, and the checker receives the entrances.
        Host.Build(() => chk.arrows = exits.Select((_, i) =>
        {
            var e = Add<ArrowsNew>("in", a => { a.enter = true; a.normalSprite = a.GetComponent<SpriteRenderer>().sprite = norm; }, typeof(SpriteRenderer)).gameObject;
            exits[i] = Add<ArrowsNew>("out", a => { a.entrance = e; a.checker = chk; a.inversionSprite = inv; });
            return e;
        }).ToArray());
        Host.Frame();
        // Passing an arrow means entering its entrance and then its exit.
        void Pass(int i) { Enter(chk.arrows[i], p); Enter(exits[i].gameObject, p); }
        Pass(0);
        Assert.Same(inv, chk.arrows[0].GetComponent<SpriteRenderer>().sprite);
        // Entering exit 1 without first entering entrance 1 is expected to reset arrow 0 back to
        // the normal sprite.
        Enter(exits[1].gameObject, p);
        Assert.Same(norm, chk.arrows[0].GetComponent<SpriteRenderer>().sprite);
        Pass(0); Pass(1);
        // Once both arrows are passed in order, the door opens and the platform with its collider
        // is enabled.
        Assert.True(door.Enter && plat.enabled && plat.GetComponent<BoxCollider2D>().enabled);
        Host.Frame(5);
        // Within five frames the platform has moved upward toward its waypoint.
        Assert.True(plat.transform.position.y > 0);
    }

    [Fact]
    public void B08_DoorFollowsTheBatteryStatus()
    {
        var door = Door();
        var img = Obj("img");
        Add<Battery>("battery", b => { b._door = door; b.img = img; });
        foreach (var s in new[] { BatteryStatus.Discharging, BatteryStatus.Charging, BatteryStatus.Discharging })
        {
            // The battery status goes Discharging, Charging, Discharging; the door is open only
            // while Charging, and img is always the opposite of the door.
            SystemInfo.batteryStatus = s;
            Host.Frame();
            Assert.True(img.activeSelf != door.Enter && door.Enter == (s == BatteryStatus.Charging));
        }
    }

    [Fact]
    public void B09_WalkingBehindTheWallMovesCameraAndSwitchBack()
    {
        Loc();
        var cam = Obj("cam").transform;
        GameObject a = Obj("a"), b = Obj("b"), p = Player();
        // Targets are p0 at (1,0) and p1 at (-19,0); a and b are the two sides that get swapped.
        var sw = Add<BehindSwitch>("switch", s => { s.Posits = new[] { At("p0", 1, 0).transform, At("p1", -19, 0).transform }; s.Objs = new[] { a, b }; s.cam = cam; s.txt = T(); s.words = new[] { "w0", "w1", "w2" }; });
        Host.Frame();
        Enter(sw.gameObject, p);
        // First entry puts the camera at x -20, one unit left of p1's x. It also swaps a for b,
        // shows w1, and moves the switch onto p1.
        Assert.True(cam.position == new Vector3(-20, 1.625f, -10) && !a.activeSelf && b.activeSelf && sw.txt.text == "w1" && Near(sw.transform.position, -19, 0));
        Enter(sw.gameObject, p);
        // Second entry puts the camera at x 0, again one unit left of p0's x. It restores a and b,
        // shows w2, and moves the switch back to p0.
        Assert.True(cam.position == new Vector3(0, 1.625f, -10) && a.activeSelf && !b.activeSelf && sw.txt.text == "w2" && Near(sw.transform.position, 1, 0));
    }

    [Fact]
    public void B10_StepsMoveBlocksWithinBoundsAndEnemyHitReloads()
    {
        // The block moves along x within [-2,2], starting at x -1; the player wave may go no
        // further right than x 1.
        var block = Add<BlockWaves>("block", b => { b.min = -2; b.max = 2; b.xMovement = true; b.transform.position = new Vector3(-1, 0); }, typeof(SpriteRenderer));
        var pw = Add<PlayerWave>("wave", w => { w.maxX = 1; w.blocks = new[] { block.gameObject }; w.Explosion = Host.Prefab("Boom"); }, typeof(SpriteRenderer));
        Host.Frame();
        // Each key tap is followed by 0.4 s, enough for one step to finish.
        void Key(KeyCode k) { Host.Tap(k); Host.Seconds(0.4f); }
        Key(KeyCode.D);
        // One D step brings the player to x 1 and shifts the block the other way to x -2, with
        // step at 1.
        Assert.True(Near(pw.transform.position, 1, 0) && Near(block.transform.position, -2, 0) && block.step == 1);
        Key(KeyCode.D); Key(KeyCode.W);
        // A second D at the maxX limit, followed by W, leaves the player at x 1.
        Assert.True(Near(pw.transform.position, 1, 0));
        Key(KeyCode.A);
        // A moves the player back to x 0, flips the sprite, and returns the block to x -1.
        Assert.True(Near(pw.transform.position, 0, 0) && pw.GetComponent<SpriteRenderer>().flipX && Near(block.transform.position, -1, 0));
        var enemy = Obj("enemy", typeof(BoxCollider)); enemy.tag = "Enemy";
        // The enemy hit uses the 3D trigger message with a 3D BoxCollider.
        pw.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Host.Frame();
        // The hit spawns Boom and disables the wave and its renderer, while the block still
        // exists.
        Assert.True(GameObject.Find("Boom(Clone)") && !pw.enabled && !pw.GetComponent<SpriteRenderer>().enabled && block);
        Host.Seconds(2.1f);
        // After about 2 seconds the block is gone.
        Assert.False(block);
    }

    [Fact]
    public void B11_SudokuDoorOpensWhenEveryLabelMatchesAndLateMessageShows()
    {
        var door = Door(); Loc();
        var c = Add<BordersCheck>("sudoku", x => { x.btns = new bool[12]; x.txt = T(); x.sudokuMes = "mes"; x.seconds = 1; });
        // Buttons are named "1-i", except index 10, which is named "2-10".
        var btns = Enumerable.Range(0, 12).Select(i => Obj((i == 10 ? "2-" : "1-") + i)).ToArray();
        // Each label is set to the first character of its button's name, i.e. the expected digit.
        foreach (var b in btns) Child("t", b.transform, typeof(Text)).GetComponent<Text>().text = b.name.Substring(0, 1);
        // The last label is set to "2" although its name starts with "1", so one label is wrong.
        Text last = btns[11].GetComponentInChildren<Text>(); last.text = "2";
        // With seconds at 1, the message sudokuMes is expected on screen after 1.1 s.
        Host.Seconds(1.1f);
        Assert.Equal("mes", c.txt.text);
        foreach (var b in btns) c.Check(b);
        Assert.False(door.Enter);
        // Correcting the last label to "1" and checking that button alone opens the door.
        last.text = "1"; c.Check(btns[11]);
        Assert.True(door.Enter);
    }

    [Fact]
    public void B12_SleepOpensTheDoorAtOnce()
    {
        var door = Door();
        var b = Add<Break>("break", x => { x.door = door; x._text = T(); });
        // The door opens and the sleep text is set as soon as the component is added, before any
        // frame.
        Assert.True(door.Enter && b._text.text == "[(-_-)]Zzz");
    }

    [Fact]
    public void B13_TenJumpsIntoTheRoofBreakIt()
    {
        // The player is marked not grounded, as it is while jumping into the roof.
        var p = Player(); p.AddComponent<PlatformerCharacter2D>().m_Grounded = false;
        var roof = C<Rigidbody2D>("roof", typeof(Rigidbody2D)); roof.constraints = RigidbodyConstraints2D.FreezeAll;
        GameObject bad = Obj("bad"); var cell = C<AudioSource>("cell", typeof(AudioSource));
        var br = Add<BrokenRoof>("broken", b =>
        {
            Child("Audio Source", b.transform, typeof(AudioSource));
            b.Pref = Host.Prefab("dust").transform; b.Roof = roof.transform; b.Bad = new[] { bad }; b.Celling = new[] { cell.gameObject }; b.RoofSounds = Enumerable.Range(0, 10).Select(i => Clip(0.1f)).ToArray();
        }, typeof(AudioSource));
        Host.Frame();
        // After the first frame the ceiling audio is muted.
        Assert.True(cell.mute);
        Host.Seconds(5);
        // Five seconds in, at least one dust clone exists.
        Assert.NotNull(GameObject.Find("dust(Clone)"));
        for (int i = 0; i < 9; i++) Enter(br.gameObject, p);
        // After nine entries the roof sits at y -0.45 and the bad object is still present.
        Assert.True(Near(roof.transform.position, 0, -0.45f) && bad);
        Enter(br.gameObject, p);
        Host.Frame();
        // The tenth entry releases the roof's constraints, destroys the bad object, unmutes the
        // ceiling and disables the component.
        Assert.True(roof.constraints == RigidbodyConstraints2D.None && !bad && !cell.mute && !br.enabled);
        roof.gameObject.AddComponent<Roof>(); roof.tag = "Enemy";
        // A Roof tagged Enemy that hits a barrier loses its tag.
        Hit(roof.gameObject, Obj("barrier", typeof(BoxCollider2D)));
        Assert.Equal("Untagged", roof.tag);
    }

    /// <summary>
    /// A press is a collision, then a collision exit using by's Collider2D, then 2.1 s of waiting.
    /// </summary>
    static void Press(GameObject b, GameObject by) { Hit(b, by); b.SendMessage("OnCollisionExit2D", new Collision2D(by.GetComponent<Collider2D>())); Host.Seconds(2.1f); }

    [Fact]
    public void B14_PressedSequenceContainingTheCodeOpensTheDoor()
    {
        var door = Door();
        var check = Add<ButtCheck>("code", null, typeof(Text));
        // The code text shows the correct sequence as soon as the component is added.
        Assert.Equal(check.correct, check.GetComponent<Text>().text);
        var bs = new[] { "Button1", "Button2" }.Select(n => Add<Buttons>(n, b => { b.checker = check; b.pressed = new Sprite(); }, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource)).gameObject).ToArray();
        var p = Player();
        Host.Frame();
        // Prefixes one press of the other button, so the code has to be found inside a longer
        // sequence. For example, correct "2112" gives "12112". The mapping ch - '1' assumes the
        // code uses only the digits 1 and 2.
        var seq = (check.correct[0] == '1' ? "2" : "1") + check.correct;
        foreach (var ch in seq) { Assert.False(door.Enter); Press(bs[ch - '1'], p); }
        // All presses are recorded in clicks; after solving, the door is open and the static
        // _correct is null.
        Assert.True(seq == check.clicks && door.Enter && ButtCheck._correct == null);
    }

    [Fact]
    public void B14_SlashesShowTheCodeAndStrokesAcrossButtonsEnterIt()
    {
        var door = Door();
        var code = Add<ButtCheck>("code", null, typeof(Text));
        var sl = Add<Slashes>("slashes", s => s.txt = code.GetComponent<Text>());
        var btn = new[] { "btn1", "btn2", "btn3" }.Select(n => Child(n, sl.transform, typeof(SlashesBtn))).ToArray();
        var p = Player();
        Host.Frame();
        // The code is displayed with each '1' as a backslash and each '2' as a forward slash.
        Assert.Equal(code.correct.Replace('1', '\\').Replace('2', '/'), code.GetComponent<Text>().text);
        // cur tracks the button the stroke is at, where 3 means the third button; the stroke
        // starts by entering btn3.
        int cur = 3; Enter(btn[2], p);
        // From btn3, a digit d enters button d. Otherwise it enters button d if the stroke is at
        // another button, and then returns through btn3. For example, "12" gives btn3, btn1, btn2,
        // btn3.
        foreach (var ch in code.correct) { int d = ch - '0'; if (cur == 3) cur = d; else { if (cur != d) Enter(btn[d - 1], p); cur = 3; } Enter(btn[cur - 1], p); }
        Assert.True(door.Enter && !sl.enabled);
    }

    [Fact]
    public void B15_PlateOpensDoorAndRetiresAfterRelease()
    {
        var door = Door();
        var plate = Add<ButtonDoor>("Button1", b => { b.door = door; b.pressed = new Sprite(); }, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource));
        Host.Frame();
        Press(plate.gameObject, Player());
        // After the press and wait, the door is open and the plate component is destroyed.
        Assert.True(door.Enter && !plate);
    }
}
