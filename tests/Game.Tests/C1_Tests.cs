/*
 * Scene tests for one group of puzzle components. Each test builds its objects with the SceneTest
 * helpers and steps the simulated host with Host.Frame, Host.Seconds and Host.Tap. It then drives
 * the puzzle, either through Unity messages sent with SendMessage or by calling the component's
 * public methods directly. Finally it asserts on the door's Enter flag and on visible state such
 * as sprites, texts and active flags. The static helpers at the top build the arrays of sprites,
 * clips and components that the puzzles are wired with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;
using FO = Obj;
using UO = UnityEngine.Object;

public class C1Tests : SceneTest
{
    /// <summary>
    /// Each call makes n distinct Sprite instances, so tests can use Assert.Same to check which
    /// index a renderer ended up showing.
    /// </summary>
    static Sprite[] Sp(int n) => Enumerable.Range(0, n).Select(_ => new Sprite()).ToArray();
    /// <summary>
    /// Each clip holds 441 mono samples at 44100 Hz (10 ms). The tests only vary how many clips an
    /// array holds, as with Au(1) and Au(2).
    /// </summary>
    static AudioClip[] Au(int n) => Enumerable.Range(0, n).Select(_ => AudioClip.Create("a", 441, 1, 44100, false)).ToArray();
    /// <summary>
    /// Builds an array from a factory that receives the index, so N(3, i =&gt; ...) calls f with 0,
    /// 1 and 2 in that order.
    /// </summary>
    static T[] N<T>(int n, Func<int, T> f) => Enumerable.Range(0, n).Select(f).ToArray();
    static Text Tx() => Add<Text>("t");
    static Door Dr() { var d = Door(); d.name = "door"; return d; }
    /// <summary>
    /// Creates a named child with the given components under p, for objects a component reaches
    /// through its children, such as a label Text.
    /// </summary>
    static GameObject Under(Component p, string n, params Type[] t) { var g = Obj(n, t); g.transform.SetParent(p.transform); return g; }
    static void Loc() => Obj("LocalizationManager", typeof(LocalizationManager));
    /// <summary>
    /// Simulates a mouse press by sending OnMouseDown directly, with no raycast or camera involved.
    /// </summary>
    static void Click(Component c) => c.SendMessage("OnMouseDown");

    [Fact]
    public void C01_BlocksClickedInOrderOpenTheDoor()
    {
        var door = Door();
        // The required block order is IDs 2, 0, 1. CorrectSounds and FailSounds share one two-clip
        // array.
        var m = Add<DirCheck>("Dir", d => { d._Door = door; d.Correct = new List<int> { 2, 0, 1 }; d.CorrectSounds = d.FailSounds = Au(2); }, typeof(AudioSource));
        // Each block's ID is its index in b, and each block gets two sprites so the pressed state
        // can be seen.
        var b = m.Blocks = N(3, i => Add<DirObj>("b", o => { o.ID = i; o.Imgs = Sp(2); o.transform.SetParent(m.transform); }, typeof(SpriteRenderer)));
        Host.Frame();
        // Block 2 is the correct first step, but block 1 is not the expected second step, so the
        // progress in Current must be discarded and no block may stay pressed.
        Click(b[2]); Click(b[1]);
        Assert.Empty(m.Current);
        Assert.All(b, o => Assert.False(o.Pressed));
        // A repeated 2 fails at the second step. The later sequence 2, 0, 2 fails at the third
        // step, and both failures must reset everything.
        Click(b[2]); Click(b[2]); Assert.Empty(m.Current);
        Click(b[2]); Click(b[0]); Click(b[2]); Assert.Empty(m.Current); Assert.All(b, o => Assert.False(o.Pressed));
        m.CorrectSounds = Au(1);
        // The correct sequence runs on a worker task under a 5 s limit, so a hang makes Wait
        // return false and fails the test. The door must stay closed before each of the three
        // clicks.
        Assert.True(System.Threading.Tasks.Task.Run(() => { foreach (int i in new[] { 2, 0, 1 }) { Assert.False(door.Enter); Click(b[i]); } }).Wait(5000));
        Assert.True(door.Enter);
        // Block 1, the last one pressed, must show its second sprite.
        Assert.Same(b[1].Imgs[1], b[1].GetComponent<SpriteRenderer>().sprite);
        // No exception may have been logged during the whole run.
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void C02_DoorsWalkedInCodeOrderOpenTheDoor()
    {
        var door = Dr(); var p = Player();
        // Four tables and four door helpers are created. Helper i has its exit point at (i, 5), so
        // the player's final position shows which helper was entered last.
        var tb = N(4, i => Obj("tb", typeof(SpriteRenderer)));
        var hs = N(4, i => Add<DoorsHelper>("d", h => h.exit = new Vector2(i, 5), typeof(BoxCollider2D)));
        var m = Add<Doors>("Doors", d => { d.text = Tx(); d.tables = tb; d.doors = hs.Select(h => h.gameObject).ToArray();
            d.sprites = N(4, i => new Doors.SpritesList { number = "" + i, sprite = new Sprite() }).ToList(); });
        // The back-reference to the Doors object can only be set once m exists.
        foreach (var h in hs) h.main = m.gameObject;
        Host.Frame();
        // After the first frame, the text shows the generated code: five digits in 0–3.
        var code = m.text.text;
        Assert.Matches("^[0-3]{5}$", code);
        DoorsHelper last = null;
        // Each code digit picks the helper whose number equals it, and the player walks into that
        // helper. For example, the code 31002 visits helpers 3, 1, 0, 0 and 2, and the door must
        // stay shut until the final step.
        foreach (char c in code) { Assert.False(door.Enter); Enter((last = hs.Single(h => h.number == "" + c)).gameObject, p); }
        Assert.True(door.Enter);
        // The player ends at the exit of the helper entered last.
        Assert.Equal((Vector3)last.exit, p.transform.position);
        Assert.All(tb, t => Assert.False(t.activeSelf));
    }

    [Fact]
    public void C03_ShownEdgesCodeOpensTheDoor()
    {
        // The Mover starts inactive, and solving the puzzle must switch it on.
        var door = Dr(); var mover = Obj("Mover"); mover.SetActive(false);
        var imgs = N(4, i => Obj("e", typeof(SpriteRenderer)));
        var e = Add<Edges>("Edges", x => { x.codes = Sp(6); x._imgs = imgs; x.texts = N(4, i => Tx()); x.Mover = mover; });
        Host.Frame();
        // A check with all four texts still empty must not open the door.
        e.Check();
        Assert.False(door.Enter);
        // Code characters start at '1', so a digit d selects codes[d-1]. For example, '4' must
        // show codes[3] in that slot. The test then types each digit into the matching text.
        for (int i = 0; i < 4; i++) { Assert.Same(e.codes[e.code[i] - '1'], imgs[i].GetComponent<SpriteRenderer>().sprite); e.texts[i].text = "" + e.code[i]; }
        e.Check();
        // One correct check opens the door, activates the Mover and disables the Edges component
        // itself.
        Assert.True(door.Enter && mover.activeSelf && !e.enabled);
    }

    [Fact]
    public void C04_EmojiCodeOpensTheDoorAndAchievementKeyUnlocks()
    {
        // Clears all Steam stats, achievements included, so ACH_EMOJI starts locked.
        SteamUserStats.ResetAllStats(true);
        var door = Door();
        var k = N(3, i => Add<EmojiClick>("k", x => x.emojis = Sp(4), typeof(Image)));
        // There are three emoji keys. The value "210" opens the door and "100" unlocks the
        // achievement.
        var c = Add<EmojiChecker>("Check", x => { x.key = "210"; x.achKey = "100"; x.keys = k.Select(o => o.gameObject).ToArray(); x.door = door; });
        Host.Frame();
        // A press advances key f's emoji and then reports f to the checker.
        Action<int> press = f => { k[f].Click(); c.Check(f); };
        press(0);
        // In this test's trace, one press of key 0 gives the state 100, which matches achKey.
        bool got; SteamUserStats.GetAchievement("ACH_EMOJI", out got); Assert.True(got);
        // A second press of key 0 gives 200. That matches neither code, so the door stays shut.
        press(0); Assert.False(door.Enter);
        // A press of key 1 now gives 210, which equals key.
        press(1);
        Assert.True(door.Enter);
        // Key 1, pressed once, must show emoji index 1.
        Assert.Same(k[1].emojis[1], k[1].GetComponent<Image>().sprite);
    }

    [Fact]
    public void C05_ProgramMovesJumpsResetsPlatformsAndShowsUnknownCommand()
    {
        var p = Player(); p.AddComponent<PlatformerCharacter2D>(); p.AddComponent<AudioSource>();
        // The Executor starts disabled. The Programmer is expected to drive it.
        var exe = Add<Executor>("Exe", e => { e.Player = p; e.enabled = false; });
        // There are two waypoints: w[0] at the origin and w[1] at (5, 0).
        var w = N(2, i => Obj("w")); w[1].transform.position = new Vector3(5, 0);
        var mv = Add<PlatformMover>("Mv", x => { x.platform = Obj("plat"); x.myWaypoints = w; });
        var err = Add<Text>("Err", t => t.enabled = false);
        var pr = Add<Programmer>("Code", x => { x.Player = p.transform; x.Exe = exe; x.Platforms = new[] { mv }; x.ErrorText = err; x.Commands = new string[0]; }, typeof(Text));
        var txt = pr.GetComponent<Text>();
        // A hundred frames let the platform move away from its start before the program runs.
        Host.Frame(100);
        // The platform is moved far away so the next assertion can prove that Run puts it back on
        // the first waypoint.
        mv.platform.transform.position = new Vector3(9, 9);
        // The program mixes letter case and CRLF line breaks. The last line, fly 3, is not a
        // command and must stop the run with an error.
        txt.text = "right 2\r\nLeft 1\r\nwait 1\r\njump\r\nfly 3";
        pr.Read(); pr.Run();
        Assert.Equal(w[0].transform.position, mv.platform.transform.position);
        // Waits up to 400 frames for the error text to appear.
        Assert.True(Host.Until(() => err.enabled, 400));
        // After the right, left, wait and jump lines have run, the player's x must lie between
        // -7.6 and -7.4, and its vertical velocity must still be upward.
        Assert.InRange(p.transform.position.x, -7.6f, -7.4f);
        Assert.True(p.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Equal("ERROR! \nUnknown command: fly 3", err.text);
        // The program text is hidden while the error is shown.
        Assert.False(txt.enabled);
        // After about a second, pressing Space dismisses the error and shows the program text
        // again.
        Host.Seconds(1.1f); Host.Tap(KeyCode.Space); Host.Frame(2);
        Assert.True(txt.enabled && !err.enabled);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void C06_DotsFallThenTheShownNumbersOpenTheDoor()
    {
        var door = Dr();
        // There are ten dots, each with a renderer and a body. The gravity scale of each body is
        // checked after solving.
        var dots = N(10, i => Obj("dot", typeof(SpriteRenderer), typeof(Rigidbody2D)));
        var raws = N(7, i => Obj("r"));
        // Target i for the falling rows is placed at (i, -3).
        var ends = N(7, i => { var t = Obj("e").transform; t.position = new Vector3(i, -3); return t; });
        NumbersBulge nb = null;
        // NumbersBulge sits on the same object as FallDots and starts disabled. Each List entry
        // holds exactly one dot, so a digit d lights dots[d].
        Add<FallDots>("Dots", f => { f.raws = raws; f.ends = ends; nb = f.GetComponent<NumbersBulge>(); nb.enabled = false; nb.allDots = dots;
            nb.on = new Sprite(); nb.off = new Sprite(); nb.text = N(3, i => Tx()); nb.List = dots.Select(d => new NumbersBulge.NumbersList { Dots = new[] { d } }).ToArray(); }, typeof(NumbersBulge));
        Func<int, Sprite> dot = i => dots[i].GetComponent<SpriteRenderer>().sprite;
        // After 4.1 s, all seven rows must have reached their targets and NumbersBulge must be
        // enabled.
        Host.Seconds(4.1f);
        Assert.True(nb.enabled);
        for (int i = 0; i < 7; i++) Assert.True(Vector3.Distance(raws[i].transform.position, ends[i].position) < 0.05f);
        // The dot for the first code digit shows the on sprite.
        Assert.Same(nb.on, dot(nb.code[0] - '0'));
        // After another 9.1 s, the code must be three digits from 1–9 with no two neighbours
        // equal, and every dot must be back to the off sprite.
        Host.Seconds(9.1f);
        Assert.Matches("^[1-9]{3}$", nb.code);
        Assert.True(nb.code[0] != nb.code[1] && nb.code[1] != nb.code[2]);
        Assert.All(N(10, dot), s => Assert.Same(nb.off, s));
        for (int i = 0; i < 3; i++) nb.text[i].text = "" + nb.code[i];
        // With all three texts filled in, Check(3) opens the door and disables NumbersBulge.
        nb.Check(3);
        Assert.True(door.Enter && !nb.enabled);
        Assert.All(dots, d => Assert.Equal(1, d.GetComponent<Rigidbody2D>().gravityScale));
    }

    [Fact]
    public void C07_PortalsMoveThePlayerAndFiveLeversOpenTheDoor()
    {
        var door = Door(); var p = Player(); var prompt = Tx();
        // The camera carries Flashbacks and the MainCamera tag. List[1] holds the spawn point,
        // camera position and text for one flashback.
        var fb = Add<Flashbacks>("Cam", f => { f.tag = "MainCamera"; f._text = Tx(); f.player = p; f.door = door.gameObject;
            f.List = new[] { new Flashbacks.FlashbacksList(), new Flashbacks.FlashbacksList { spawn = new Vector2(3, 4), cam = new Vector3(3, 4, -10), _newText = "1999" } }; });
        // Every portal or lever gets f = 1 and the return point (-1, 0), and all of them share the
        // same prompt text.
        Func<FO.Objects, FO> mk = o => Add<FO>("o", x => { x.obs = o; x.f = 1; x.vctr = new Vector2(-1, 0); x.text = prompt; }, typeof(BoxCollider2D));
        var enter = mk(FO.Objects.Enter); var exit = mk(FO.Objects.Exit); var levers = N(5, i => mk(FO.Objects.Lever));
        Host.Frame();
        Enter(enter.gameObject, p);
        // Since f is 1, the enter portal applies List[1]: the player goes to (3, 4), the camera to
        // (3, 4, -10), and the text shows 1999.
        Assert.Equal(new Vector3(3, 4), p.transform.position); Assert.Equal(new Vector3(3, 4, -10), fb.transform.position); Assert.Equal("1999", fb._text.text);
        Enter(exit.gameObject, p);
        // The exit portal returns the player to vctr and resets the text.
        Assert.Equal(new Vector3(-1, 0), p.transform.position); Assert.Equal("Flashbacks", fb._text.text);
        foreach (var l in levers)
        {
            Enter(l.gameObject, p); Assert.True(prompt.gameObject.activeSelf);
            Host.Tap(KeyCode.E); Host.Frame();
            // After E is tapped, two stay messages are delivered while the player is inside the
            // lever. The door must stay shut after each lever.
            for (int k = 0; k < 2; k++) l.SendMessage("OnTriggerStay2D", p.GetComponent<Collider2D>());
            Assert.False(door.Enter);
        }
        // All five levers are counted, and the door only opens on the following frame.
        Assert.Equal(5, fb.keysDone);
        Host.Frame();
        Assert.True(door.Enter);
    }

    [Fact]
    public void C08_DeletedGameOpensTheDoor()
    {
        // Precondition: the game file at this path must not exist, so the check treats the game as
        // deleted.
        Assert.False(File.Exists("/Program Files/I hate this game/I love this game.exe"));
        var door = Door(); var c = Add<GameCheck>("Check", g => g.img = Tx().gameObject);
        Host.Frame();
        // A single frame is enough: the door opens, the label reads Deleted! and the checker
        // disables itself.
        Assert.True(door.Enter); Assert.Equal("Deleted!", c.img.GetComponent<Text>().text); Assert.False(c.enabled);
    }

    [Fact]
    public void C09_WindowTitleShowsTheCodeAndComesBackWhenSolved()
    {
        // Clears the simulated window title before the test.
        GameWindow.Reset();
        var door = Door();
        // The digits cycle within 1–3 and the answer is 312. With AddGravity set, solving should
        // release the buttons.
        var nc = Add<NumsCheck>("Nums", n => { n.MinIndex = 1; n.MaxIndex = 3; n.Correct = "312"; n.Nums = new[] { 3, 1, 2 }; n._Door = door; n.AddGravity = true; });
        var b = nc.Bttons = N(3, i => Add<NumButton>("" + i, null, typeof(Rigidbody2D)));
        // Each button gets a label child and a fully frozen body, so the later constraints check
        // can only pass if solving unfroze it.
        foreach (var o in b) { o.transform.SetParent(nc.transform); Under(o, "txt", typeof(Text)); o.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll; }
        Add<GameTitle>("Title", t => t.Main = nc);
        Host.Frame();
        // The window title shows the answer on the first frame.
        Assert.Equal("312", GameWindow.Title);
        // Button 1 is clicked three times and button 0 twice, and the door must still be shut
        // afterwards.
        foreach (int i in new[] { 1, 1, 1, 0, 0 }) Click(b[i]);
        Assert.Equal("1", b[1].GetComponentInChildren<Text>().text);
        Assert.False(door.Enter);
        // Clicking button 2 completes the code.
        Click(b[2]);
        Assert.True(door.Enter);
        // The title is replaced once the code is solved.
        Assert.Equal("I hate this game", GameWindow.Title);
        Assert.Equal(RigidbodyConstraints2D.None, b[0].GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void C10_GraveShowsItsTextWhileNear()
    {
        // The localisation manager must exist before the grave can look up its text.
        Loc(); var p = Player();
        var g = Add<Grave>("g1", x => x.text = Tx(), typeof(BoxCollider2D));
        Host.Frame();
        Enter(g.gameObject, p);
        // The lookup key is the prefix lvl_grave_ followed by the grave's object name, here g1.
        Assert.Equal(LocalizationManager.instance.GetLocalizedValue("lvl_grave_g1"), g.text.text);
        g.SendMessage("OnTriggerExit2D", p.GetComponent<Collider2D>());
        Assert.Equal("", g.text.text);
    }

    [Fact]
    public void C11_RightTilesInOrderColourAWrongOneDropsThePlayer()
    {
        // Col1 is stored as space-separated RGBA, so 1 0 0 1 is opaque red, which the touched tile
        // must take.
        PlayerPrefs.SetString("Col1", "1 0 0 1");
        var imgs = N(3, i => new Texture2D(1, 1));
        var mats = N(2, i => new Material(Shader.Find("s")));
        // Nine tiles form three rows of three. Each tile has two materials: index 0 is coloured
        // and index 1 shows a row image.
        var g = N(9, i => Obj("g" + i, typeof(MeshRenderer), typeof(BoxCollider)));
        foreach (var o in g) o.GetComponent<MeshRenderer>().sharedMaterials = mats;
        Add<Grid3DSpawn>("Spawn", s => { s.Imgs = imgs; s.Grids = g; });
        var pl = Add<Grid3DContact>("P", c => { c.Source = c.GetComponent<AudioSource>(); c.CorrectSounds = c.FailSounds = Au(1); }, typeof(AudioSource), typeof(Rigidbody), typeof(CharacterController));
        pl.GetComponent<Rigidbody>().isKinematic = true;
        Host.Frame();
        // stuff(r) returns the single tile tagged Stuff in row r. Single throws if a row has no
        // Stuff tile or more than one.
        Func<int, GameObject> stuff = r => g.Skip(3 * r).Take(3).Single(o => o.tag == "Stuff");
        // In each row, exactly one tile shows imgs[r], and that tile must be the Stuff tile.
        for (int r = 0; r < 3; r++) Assert.Single(g.Skip(3 * r).Take(3), o => o.GetComponent<MeshRenderer>().materials[1].mainTexture == imgs[r] && o == stuff(r));
        var s0 = stuff(0); var s2 = stuff(2);
        // Touching row 0's tile is correct: it turns red, is renamed with a Used prefix, and the
        // player stays kinematic.
        pl.SendMessage("OnTriggerEnter", s0.GetComponent<Collider>());
        Assert.Equal(new Color(1, 0, 0, 1), s0.GetComponent<MeshRenderer>().materials[0].color);
        Assert.Equal(Color.white, s2.GetComponent<MeshRenderer>().materials[0].color);
        Assert.StartsWith("Used", s0.name);
        Assert.True(pl.GetComponent<Rigidbody>().isKinematic);
        // Touching row 2 after skipping row 1 is wrong. The tile is destroyed on the next frame,
        // and the player loses both kinematic mode and its controller, so it falls.
        pl.SendMessage("OnTriggerEnter", s2.GetComponent<Collider>());
        Host.Frame();
        Assert.False(s2);
        Assert.False(pl.GetComponent<Rigidbody>().isKinematic || pl.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void C12_TypingTheScriptOpensTheDoorAndReleasesTheTV()
    {
        Loc(); var door = Door(); var p = Player();
        Obj("Cam", typeof(Camera)).tag = "MainCamera";
        // The tip needs a child named TipButton that carries a Button.
        var tip = Add<TipButton>("Tip"); Under(tip, "TipButton", typeof(Button));
        var rs = Obj("Restart", typeof(Restart)).GetComponent<Restart>();
        // The second text starts hidden and must appear once the door is hacked.
        var txts = N(2, i => Obj("t")); txts[1].SetActive(false);
        GameObject scr = null, fake = null; Hacker h = null;
        Host.Build(() => {
            // Screen and Fake start inactive. The Hacker lives under Screen, so it stays hidden
            // until the TV opens the screen.
            scr = Obj("Screen"); fake = Obj("Fake"); scr.SetActive(false); fake.SetActive(false);
            h = Add<Hacker>("Hack", x => { x.door = door; x.Txts = txts; x.transform.SetParent(scr.transform); }, typeof(Text));
        });
        var tv = Add<TV>("TV", t => { t.txt = Tx(); t.words = new[] { "a", "b" }; t.screen = scr; t.player = p; t.FakePlayer = fake; }, typeof(BoxCollider2D));
        Host.Frame();
        Enter(tv.gameObject, p); Host.Tap(KeyCode.E); Host.Frame(2);
        // Opening the TV shows the screen and disables Restart and TipButton.
        Assert.True(scr.activeSelf); Assert.False(rs.enabled || tip.enabled);
        // A mouse click starts typing at letter 0.
        Host.Tap(KeyCode.Mouse0); Host.Frame(2);
        Assert.Equal(0, h.Letter);
        // Each tap of A types more of the script. Up to 400 taps are allowed before the door must
        // be open.
        for (int n = 0; n < 400 && !door.Enter; n++) { Host.Tap(KeyCode.A); Host.Frame(); }
        Assert.True(door.Enter);
        Assert.Contains("HackingMachine>HackDoor", h.GetComponent<Text>().text);
        // Once done, the screen and first text are hidden, and the player, second text, Restart
        // and TipButton all come back.
        Assert.False(scr.activeSelf || txts[0].activeSelf);
        Assert.True(p.activeSelf && txts[1].activeSelf && rs.enabled && tip.enabled);
        Host.Frame();
        // The TV object is destroyed one frame later.
        Assert.False(tv);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void C13_MinimisingTheGameOpensTheDoor()
    {
        var door = Door(); var pl = N(2, i => Obj("p"));
        var h = Add<Hide>("Hide", x => { x.door = door; x.pl = pl; x.Text = Obj("Txt"); });
        Host.Frame();
        // A pause event with true stands in for minimising the window.
        h.SendMessage("OnApplicationPause", true);
        Host.Frame();
        // After one frame, the door is open, both players are hidden, the Text object is destroyed
        // and Hide is disabled.
        Assert.True(door.Enter); Assert.False(pl[0].activeSelf || pl[1].activeSelf || h.Text || h.enabled);
    }

    [Fact]
    public void C14_SpaceRisesToTheDestinationAndStops()
    {
        var maps = N(3, i => Obj("m")); foreach (var m in maps) m.SetActive(false);
        var hg = Add<HigherGenerate>("Rise", x => { x.maps = maps; x.destination = new Vector3(0, 2); x._text = Tx(); });
        // After ten frames, exactly one of the three maps must be active, and the object has not
        // moved yet.
        Host.Frame(10);
        Assert.Single(maps, m => m.activeSelf);
        Assert.Equal(0, hg.transform.position.y);
        // Space starts the rise. Within 3 s the object reaches y between 2 and 2.1 and the prompt
        // is hidden.
        Host.Tap(KeyCode.Space); Host.Seconds(3);
        Assert.False(hg._text.gameObject.activeSelf);
        float y = hg.transform.position.y;
        Assert.InRange(y, 2, 2.1);
        Host.Frame(20);
        // Twenty more frames must leave y unchanged, so the rise stops at the destination.
        Assert.Equal(y, hg.transform.position.y);
    }

    [Fact]
    public void C15_AKeyPlatesAndCursorHeldTogetherOpenTheDoor()
    {
        // Col1 is red and Col2 is blue. The text colour must switch between them as A is held and
        // released.
        PlayerPrefs.SetString("Col1", "1 0 0 1"); PlayerPrefs.SetString("Col2", "0 0 1 1");
        var door = Door(); var bt = N(2, i => Obj("b", typeof(SpriteRenderer)));
        var h = Add<Hold>("Hold", x => { x.buttons = new bool[3]; x.bttns = bt; x.txt = Tx(); x.img = Add<Image>("img"); x.sprts = Sp(3); });
        Host.Frame();
        Host.Hold(KeyCode.A); Host.Frame();
        // While A is held, the text is blue and the image shows sprts[2].
        Assert.Equal(new Color(0, 0, 1, 1), h.txt.color); Assert.Same(h.sprts[2], h.img.sprite);
        Host.Release(KeyCode.A); Host.Frame();
        // After release, the text is red and the image shows sprts[1].
        Assert.Equal(new Color(1, 0, 0, 1), h.txt.color); Assert.Same(h.sprts[1], h.img.sprite);
        // Both plates are set to sprts[0] by hand before the cursor hold.
        foreach (var b in bt) b.GetComponent<SpriteRenderer>().sprite = h.sprts[0];
        h.HoldCurcor(true); Host.Frame();
        // The cursor hold alone is not enough to open the door.
        Assert.False(door.Enter);
        Host.Hold(KeyCode.A); Host.Frame(2);
        // Adding A opens the door, and the Hold object is destroyed.
        Assert.True(door.Enter); Assert.False(h);
    }

    [Fact]
    public void C16_SearchSuggestsFromTheBaseWinWordOpensDoorResultShowsMessage()
    {
        Loc(); var door = Door(); var p = Player();
        Obj("Restart", typeof(Restart)); Obj("Pause", typeof(Pause_));
        // The input field sits under a Canvas and has a child named Placeholder.
        var inp = Add<InputField>("Input"); inp.transform.SetParent(Obj("Canvas").transform); Under(inp, "Placeholder", typeof(Text));
        // Item is the suggestion template: a Button with a HoogleItem and a Label text.
        var item = Add<Button>("Item", null, typeof(HoogleItem)); Under(item, "Label", typeof(Text));
        Obj("Search", typeof(Button));
        Obj("EventSystem", typeof(EventSystem));
        // The message box starts hidden and has a Msg text child.
        var box = Obj("Box"); Under(box.transform, "Msg", typeof(Text)); box.SetActive(false);
        TV tv = null;
        var hg = Add<Hoogle>("Hoogle", h => { h.tag = "GameController"; h.item = item; h.inputField = inp; h.door = door; h.MessageBox = box;
            // The TV doubles as the computer that opens the search screen.
            h.computer = tv = Add<TV>("PC", t => { t.txt = Tx(); t.words = new[] { "a", "b" }; t.screen = Obj("Scr"); t.player = p; t.FakePlayer = Obj("Fake"); }, typeof(BoxCollider2D));
            // The single result maps the query secret to the output a~b. The assertion further
            // down shows that ~ is turned into a line break.
            h.winwords = new[] { "open the door" }; h.Results = new[] { new Request { In = "secret", Out = "a~b" } }; });
        Host.Frame();
        Enter(tv.gameObject, p); Host.Tap(KeyCode.E); Host.Frame();
        // Using the computer turns off the UI keyboard.
        Assert.False(UIManager.UIKeyboardEnabled);
        Func<HoogleItem[]> items = () => UO.FindObjectsOfType<HoogleItem>();
        inp.text = "how"; hg.OnInput();
        // The query how lists five fixed suggestions in this exact order.
        Assert.Equal(new[] { "how to cook pasta", "how to tie a tie", "how to jump higher", "how to open a door", "how to solve sudoku" }, items().Select(i => i.GetComponentInChildren<Text>().text));
        // Before each of the Down and Up taps, the field must not yet be focused. After both taps
        // it is.
        foreach (var k in new[] { KeyCode.DownArrow, KeyCode.UpArrow }) { Assert.False(inp.isFocused); Host.Tap(k); Host.Frame(); }
        Assert.True(inp.isFocused);
        // The next Down tap and a button press copy the first suggestion into the field.
        Host.Tap(KeyCode.DownArrow); Host.Frame(); hg.OnButton();
        Assert.Equal("how to cook pasta", inp.text);
        inp.text = "Open"; hg.OnInput(); Host.Frame();
        // Matching ignores case, so Open offers only the win word, as an item named after it.
        Assert.Equal("open the door", items().Single().name);
        items()[0].Click(); hg.Search();
        // Searching the chosen win word opens the door and gives the keyboard back.
        Assert.True(door.Enter); Assert.True(UIManager.UIKeyboardEnabled);
        inp.text = "Secret"; hg.Search();
        // Secret matches the stored request despite the capital S, and its output appears in the
        // message box with ~ shown as a line break.
        Assert.True(box.activeSelf); Assert.Equal("a\nb", box.GetComponentInChildren<Text>().text);
        foreach (var q in new[] { "http://a", "b.net", "c.ru", "d.org" }) { inp.text = q; hg.Search(); }
        // Each query is searched in turn. Only the first three are opened as URLs, and d.org is
        // not opened.
        Assert.Equal(new[] { "http://a", "b.net", "c.ru" }, Application.openedURLs);
        Assert.Empty(Debug.exceptions);
    }
}
