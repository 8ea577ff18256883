/*
 * Builds each Level5 puzzle from bare GameObjects with the SceneTest helpers Add, Obj, Door and
 * Player, and sets its public fields in the setup lambda. Each test then drives the puzzle with
 * simulated frames, seconds, keys, mouse and trigger or collision messages. It asserts the
 * resulting text, door state, active flags, prefs or loaded scene. The static helpers at the top
 * shorten that setup, and Snk and Feed share one snake rig between the desktop and mobile snake
 * tests. L(...) reads through LocalizationManager.instance, so a test calls LM() before any
 * localized value is needed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;

public class D2Tests : SceneTest
{
    public D2Tests() : base("Level5") { }
    static Text Txt() => Add<Text>("Text");
    static void LM() => Obj("LocalizationManager", typeof(LocalizationManager));
    static string L(string k) => LocalizationManager.instance.GetLocalizedValue(k);
    /// <summary>
    /// Creates a named object and deactivates it at once, for targets a component is expected to
    /// switch on.
    /// </summary>
    static GameObject Off(string n) { var g = Obj(n); g.SetActive(false); return g; }
    /// <summary>
    /// Returns n distinct Sprite instances so Assert.Same can tell which one a renderer shows.
    /// </summary>
    static Sprite[] Sp(int n) => Enumerable.Range(0, n).Select(i => new Sprite()).ToArray();
    static AudioClip Clip() => AudioClip.Create("c", 44100, 1, 44100, false);
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Delivers OnMouseDown by SendMessage, so no collider or raycast decides whether the click
    /// lands.
    /// </summary>
    static void Click(Component c) => c.SendMessage("OnMouseDown");
    /// <summary>
    /// Returns the Player object with an Animator, SpriteRenderer and the standard-assets
    /// platformer character and user-control components added.
    /// </summary>
    static GameObject Hero() { var p = Player(); foreach (var t in new[] { typeof(Animator), typeof(SpriteRenderer), typeof(PlatformerCharacter2D), typeof(Platformer2DUserControl) }) p.AddComponent(t); return p; }

    [Fact]
    public void D19_PrintScreenOpensDoorAndFlashes()
    {
        // The Print key arrives as a GUI KeyUp event between two frames. The door must be open and
        // the fade shown right after, and the fade gone again once just over a second has passed.
        var d = Door(); var f = Off("Fade");
        Add<Selfie>("Selfie", x => { x.door = d; x.Fade = f; });
        Host.Frame(); Host.Gui(EventType.KeyUp, KeyCode.Print); Host.Frame();
        Assert.True(d.Enter && f.activeSelf);
        Host.Seconds(1.05f);
        Assert.False(f.activeSelf);
    }

    [Fact]
    public void D20_SignsTriggersTalkAndTextCheck()
    {
        // Six independent text puzzles share one scene. LM() creates the localization manager
        // before any of them starts.
        LM(); var p = Player(); var t = Txt(); var t2 = Txt(); var o = Off("Obj");
        var sign = Add<Sign>("Sign", x => { x.keys = new[] { "a", "b" }; x.txt = t; });
        var tt = Add<TriggerText>("TT", x => { x.ObjName = "Player"; x.ObjTag = ""; x.words = new[] { "w1", "w2" }; x.txt = t2; });
        var te = Add<TriggerEnable>("TE", x => x.Object = o);
        var talk = Add<Talk>("Talk", x => { x.txt = new TextAsset("zero0x\nHello1x\nBye2x"); x.textlines = new string[0]; }, typeof(Text));
        var imp = Add<TextImport>("Imp", x => x.txt = new TextAsset("a\nb"));
        var u = Add<Username>("U", null, typeof(Text));
        var chk = Add<TextCheck>("Chk", x => { x.Message = "go"; x.lvlname = "Level9"; }, typeof(Text));
        Host.Frame();
        // A sign shows its first key before the player arrives, the second while the player is
        // inside, and falls back to the first on exit.
        Assert.Equal("a", t.text);
        Enter(sign.gameObject, p); Assert.Equal("b", t.text);
        sign.SendMessage("OnTriggerExit2D", p.GetComponent<Collider2D>()); Assert.Equal("a", t.text);
        Enter(tt.gameObject, p); Assert.Equal("w1", t2.text);
        // TriggerText moves on to its second word after about two seconds in the trigger.
        Host.Seconds(2.05f); Assert.Equal("w2", t2.text);
        Enter(te.gameObject, p); Assert.True(o.activeSelf);
        // Talk shows a line without its trailing digit-and-x, so "Hello1x" appears as "Hello".
        // Here it shows the second line and stores lvl6 = 1.
        Assert.Equal("Hello", talk.GetComponent<Text>().text); Assert.Equal(1, PlayerPrefs.GetInt("lvl6"));
        Assert.Equal(new[] { "a", "b" }, imp.textlines);
        // Environment.UserName is read here too, so the expected greeting matches whatever account
        // runs the tests.
        Assert.Equal("Thanks for playing," + Environment.UserName + "!", u.GetComponent<Text>().text);
        // Setting the Text to the exact Message and letting one frame run must load lvlname.
        chk.GetComponent<Text>().text = "go"; Host.Frame();
        Assert.Equal("Level9", Scene);
    }

    [Fact]
    public void D20_SingleKeySignOnceAndTalkNextVisit()
    {
        // lvl6 is set to 1 beforehand, as if Talk had already been seen once.
        LM(); var p = Player(); var t = Txt(); PlayerPrefs.SetInt("lvl6", 1);
        // With once set and a single key, the sign starts blank, shows the key inside the trigger,
        // then blanks again and disables itself on exit.
        var s = Add<Sign>("Sign", x => { x.keys = new[] { "k" }; x.txt = t; x.once = true; });
        var talk = Add<Talk>("Talk", x => { x.txt = new TextAsset("zero0x\nHello1x\nBye2x"); x.textlines = new string[0]; }, typeof(Text));
        // With lvl6 already 1, Talk picks the third line, "Bye".
        Host.Frame(); Assert.Equal("", t.text); Assert.Equal("Bye", talk.GetComponent<Text>().text);
        Enter(s.gameObject, p); Assert.Equal("k", t.text);
        s.SendMessage("OnTriggerExit2D", p.GetComponent<Collider2D>()); Assert.Equal("", t.text); Assert.False(s.enabled);
        // A second Talk created afterwards in the same scene shows the first line, "zero".
        talk = Add<Talk>("Talk", x => { x.txt = new TextAsset("zero0x\nHello1x\nBye2x"); x.textlines = new string[0]; }, typeof(Text));
        Host.Frame(); Assert.Equal("zero", talk.GetComponent<Text>().text);
    }

    /// <summary>
    /// Builds a snake rig for Snake or SnakeMobile, which expose the same public fields. Those
    /// fields are set by reflection from the name list in the same order as the values in v, so the
    /// two must stay aligned index by index. A misspelt name makes GetField return null and
    /// SetValue throw. Both walls start as triggers so the later switch to solid can be seen.
    /// </summary>
    static T Snk<T>() where T : Component
    {
        var t = Txt(); var walls = new[] { Obj("Wall", typeof(BoxCollider2D)), Obj("Wall", typeof(BoxCollider2D)) };
        foreach (var w in walls) w.GetComponent<BoxCollider2D>().isTrigger = true;
        var v = new object[] { Host.Prefab("Tail", typeof(BoxCollider2D)), t, Off("Hero"), Obj("Platforms"), walls, Add<SpawnFood>("Spawner", x => x.foodPrefab = Host.Prefab("FoodPrefab", typeof(BoxCollider2D))).gameObject, Off("Particles"), Clip() };
        return Add<T>("Snake", x => { int i = 0; foreach (var n in "tailPrefab _text player platforms Walls spawner particles Eat".Split(' ')) typeof(T).GetField(n).SetValue(x, v[i++]); },
            typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
    }
    /// <summary>
    /// Eats n foods one at a time. It waits for a spawned FoodPrefab clone, pushes it into the
    /// snake's trigger and lets 16 frames run. It then calls each with the 1-based count so a
    /// caller can check state after a given food.
    /// </summary>
    static void Feed(Component sn, int n, Action<int> each)
    {
        for (int i = 1; i <= n; i++)
        {
            GameObject f = null;
            // Host.Until fails the assert if no clone appears; the assignment inside the lambda
            // keeps the found object for Enter.
            Assert.True(Host.Until(() => (f = GameObject.Find("FoodPrefab(Clone)")) != null));
            Enter(sn.gameObject, f); Host.Frame(16); each(i);
        }
    }

    [Fact]
    public void D21_SnakeEatsFiveFoodsAndAWallReloads()
    {
        // sceneLoaded records the name of the reloaded scene, because touching a wall must reload
        // Level5 and destroy the first snake.
        LM(); string loaded = null; SceneManager.sceneLoaded += (s, m) => loaded = s.name;
        var s1 = Snk<Snake>(); Host.Frame();
        Enter(s1.gameObject, s1.Walls[0]); Host.Frame();
        Assert.Equal("Level5", loaded); Assert.True(!s1);
        // The spawner and score Text are kept in locals for the checks below.
        var sn = Snk<Snake>(); var sp = sn.spawner; var t = sn._text;
        // Holding W for 12 frames must move the snake exactly one unit up from the origin.
        Host.Hold(KeyCode.W); Host.Frame(12); Host.Release(KeyCode.W);
        Assert.True(sn.transform.position == Vector3.up);
        // After the fourth food the score reads the localized score_text followed by 4, and four
        // Tail clones are children of the spawner.
        Feed(sn, 5, i => { if (i == 4) { Assert.Equal(L("score_text") + 4, t.text); Assert.Equal(4, sp.transform.Cast<Transform>().Count(c => c.name == "Tail(Clone)")); } });
        // After five foods the walls are solid and the hero and particles are shown. The snake,
        // spawner, platforms and score Text component are destroyed while the Text's GameObject
        // remains.
        Assert.True(sn.Walls.All(w => !w.GetComponent<BoxCollider2D>().isTrigger) && sn.player.activeSelf && sn.particles.activeSelf);
        Assert.True(!sn && !sp && !sn.platforms && !t && t.gameObject);
        // No exception may have been logged during the whole run.
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void D21_MobileSnakeTurnsByButtonsAndEatsTen()
    {
        // SnakeMobile turns by a call to Up() instead of a key, and 16 frames give the same
        // one-unit step.
        var sn = Snk<SnakeMobile>(); Host.Frame();
        sn.Up(); Host.Frame(16);
        Assert.True(sn.transform.position == Vector3.up);
        // The score reads "score : n" after each of the first nine foods.
        Feed(sn, 10, i => { if (i < 10) Assert.Equal("score : " + i, sn._text.text); });
        // Ten foods finish the mobile version: snake and spawner gone, hero shown, walls solid.
        Assert.True(!sn && sn.player.activeSelf && !sn.spawner && sn.Walls.All(w => !w.GetComponent<BoxCollider2D>().isTrigger));
    }

    [Fact]
    public void D22_DraggingPlanetsIntoOrderOpensDoor()
    {
        var cam = Obj("Cam", typeof(Camera)); cam.tag = "MainCamera";
        var d = Door(); d.name = "door"; var p = Player();
        // Places a DragPlanet at x with orbit index o and gives it a child "Name" object, whose
        // active state shows whether planet names are visible.
        DragPlanet P(float x, uint o) { var g = Add<DragPlanet>("Planet", q => { q.orbitIndex = o; q.transform.position = new Vector3(x, 0, 0); }); Obj("Name").transform.SetParent(g.transform); return g; }
        // a starts at x = 2 with index 1, and b at x = 1 with index 0.
        var a = P(2, 1); var b = P(1, 0);
        Add<Planets>("Planets", x => x.PlanetsScripts = new[] { a, b }).tag = "GameController";
        var tel = Add<TelescopeControl>("Tel", null, typeof(BoxCollider2D));
        Host.Frame();
        Func<bool> names = () => a.transform.GetChild(0).gameObject.activeSelf;
        // Names show only while the player is inside the telescope trigger.
        Assert.False(names()); Enter(tel.gameObject, p); Assert.True(names());
        tel.SendMessage("OnTriggerExit2D", p.GetComponent<Collider2D>()); Assert.False(names());
        // 1068 is 960 + 108 and 1122 is 960 + 162, so b is grabbed at the first cursor position
        // and released half a step further right.
        Host.Mouse(1068, 540); Click(b); Host.Mouse(1122, 540); Host.Frame();
        // Dropping b there opens the door and swaps the orbit indices: a becomes 0 and b 1.
        Assert.True(d.Enter); Assert.Equal(0u, a.orbitIndex); Assert.Equal(1u, b.orbitIndex);
        // After six seconds each planet has moved to the other's start, checked to one decimal
        // place: a near 1 and b near 2.
        Host.Seconds(6);
        Assert.Equal(1, a.transform.position.x, 1); Assert.Equal(2, b.transform.position.x, 1);
    }

    [Fact]
    public void D23_TvSwapsPlayerForFakeAndMutesMusic()
    {
        // The MusicManager's AudioSource is kept to check that OffMusic mutes and then unmutes it.
        LM(); var mm = Obj("MusicManager", typeof(AudioSource), typeof(MusicManager)).GetComponent<AudioSource>();
        var p = Player(); p.transform.position = new Vector3(3, 1, 0); var fake = Off("Fake"); var scr = Off("Screen"); var t = Txt();
        var tv = Add<TV>("TV", x => { x.txt = t; x.words = new[] { "w0", "w1" }; x.screen = scr; x.player = p; x.FakePlayer = fake; x.OffMusic = true; }, typeof(BoxCollider2D));
        // on and off count the TV's events; each must fire exactly once.
        int on = 0, off = 0; tv.OnActive += () => on++; tv.OnDisactive += () => off++;
        Host.Frame(); Assert.Equal("w0", t.text);
        // E pressed outside the trigger must not activate the TV.
        Host.Tap(KeyCode.E); Host.Frame(2); Assert.Equal(0, on);
        Enter(tv.gameObject, p); Assert.Equal("w1", t.text);
        // With time stopped, E inside the trigger still does nothing. timeScale is restored before
        // the real press.
        Time.timeScale = 0; Host.Tap(KeyCode.E); Host.Frame(2); Assert.Equal(0, on); Time.timeScale = 1;
        Host.Tap(KeyCode.E); Host.Frame(2);
        // Activation hides the player, shows the fake at the player's position, shows the screen,
        // mutes music and hides the Text's object.
        Assert.True(!p.activeSelf && fake.activeSelf && scr.activeSelf && mm.mute && !t.gameObject.activeSelf && on == 1);
        Assert.Equal(p.transform.position, fake.transform.position);
        // Escape undoes every change and fires OnDisactive once.
        Host.Tap(KeyCode.Escape); Host.Frame(2);
        Assert.True(p.activeSelf && !fake.activeSelf && !scr.activeSelf && !mm.mute && t.gameObject.activeSelf && off == 1);
    }

    [Fact]
    public void D24_TerminalCommandFamilies()
    {
        var t = Txt(); GameObject off = Off("Off"), np = Off("Notepad"), portal = Off("Portal"), ex = Off("Explorer");
        var fin = Obj("Exit").AddComponent<NextLevel>();
        var term = Add<Terminal>("Term", x => { x._txt = t; x.off = off; x.notepad = np; x.portal = portal; x.explorer = ex; x.finish = fin; });
        // Terminal reads its command from the Text, so run sets the text and calls CheckInput
        // directly, with no frame in between.
        Action<string> run = s => { t.text = s; term.CheckInput(); };
        run("shutdown"); run("notepad"); Assert.True(off.activeSelf && np.activeSelf && !portal.activeSelf);
        foreach (var s in "vk.com|My Music|film|movie|cinema|lorrorio|creator|developer|credits|anime|hentai|Film".Split('|')) run(s);
        Assert.Equal("studio music films films films films author author author anime anime", string.Join(" ", Application.openedURLs.Select(u => u.Split('/')[2].Split('.')[0])));
        // Three quit spellings give only two quits, so one of the casings is not accepted.
        run("EXIT"); run("quit"); run("Quit"); Assert.Equal(2, Application.quitCount);
        // "doors" leaves the portal hidden. "Spawn a DOOR" shows it, and after it is hidden again,
        // "Open The Door" shows it too.
        run("doors"); Assert.False(portal.activeSelf);
        run("Spawn a DOOR"); Assert.True(portal.activeSelf);
        portal.SetActive(false); run("Open The Door"); Assert.True(portal.activeSelf);
        t.text = "Hotline Miami";
        // This input must surface a Win32Exception with native code 2, the system's file-not-found
        // code, straight out of CheckInput.
        Assert.Equal(2, Assert.Throws<System.ComponentModel.Win32Exception>(() => term.CheckInput()).NativeErrorCode);
        // "skip" loads Level6 after a frame and stores 6 under lvl.
        run("skip"); Host.Frame();
        Assert.Equal("Level6", Scene); Assert.Equal(6, PlayerPrefs.GetInt("lvl"));
    }

    [Fact]
    public void D25_HourDoorOpensOnlyAtItsHour()
    {
        LM(); int h = DateTime.Now.Hour;
        var d1 = Door(); var t1 = Txt(); Add<TimeCheck>("Now", x => { x._text = t1; x._door = d1; });
        var d2 = Door(); var t2 = Txt(); var w = Add<TimeCheck>("Later", x => { x._text = t2; x._door = d2; x._hoursWait = 23; });
        var clock = Add<TimeSet>("Clock", null, typeof(Text)); var at = DateTime.Now;
        Host.Frame(2);
        // A zero wait opens the door at once, with SFX false, and shows lvl_time_change2.
        Assert.True(d1.Enter); Assert.False(d1.SFX); Assert.Equal(L("lvl_time_change2"), t1.text);
        // The Later check adds 23 hours and wraps at 24. At 5 o'clock, for example, it waits for
        // hour 4 and its text ends in "4:00".
        Assert.False(d2.Enter); Assert.Equal((h + 23) % 24, w._hoursWait); Assert.Equal(L("lvl_time_change1") + (h + 23) % 24 + ":00", t2.text);
        // The clock text is compared with hour:minute taken both at creation and now, so a minute
        // ticking over in between still passes. Neither part is zero-padded.
        Assert.Contains(clock.GetComponent<Text>().text, new[] { at, DateTime.Now }.Select(n => n.Hour + ":" + n.Minute));
    }

    [Fact]
    public void D26_TimerClosesDoorAndTimesLoadsLevel()
    {
        // Door(true) starts open. P is a plain object at x = 10, passed as the Timer's player
        // transform.
        LM(); var d = Door(true); var p = Obj("P"); p.transform.position = new Vector3(10, 0, 0); var t = Txt();
        var tm = Add<Timer>("Timer", x => { x._text = t; x.Player = p.transform; });
        Add<Times>("Times");
        // After 51 frames the countdown reads 04:00 and the door is still open.
        Host.Frame(51); Assert.Equal("04:00", t.text); Assert.True(d.Enter);
        Host.Seconds(4.1f);
        // About four seconds later the door closes, the text switches to lvl_speed2 and the timer
        // disables itself.
        Assert.False(d.Enter); Assert.Equal(L("lvl_speed2"), t.text); Assert.False(tm.enabled);
        // Times must load Level9 within 600 frames, at a game time between 15 and 15.1 seconds.
        Assert.True(Host.Until(() => Scene == "Level9", 600)); Assert.InRange(Time.time, 15f, 15.1f);
    }

    [Fact]
    public void D27_TogglesLightingAllLampsOpenDoor()
    {
        // The same two sprites serve lamps and toggles; s[1] is the image expected after
        // switching.
        var d = Door(); var s = Sp(2);
        TripleLamp Lamp() => Add<TripleLamp>("Lamp", x => x.Imgs = s, typeof(SpriteRenderer));
        var l = new[] { Lamp(), Lamp(), Lamp() };
        Add<TripleCheck>("Check", x => { x.Lamps = l; x.door = d; });
        TripleToggle Tog(params TripleLamp[] ls) => Add<TripleToggle>("Toggle", x => { x.Lamps = ls; x.Imgs = s; x.Sounds = new[] { Clip() }; }, typeof(SpriteRenderer), typeof(AudioSource));
        // Toggle a switches lamps 0 and 1, and toggle c switches lamp 2.
        var a = Tog(l[0], l[1]); var c = Tog(l[2]);
        Host.Frame();
        // Clicking c alone leaves the door shut; clicking a then completes the set and opens it.
        Click(c); Assert.False(d.Enter);
        Click(a); Assert.True(d.Enter);
        // Both the clicked toggle and a lamp it switched now show s[1].
        Assert.Same(s[1], a.GetComponent<SpriteRenderer>().sprite); Assert.Same(s[1], l[1].GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void D28_TutorialTextsFollowDAndSpace()
    {
        LM(); var t = Txt(); Add<Tutorial>("Tut", x => x._text = t);
        Host.Frame(); Assert.Equal(L("lvl_tutorial1"), t.text);
        // Space leaves the first tutorial text in place.
        Host.Tap(KeyCode.Space); Host.Frame(2); Assert.Equal(L("lvl_tutorial1"), t.text);
        // D moves the tutorial to the second text.
        Host.Tap(KeyCode.D); Host.Frame(2); Assert.Equal(L("lvl_tutorial2"), t.text);
        // Five seconds later it moves to the third text.
        Host.Seconds(5); Assert.Equal(L("lvl_tutorial3"), t.text);
    }

    [Fact]
    public void D29_FileInDataFolderOpensDoor()
    {
        // The file is written into Application.dataPath before the check starts.
        LM(); var d = Door(); var img = Txt(); var file = Application.dataPath + "/Ihatethisgame.txt"; File.WriteAllText(file, "old");
        Add<TxtCheck>("Txt", x => { x.img = img.gameObject; x.door = d; });
        Host.Frame(3);
        // Non-empty content makes the check delete the file and show its path, leaving the door
        // shut.
        Assert.False(File.Exists(file)); Assert.Equal(file, img.text); Assert.False(d.Enter);
        // An empty file at the same path opens the door after one frame; the test then removes the
        // file itself.
        File.WriteAllText(file, ""); Host.Frame(); File.Delete(file);
        Assert.True(d.Enter); Assert.Equal(L("lvl_file"), img.text);
    }

    [Fact]
    public void D30_TypingDeathCountOpensDoor()
    {
        // The stored death count is 12.
        PlayerPrefs.SetInt("deaths", 12); var d = Door(); d.name = "door";
        // The mover has no waypoints and starts disabled, so enabling it can be observed.
        var pm = Add<PlatformMover>("Mover", x => x.myWaypoints = new GameObject[0]); pm.enabled = false;
        var ty = Add<Typing>("Typing", x => x.platform = pm.gameObject);
        Host.Frame();
        foreach (var k in new[] { KeyCode.Alpha3, KeyCode.Alpha1 }) { Host.Tap(k); Host.Frame(2); }
        // Typing 3 then 1 leaves the door shut.
        Assert.False(d.Enter);
        Host.Tap(KeyCode.Keypad2); Host.Frame(2);
        // Keypad 2 pressed afterwards opens the door, enables the mover and disables Typing.
        Assert.True(d.Enter && pm.enabled && !ty.enabled);
    }

    [Fact]
    public void D31_DuelEarlyInTimeAndLate()
    {
        LM(); var p = Hero(); var uc = p.GetComponent<Platformer2DUserControl>(); var ps = p.GetComponent<SpriteRenderer>();
        var s = Sp(4); var cow = Obj("Cowboy", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>(); var laser = Off("Laser"); var t = Txt();
        // Builds a fresh duel each time, sharing the laser, cowboy renderer, text and the four
        // sprites s[0] to s[3].
        GunDone Gun() => Add<GunDone>("Gun", x => { x.arrow = Obj("Arrow").transform; x.gun = Off("G"); x.laser = laser; x.cowboy = cow; x._text = t; x.ClockSound = Clip();
            x.PlayerShoot = s[0]; x.PlayerKilled = s[1]; x.CowboyShoot = s[2]; x.CowboyKilled = s[3]; }, typeof(AudioSource));
        // A click right after start is too early: the gun is destroyed and lvl_cowboy4 shows.
        var g = Gun(); Host.Frame(); Host.Tap(KeyCode.Mouse0); Host.Frame(2);
        Assert.True(!g); Assert.Equal(L("lvl_cowboy4"), t.text);
        // The second duel waits up to 400 frames for the clock sound, then a click shows the
        // cowboy killed and the laser.
        g = Gun(); Assert.True(Host.Until(() => g.GetComponent<AudioSource>().isPlaying, 400));
        Host.Tap(KeyCode.Mouse0); Host.Frame(); Assert.Same(s[3], cow.sprite); Assert.True(laser.activeSelf);
        Host.Seconds(2);
        // Two seconds later control returns, the laser hides, the player shows s[0] and the text
        // reads lvl_cowboy2.
        Assert.True(uc.enabled && !laser.activeSelf); Assert.Same(s[0], ps.sprite); Assert.Equal(L("lvl_cowboy2"), t.text);
        // Not shooting for eight seconds lets the cowboy win: control off, player killed, cowboy
        // shooting, text lvl_cowboy3.
        Gun(); Host.Seconds(8);
        Assert.False(uc.enabled); Assert.Same(s[1], ps.sprite); Assert.Same(s[2], cow.sprite); Assert.Equal(L("lvl_cowboy3"), t.text);
    }

    [Fact]
    public void D32_MemoryPlatformsHideAfterFiveSeconds()
    {
        LM(); var p = Hero(); var t = Txt(); var pl = new[] { Obj("A", typeof(SpriteRenderer)), Obj("B", typeof(SpriteRenderer)), Obj("C", typeof(SpriteRenderer)) };
        // min1 is left at its default of zero, so the ranges are [0,1], [2,3] and [4,5] on both
        // axes. The loop below checks them as 2i to 2i+1.
        var m = Add<Memory>("Memory", x => { x.pl1 = pl[0]; x.pl2 = pl[1]; x.pl3 = pl[2]; x.max1 = Vector2.one; x.min2 = 2 * Vector2.one; x.max2 = 3 * Vector2.one; x.min3 = 4 * Vector2.one; x.max3 = 5 * Vector2.one; x._text = t; x.player = p; }, typeof(AudioSource));
        Host.Frame();
        // While the platforms show, control is off and the text is lvl_memory1, a newline and 6.
        Assert.False(p.GetComponent<Platformer2DUserControl>().enabled); Assert.Equal(L("lvl_memory1") + "\n6", t.text);
        for (int i = 0; i < 3; i++) { var v = pl[i].transform.position; Assert.InRange(v.x, 2 * i, 2 * i + 1); Assert.InRange(v.y, 2 * i, 2 * i + 1); }
        Host.Seconds(5.1f);
        // After five seconds every platform renderer is off, control returns, and Memory and its
        // AudioSource are disabled.
        Assert.True(pl.All(o => !o.GetComponent<SpriteRenderer>().enabled) && p.GetComponent<Platformer2DUserControl>().enabled && !m.enabled && !m.GetComponent<AudioSource>().enabled);
        Assert.Equal(L("lvl_memory2"), t.text);
    }

    [Fact]
    public void D33_JumpFlipsGravityOnlyWhenGrounded()
    {
        // m_Grounded is written directly below to choose between a grounded and an airborne press.
        var p = Obj("P", typeof(Rigidbody2D), typeof(PlatformerCharacter2D)); p.AddComponent<VVVVVV>(); var b = p.GetComponent<Rigidbody2D>();
        Host.Frame();
        // A grounded Space sets gravity scale to -3 and y scale to -1.
        Host.Tap(KeyCode.Space); Host.Frame(2); Assert.Equal(-3, b.gravityScale); Assert.Equal(-1, p.transform.localScale.y);
        // In the air, the press leaves gravity unchanged.
        p.GetComponent<PlatformerCharacter2D>().m_Grounded = false; Host.Tap(KeyCode.Space); Host.Frame(2); Assert.Equal(-3, b.gravityScale);
        p.GetComponent<PlatformerCharacter2D>().m_Grounded = true; Host.Tap(KeyCode.Space); Host.Frame(2);
        // Grounded again, the next press flips both back to 3 and 1.
        Assert.Equal(3, b.gravityScale); Assert.Equal(1, p.transform.localScale.y);
    }

    [Fact]
    public void D34_VertexNumbersOpenDoor()
    {
        var d = Door(); d.name = "door"; var t = Txt(); var ts = new[] { Txt(), Txt(), Txt() };
        // Entries pair the letters A, B, C with the numbers 1, 2, 3.
        var v = Add<Vertexes>("V", x => { x.text = t; x.texts = ts; x.List = "ABC".Select((c, i) => new Vertexes.VertexesList { letter = c + "", number = i + 1 }).ToArray(); });
        Host.Frame();
        // Every word after the first in t is turned from its first letter into 1 for A, 2 for B or
        // 3 for C. A text ending in "C A B", for example, gives 3, 1, 2.
        var code = t.text.Split(' ').Skip(1).Select(l => (l[0] - 'A' + 1).ToString()).ToArray();
        Assert.Equal(3, code.Length);
        for (int i = 0; i < 3; i++) ts[i].text = code[i];
        // The last digit is swapped for a different one ("2" if it was "1", otherwise "1"), so
        // Check must keep the door shut.
        ts[2].text = code[2] == "1" ? "2" : "1"; v.Check(); Assert.False(d.Enter);
        // Restoring the right digit opens the door and disables Vertexes.
        ts[2].text = code[2]; v.Check(); Assert.True(d.Enter && !v.enabled);
    }

    [Fact]
    public void D35_Mau5DiesAndHeadIsPickedUp()
    {
        var mm = Obj("MusicManager", typeof(AudioSource), typeof(MusicManager)).GetComponent<AudioSource>();
        // The worn head starts inactive under the player and must show once the dropped head is
        // picked up.
        var p = Player(); var worn = Off("mau5head"); worn.transform.SetParent(p.transform);
        var joel = Obj("Joel", typeof(Animator), typeof(SpriteRenderer)); var src = Obj("Src", typeof(AudioSource)).GetComponent<AudioSource>();
        src.clip = Clip(); src.Play();
        // The pickup head is parented to the audio source and stays hidden until mau5 dies.
        var head = Add<mau5head>("Head", x => x.PickSound = Clip(), typeof(BoxCollider2D)); head.transform.SetParent(src.transform); head.gameObject.SetActive(false);
        var dead = new Sprite();
        var m = Add<mau5>("mau5", x => { x.Joel = joel; x.Head = head.gameObject; x.Source = src; x.Dead = dead; }, typeof(BoxCollider2D));
        Host.Frame(); Assert.True(mm.mute);
        // One collision with the player stops Joel's animation, shows Dead, turns off mau5's
        // collider, shows the head, stops Src and unmutes the music.
        Hit(m.gameObject, p);
        Assert.True(!joel.GetComponent<Animator>().enabled && !m.GetComponent<BoxCollider2D>().enabled && head.gameObject.activeSelf && !src.isPlaying && !mm.mute);
        Assert.Same(dead, joel.GetComponent<SpriteRenderer>().sprite);
        Enter(head.gameObject, p); Host.Frame();
        // Picking up the head plays Src again and destroys the pickup.
        Assert.True(worn.activeSelf && src.isPlaying && !head);
    }

    [Fact]
    public void D36_OpenUrlAndUserCheckHandToTheSystem()
    {
        // Load must record exactly this one URL.
        Add<OpenURL>("Link", x => x.url = "https://example.com/x").Load();
        Assert.Equal(new[] { "https://example.com/x" }, Application.openedURLs);
        Add<UserCheck>("User"); Host.Frame();
        // Mono on Linux maps C:\music.mp3 to /music.mp3; absent, with no opener, the start fails.
        Assert.Equal(2, Assert.IsType<System.ComponentModel.Win32Exception>(Assert.Single(Debug.exceptions)).NativeErrorCode);
    }
}
