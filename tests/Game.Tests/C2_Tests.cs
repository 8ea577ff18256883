/*
 * Scene tests for a second group of puzzles, each starting from the Level5 scene. Many tests call
 * Random.InitState with a fixed seed so a random puzzle always comes out the same, and some loop
 * over seeds with Host.Reset to count every layout a puzzle can produce. Setup shared by related
 * tests lives in instance helpers: Calm stores its door in cd, Levers builds five levers, and
 * LampCode builds four lamps. Each test then steps the host, drives the puzzle and checks the
 * door's Enter flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class C2Tests : SceneTest
{
    /// <summary>
    /// Every test starts in Level5. Gone and Host.Reset rely on that scene name.
    /// </summary>
    public C2Tests() : base("Level5") { }
    static Door D(bool o = false) { var d = Door(o); d.name = "door"; return d; }
    static Text T(string n = "t") => Add<Text>(n);
    static void Loc() => Obj("LocalizationManager", typeof(LocalizationManager));
    static string L(string k) => LocalizationManager.instance.GetLocalizedValue(k);
    static GameObject In(GameObject p, string n, params Type[] c) { var g = new GameObject(n, c); g.transform.SetParent(p.transform); return g; }
    /// <summary>
    /// A property, so each read makes a new 10 ms clip.
    /// </summary>
    static AudioClip Clip => AudioClip.Create("c", 441, 1, 44100, false);
    static Sprite[] Sp(int n) => Enumerable.Range(0, n).Select(_ => new Sprite()).ToArray();
    /// <summary>
    /// Unlike the helper in the other test class, this factory takes no index.
    /// </summary>
    static T[] N<T>(int n, Func<T> f) => Enumerable.Range(0, n).Select(_ => f()).ToArray();
    static string Tx(Component c) => c.GetComponentInChildren<Text>().text;
    static SpriteRenderer R(Component c) => c.GetComponent<SpriteRenderer>();
    static Collider2D C(GameObject g) => g.GetComponent<Collider2D>();
    /// <summary>
    /// Passes only if the object was destroyed while the scene stayed Level5, so a load of another
    /// scene cannot count as the destruction.
    /// </summary>
    static bool Gone(Object o) => !o && SceneManager.GetActiveScene().name == "Level5";

    [Fact]
    public void C17_InvertedCodeOpensTheDoor()
    {
        Random.InitState(4); var d = D(); var sp = Sp(3);
        // B builds three buttons that share one sprite set: one row the player can click, one row
        // that only shows the code.
        Func<bool, InvButton[]> B = c => N(3, () => Add<InvButton>("b", b => { b.clickable = c; b.sprites = sp; }, typeof(Image), typeof(Button)));
        var bs = B(true); var cs = B(false); Func<InvButton[], Button[]> U = a => a.Select(b => b.GetComponent<Button>()).ToArray();
        var k = Add<InvCheck>("k", c => { c.buttons = U(bs); c.codes = U(cs); }); Host.Frame();
        for (int f = 0; f < 3; f++)
            while (bs[f].spr != 7 - cs[f].spr) { Assert.False(d.Enter); bs[f].Click(); k.Check(f); }
        Assert.True(d.Enter);
    }

    /// <summary>
    /// The door created by Calm, read by both calm tests.
    /// </summary>
    Door cd;
    /// <summary>
    /// Sets up localisation, a door and a KeepCalm text, then runs one frame and returns the text.
    /// </summary>
    Text Calm() { Loc(); cd = Door(); var t = T(); Add<KeepCalm>("k", k => k.txt = t); Host.Frame(); return t; }

    [Fact]
    public void C18_StayingCalmSevenSecondsOpensTheDoor()
    {
        var t = Calm(); Assert.Equal(L("lvl_keep_calm1"), t.text);
        // Seven untouched seconds show the fourth message and open the door.
        Host.Seconds(7); Assert.True(cd.Enter); Assert.Equal(L("lvl_keep_calm4"), t.text);
    }

    [Fact]
    public void C18_AKeyBreaksTheCalm()
    {
        // A Space press after 2 s shows the second message. After 3 s more the third message
        // follows, and even 6 s later the door stays shut.
        var t = Calm(); Host.Seconds(2); Host.Tap(KeyCode.Space); Host.Frame(2);
        Assert.Equal(L("lvl_keep_calm2"), t.text); Host.Seconds(3); Assert.Equal(L("lvl_keep_calm3"), t.text);
        Host.Seconds(6); Assert.False(cd.Enter);
    }

    [Fact]
    public void C19_ClonesSpawnUpToMaxAndTheKillzoneTakesThemBack()
    {
        // The clone prefab carries the Clone tag, which is how the clones are found below.
        Loc(); var pre = Host.Prefab("Clone", typeof(BoxCollider2D)); pre.tag = "Clone"; var t = T();
        var tt = Add<TimeTravel>("btn", x => { x.clone = pre.transform; x.vctr = new Vector3(1, 2, 0); x.text = t; x.max = 3; }, typeof(Button));
        var kz = Add<KillzoneTime>("kz", k => k.btn = tt.GetComponent<Button>(), typeof(BoxCollider2D));
        Host.Frame(); Assert.Equal(L("lvl_respawn1"), t.text);
        // After three Generate calls with max 3, exactly two clones exist, and the second one sits
        // at vctr.
        tt.Generate(); tt.Generate(); tt.Generate(); Host.Frame();
        var cl = GameObject.FindGameObjectsWithTag("Clone");
        Assert.Equal(2, cl.Length); Assert.Equal(new Vector3(1, 2, 0), cl[1].transform.position); Assert.Equal(L("lvl_respawn2"), t.text);
        // The kill zone destroys a clone that enters it, and current then reads 2.
        Enter(kz.gameObject, cl[0]); Host.Frame(); Assert.False(cl[0]); Assert.Equal(2, tt.current);
        // A player entering the kill zone destroys the button while the scene stays Level5.
        Enter(kz.gameObject, Player()); Host.Frame(); Assert.True(Gone(tt));
    }

    [Fact]
    public void C20_LampsOfThePatternOpenTheDoor()
    {
        Random.InitState(2); var d = D(); var t = T(); Lamp[] ls = null; var on = new Sprite();
        // The nine lamps are children of the checker and share one On sprite. The template s has
        // three groups of three, separated by dashes.
        Host.Build(() => { var k = new GameObject("k").AddComponent<LightsCheck>(); k.txt = t; k.s = "123-456-789"; k.Correct = new int[3];
            k.Lamps = ls = N(9, () => { var l = In(k.gameObject, "l", typeof(SpriteRenderer)).AddComponent<Lamp>(); l.On = on; return l; }); });
        Host.Frame(); var p = Player(); var c = Obj("c", typeof(CircleCollider2D)); var s = t.text;
        // The shown pattern is three dash-separated groups, each with exactly one x.
        Assert.All(s.Split('-'), r => Assert.Matches("^(xoo|oxo|oox)$", r));
        // Index i + i/3 skips the dashes. For example, lamp 4 is read from character 5. w is the
        // first lamp marked o.
        int w = Enumerable.Range(0, 9).First(i => s[i + i / 3] == 'o');
        // A lamp marked o is first switched on with both the player and a circle collider, so the
        // puzzle does not start solved.
        Enter(ls[w].gameObject, p); Enter(ls[w].gameObject, c); Assert.True(ls[w].on);
        // The player then lights every lamp marked x. Each must show the On sprite.
        for (int i = 0; i < 9; i++) if (s[i + i / 3] == 'x') { Enter(ls[i].gameObject, p); Assert.Same(on, R(ls[i]).sprite); }
        // The door opens only after lamp w is toggled once more.
        Assert.False(d.Enter); Enter(ls[w].gameObject, p); Assert.True(d.Enter);
    }

    [Fact]
    public void C21_EInTheTeleportStartsTheLoader()
    {
        var hint = Obj("hint"); hint.SetActive(false);
        // The loader and its animator start disabled. Its time of 1 s is why the test waits 1.1 s.
        var ld = Add<Loader>("ld", l => { l.levelname = "Menu"; l.time = 1; l.enabled = false; l.GetComponent<Animator>().enabled = false; }, typeof(Animator));
        var last = Add<Last>("last", l => { l.text = hint; l.scrpt1 = ld; l.scrpt2 = ld.GetComponent<Animator>(); }, typeof(BoxCollider2D));
        var p = Player(); Host.Frame(); Enter(last.gameObject, p); Assert.True(hint.activeSelf);
        Host.Tap(KeyCode.E); Host.Frame();
        // E hides the hint, enables the loader and animator, and disables Last.
        Assert.False(hint.activeSelf); Assert.True(ld.enabled && last.scrpt2.enabled && !last.enabled);
        Host.Seconds(1.1f); Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void C22_SMovesToTheLayerBehindAndTurnsTheCamera()
    {
        var cam = Obj("cam", typeof(Camera)).GetComponent<Camera>(); var t = T();
        // Each layer has a z depth, a collider and an outline. Only the current layer should have
        // its collider and outline on.
        Func<int, LayerMoving.Layers> Ly = z => new LayerMoving.Layers { z = z, col = C(Obj("c", typeof(BoxCollider2D))), outline = Obj("o") };
        var ls = new[] { Ly(0), Ly(-2) };
        var m = Add<LayerMoving>("m", x => { x._cam = cam; x.newPos = new Vector3(0, 5, -10); x.transitionSpeed = 2; x.text = t; x.layers = ls; });
        Func<int, bool> On = i => ls[i].col.enabled && ls[i].outline.activeSelf;
        Host.Frame(); Assert.True(On(0)); Assert.False(ls[1].col.enabled || ls[1].outline.activeSelf);
        Host.Tap(KeyCode.S); Host.Frame();
        // S moves the object to layer 1's depth of -2, swaps which layer is enabled, makes the
        // camera perspective and hides the text.
        Assert.Equal(-2, m.transform.position.z); Assert.True(On(1)); Assert.False(ls[0].col.enabled || cam.orthographic || t.gameObject.activeSelf);
        // Within 3 s, the camera turns to within 1.5° of looking straight down and comes within
        // 0.1 of newPos.
        Host.Seconds(3); Assert.True(Quaternion.Angle(cam.transform.rotation, Quaternion.Euler(90, 0, 0)) < 1.5f); Assert.True((cam.transform.position - m.newPos).magnitude < 0.1f);
    }

    [Fact]
    public void C23_HoldingTheLeftButtonGivesThePlayerASquare()
    {
        // A ground object on layer 8, whose layer the square must copy.
        var g = Obj("ground_left"); g.layer = 8;
        var l = Add<LeftMouseButton>("p", x => { x.GetComponent<CircleCollider2D>().offset = new Vector2(0, -0.5f); x.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation; }, typeof(Rigidbody2D), typeof(CircleCollider2D));
        var rb = l.GetComponent<Rigidbody2D>();
        Host.Tap(KeyCode.Mouse0); Host.Frame(); var sq = l.transform.Find("squareForPlayer").gameObject;
        // The square is created at the collider's offset (0, -0.5), on layer 8, as a trigger, and
        // the body's Y position is frozen.
        Assert.Equal(8, sq.layer); Assert.Equal(new Vector3(0, -0.5f, 0), sq.transform.position); Assert.True(sq.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation, rb.constraints);
        // On the next frame without the button, the square is gone and only the rotation freeze
        // remains.
        Host.Frame(); Assert.False(sq); Assert.Equal(RigidbodyConstraints2D.FreezeRotation, rb.constraints);
    }

    [Fact]
    public void C24_CipherNumbersAndLettersOpenTheDoor()
    {
        var d = D(); var cv = Obj("Canvas", typeof(RectTransform)); GameObject cb = null; LettersCheck lc = null;
        // The comb is a template cell: a 50×50 static body at (0, -20) with a letter button and a
        // number text.
        Host.Build(() => { cb = In(cv, "comb", typeof(Image), typeof(Rigidbody2D)); cb.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            var rt = (RectTransform)cb.transform; rt.sizeDelta = new Vector2(50, 50); rt.anchoredPosition = new Vector2(0, -20);
            In(cb, "letter", typeof(Text), typeof(LetterButton)); In(cb, "num", typeof(Text));
            lc = new GameObject("lc").AddComponent<LettersCheck>();
            var e = new GameObject("e").AddComponent<Encription>(); e.words = new[] { "IBM" }; e.lettersCheck = lc; e.comb = cb; });
        // Two frames let Encription build the cells. The template is then inactive, so
        // GetComponentsInChildren skips it and returns only the three copies.
        Host.Frame(2);
        var cells = cv.GetComponentsInChildren<Rigidbody2D>().Select(r => r.gameObject).ToArray();
        Assert.False(cb.activeSelf); Assert.Equal("IBM", lc.correct);
        Assert.Equal(new[] { "8", "1", "14" }, cells.Select(c => c.GetComponentsInChildren<Text>()[1].text));
        // The three cells are spaced 60 apart and centred on x = 0.
        Assert.Equal(new[] { -60f, 0, 60 }, cells.Select(c => c.transform.localPosition.x));
        var bs = cells.Select(c => c.GetComponentInChildren<LetterButton>()).ToArray();
        // Right-clicking moves the letter backwards: the first button shows Z and the second shows
        // A.
        Host.Tap(KeyCode.Mouse1); Host.Frame(); bs[0].RightClick(); Host.Frame(); bs[1].RightClick();
        Assert.Equal("Z", Tx(bs[0])); Assert.Equal("A", Tx(bs[1]));
        var n = new[] { 9, 1, 12 };
        for (int i = 0; i < 3; i++) { lc.Check(); Assert.False(d.Enter); for (int j = 0; j < n[i]; j++) bs[i].Click(); }
        // Solving also turns the cells' bodies dynamic, so they fall.
        lc.Check(); Assert.True(d.Enter); Assert.Equal(RigidbodyType2D.Dynamic, cells[0].GetComponent<Rigidbody2D>().bodyType);
    }

    [Fact]
    public void C24_MaskShowsTheHiddenWordThatOpensTheDoor()
    {
        var d = D(); var lbs = N(6, () => Add<LetterButton>("lb", null, typeof(Text), typeof(Rigidbody2D)));
        var lc = Add<LettersCheck>("lc", c => c.texts = lbs.Select(b => b.GetComponent<Text>()).ToArray());
        var o = N(6, () => T().rectTransform); var oi = N(6, () => T().rectTransform); var kids = N(2, () => Obj("k"));
        var m = Add<MaskCheck>("m", x => { x.positions = new Vector2[6]; x.objs = o; x.objsint = oi; x.Kids = kids; });
        // After one frame, the six texts spell the hidden word.
        Host.Frame(); var w = string.Concat(o.Select(Tx));
        Assert.Matches("^[A-Z]{6}$", w); Assert.Equal(6, o.Select(t => t.localPosition).Distinct().Count());
        for (int i = 0; i < 6; i++)
        {
            var p = o[i].localPosition; Assert.Equal(p, oi[i].localPosition);
            // Every letter sits on a 30-unit grid within x 30–240 and y -240 to -30. The copy in
            // objsint occupies the same spot.
            Assert.Equal(0, p.x % 30 + p.y % 30); Assert.InRange(p.x, 30, 240); Assert.InRange(p.y, -240, -30);
        }
        // Setup finishes in one frame: both kids are hidden and MaskCheck disables itself.
        Assert.False(kids[0].activeSelf || kids[1].activeSelf || m.enabled);
        // Letter buttons start at A, so w[i] - 'A' clicks give each button its letter. For
        // example, D needs three clicks.
        for (int i = 0; i < 6; i++) for (int j = 0; j < w[i] - 'A'; j++) lbs[i].Click();
        lc.Check(); Assert.True(d.Enter);
    }

    [Fact]
    public void C24_OldMaskLabelsKeysWithLettersAndNumbers()
    {
        Func<RectTransform> K = () => { var k = Obj("k", typeof(RectTransform)); T("Text").transform.SetParent(k.transform); return (RectTransform)k.transform; };
        // Eight seeds, each run in a freshly reset scene.
        for (int s = 0; s < 8; s++)
        {
            Host.Reset("Level5"); Random.InitState(s); var keys = N(8, K); var nums = N(8, K); var t = T();
            Add<MaskCheckOld>("m", x => { x.Positions = new List<Vector2>(); x.Symbols = new char[8]; x.Keys = keys; x.txts = new[] { t }; x.TxtNums = nums; });
            // Setup must not log an exception, and the shown hint is one lowercase letter.
            Host.Frame(); Assert.Empty(Debug.exceptions); Assert.Matches("^[a-z]$", t.text);
            for (int i = 0; i < 8; i++)
            {
                Assert.Matches("^[a-z]$", Tx(keys[i])); var p = nums[i].anchoredPosition;
                // Each number label either sits on the key whose index it shows or is parked at
                // (999, 999).
                Assert.True(p == keys[int.Parse(Tx(nums[i]))].anchoredPosition || p == new Vector2(999, 999));
            }
        }
    }

    LeverCheck Levers(bool nw, bool[] c = null)
    {
        Loc(); var d = Door(); var t = T(); LeverCheck k = null;
        // nw selects the new, inverted mode. If c is null, the component's own Correct is kept.
        Host.Build(() => { k = new GameObject("k").AddComponent<LeverCheck>(); k.txt = t; k.door = d; k._new = nw; if (c != null) k.Correct = c;
            // The shared click sound is a child named AudioSource. C25 looks it up by that name.
            In(k.gameObject, "AudioSource", typeof(AudioSource));
            // Each of the five levers has two handle sprites, two lamp sprites, and words w0 and
            // w1 for its prompt.
            k.Levers = N(5, () => { var l = In(k.gameObject, "l", typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<Lever>(); l.Turn = Sp(2); l.Light = Sp(2);
                l.words = new[] { "w0", "w1" }; l.txt = T(); l.Lamp = R(Obj("lamp", typeof(SpriteRenderer)).transform); l.SwitchSound = Clip; return l; }); });
        Host.Frame(); return k;
    }
    static void Pull(Lever l)
    {
        // Reuses an existing player if one is tagged, so repeated pulls move the same player.
        var p = GameObject.FindWithTag("Player") ?? Player(); Enter(l.gameObject, p); Assert.Equal("w1", l.txt.text);
        // E plus two frames flips the lever. Leaving it restores the w0 prompt.
        Host.Tap(KeyCode.E); Host.Frame(2); l.SendMessage("OnTriggerExit2D", C(p)); Assert.Equal("w0", l.txt.text);
    }

    [Fact]
    public void C25_LeversSetToThePatternOpenTheDoor()
    {
        Random.InitState(5); var k = Levers(false); var src = k.transform.Find("AudioSource").GetComponent<AudioSource>(); var s = k.txt.text;
        // The pattern is five characters of x and o, and the sound stays disabled until the first
        // pull.
        Assert.Matches("^[xo]{5}$", s); Assert.False(src.enabled);
        // Every lever marked x is pulled. Each one turns on the sound and shows the lit lamp
        // sprite.
        for (int i = 0; i < 5; i++) if (s[i] == 'x') { var l = k.Levers[i]; Assert.False(k.door.Enter); Pull(l); Assert.True(src.enabled); Assert.Same(l.Light[1], l.Lamp.sprite); }
        Assert.True(k.door.Enter);
    }

    [Fact]
    public void C25_NewLeversWantTheInverseAndOldPatternsAreNeverUniform()
    {
        var k = Levers(true, new[] { true, false, true, true, false });
        // The new mode wants the inverse of Correct, which means levers 1 and 4. The extra lever 0
        // keeps the door shut.
        Pull(k.Levers[1]); Pull(k.Levers[0]); Pull(k.Levers[4]); Assert.False(k.door.Enter);
        // Pulling lever 0 a second time flips it back to Turn[0], leaving exactly levers 1 and 4,
        // which opens the door.
        Pull(k.Levers[0]); Assert.Same(k.Levers[0].Turn[0], R(k.Levers[0]).sprite); Assert.True(k.door.Enter);
        var seen = new HashSet<string>();
        for (int s = 0; s < 300; s++) { Host.Reset("Level5"); Random.InitState(s); seen.Add(Levers(false).txt.text); }
        // There are 2^5 = 32 patterns of five levers. Across 300 seeds, exactly the 30 non-uniform
        // ones must appear.
        Assert.Equal(30, seen.Count); Assert.DoesNotContain("ooooo", seen); Assert.DoesNotContain("xxxxx", seen);
    }

    /// <summary>
    /// Builds four lamps, an off and an on sprite, and three digit boxes.
    /// </summary>
    Lights_new LampCode() { var ts = N(3, () => T()); return Add<Lights_new>("k", x => { x.Lamps = N(4, () => Obj("l", typeof(SpriteRenderer))); x.mode = Sp(2); x.texts = ts; }); }
    /// <summary>
    /// Indexes of the lamps currently showing the on sprite.
    /// </summary>
    static IEnumerable<int> Lit(Lights_new k) => Enumerable.Range(0, 4).Where(i => R(k.Lamps[i].transform).sprite == k.mode[1]);

    [Fact]
    public void C26_DigitsShownByTheLampsOpenTheDoor()
    {
        Random.InitState(6); var d = D(); var k = LampCode(); Host.Frame(); Host.Seconds(1); var code = "";
        // Each digit is the sum of the lit lamps' indexes plus one. For example, lamps 0 and 2
        // give 1 + 3 = 4. A new digit is read every 3 s.
        for (int i = 0; i < 3; i++) { code += Lit(k).Sum(j => j + 1); Host.Seconds(3); }
        // After three digits, all lamps are dark, and a check with empty boxes fails.
        Assert.Empty(Lit(k)); k.Check(); Assert.False(d.Enter);
        for (int i = 0; i < 3; i++) k.texts[i].text = code[i].ToString();
        k.Check(); Assert.True(d.Enter);
    }

    [Fact]
    public void C26_LampsShowEveryDigitInEveryLayout()
    {
        var seen = new HashSet<string>();
        for (int s = 0; s < 150; s++)
        {
            Host.Reset("Level5"); Random.InitState(s); var k = LampCode(); Host.Frame();
            // On every seed, the first lamps must already show the first digit. The key records
            // that digit together with its lamp layout.
            Assert.Equal(k.code[0] - '0', Lit(k).Sum(j => j + 1)); seen.Add(k.code + string.Concat(Lit(k)));
        }
        // Across 150 seeds, exactly 12 distinct digit-and-layout pairs must appear.
        Assert.Equal(12, seen.Count);
    }

    [Fact]
    public void C27_BarFollowsTheMusicLoudness()
    {
        var src = Obj("MusicManager", typeof(AudioSource), typeof(MusicManager)).GetComponent<AudioSource>();
        // A one-second clip whose first half is a constant 0.1 and whose second half is silent.
        var c = AudioClip.Create("m", 44100, 1, 44100, false); c.SetData(Enumerable.Repeat(0.1f, 22050).ToArray(), 0);
        src.clip = c; src.volume = 0.5f; src.Play();
        var b = Add<LoudLess>("bar", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
        // During the loud half, both the sprite and the collider are 2.5 tall.
        Host.Seconds(0.2f); Assert.Equal(2.5f, R(b).size.y, 3); Assert.Equal(2.5f, b.GetComponent<BoxCollider2D>().size.y, 3);
        // At 0.8 s the clip is in silence, so the bar drops to zero.
        Host.Seconds(0.6f); Assert.Equal(0f, R(b).size.y);
    }

    [Fact]
    public void C28_ProductFirstSumOpensTheDoor()
    {
        Random.InitState(7); var d = D(true); var t = T(); var m = Add<MathsCheck>("m", x => x._text = t); Host.Frame();
        // The question reads a digit, a plus, a digit, a star and a digit, followed by an equals
        // sign.
        Assert.False(d.Enter); Assert.Matches(@"^\d\+\d\*\d=$", t.text);
        int x = t.text[0] - '0', y = t.text[2] - '0', z = t.text[4] - '0'; var r = T("r");
        // Left-to-right evaluation is rejected and normal precedence is accepted. For 2+3*4, 20
        // fails and 14 opens the door.
        r.text = ((x + y) * z).ToString(); m.Check(r); Assert.False(d.Enter);
        r.text = (x + y * z).ToString(); m.Check(r); Assert.True(d.Enter);
    }

    [Fact]
    public void C29_CursorFollowsTheDragAndDiesOnWalls()
    {
        var cam = Obj("cam", typeof(Camera)); cam.tag = "MainCamera"; cam.transform.position = new Vector3(0, 0, -10);
        var mc = Add<MazeCursor>("cur", m => { m.DeathSound = Clip; m.Blood = new Sprite(); }, typeof(SpriteRenderer), typeof(AudioSource), typeof(CircleCollider2D));
        // After a drag with the mouse at pixel (1068, 540), the cursor sits at world (1, 0, 0).
        Host.Frame(); Host.Mouse(1068, 540); mc.SendMessage("OnMouseDrag"); Host.Frame();
        Assert.Equal(new Vector3(1, 0, 0), mc.transform.position);
        // After OnMouseUp, mouse moves no longer move the cursor.
        mc.SendMessage("OnMouseUp"); Host.Mouse(0, 0); Host.Frame(); Assert.Equal(new Vector3(1, 0, 0), mc.transform.position);
        // The maze kill zone sends the player to (-9, -2.7).
        var k = Add<MazeKill>("k", null, typeof(BoxCollider2D)); var p = Player(); Enter(k.gameObject, p); Assert.Equal(new Vector3(-9, -2.7f, 0), p.transform.position);
        // Touching an Enemy-tagged wall kills the cursor: the blood sprite shows and the death
        // sound plays.
        var wall = Obj("wall", typeof(BoxCollider2D)); wall.tag = "Enemy"; Enter(mc.gameObject, wall);
        Assert.Same(mc.Blood, R(mc).sprite); Assert.True(mc.GetComponent<AudioSource>().isPlaying);
        // A dead cursor ignores drags, and it is destroyed about a second later.
        mc.SendMessage("OnMouseDrag"); Assert.False(mc.follow);
        Host.Seconds(1.1f); Assert.True(Gone(mc));
    }

    [Fact]
    public void C30_ScreenShrinksPlatformsSpawnAndTouchingGoesOn()
    {
        // The stored level starts at 3, and finishing the puzzle must store 6.
        Loc(); PlayerPrefs.SetInt("lvl", 3); var pf = Host.Prefab("plat", typeof(BoxCollider2D)); var t = T();
        // Platform spawning starts disabled, with a range of 3 on both axes.
        var m = Add<Micro>("m", x => { x.txt = t; x.words = new[] { "w0", "w1" }; var s = x.GetComponent<SpawnPlatfroms>(); s.enabled = false; s._platform = pf.transform; s.maxX = s.maxY = 3; }, typeof(BoxCollider2D), typeof(SpawnPlatfroms));
        Host.Frame(); Assert.Equal("w0", t.text); var p = Player();
        Enter(m.gameObject, p); Assert.Equal("w1", t.text); Host.Tap(KeyCode.E); Host.Seconds(3);
        // Three seconds after E, the screen is 160×90 and at least four platforms have been
        // spawned.
        Assert.Equal((160, 90), (Screen.width, Screen.height));
        Assert.True(Object.FindObjectsOfType<BoxCollider2D>().Count(c => c.name == "plat(Clone)") >= 4);
        // Touching the object restores 1920 fullscreen, stores level 6 and loads Level6 on the
        // next frame.
        Hit(m.gameObject, p); Assert.Equal(1920, Screen.width); Assert.True(Screen.fullScreen); Assert.Equal(6, PlayerPrefs.GetInt("lvl"));
        Host.Frame(); Assert.Equal("Level6", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Black-on-white colours set invert, and the reversed colours do not.
    /// </summary>
    [Theory, InlineData("0 0 0 1", "1 1 1 1", true), InlineData("1 1 1 1", "0 0 0 1", false)]
    public void C31_MoonPhasesAreTheCode(string c1, string c2, bool inv)
    {
        Random.InitState(8); PlayerPrefs.SetString("Col1", c1); PlayerPrefs.SetString("Col2", c2);
        var d = Door(); NumsCheck n = null; MoonChecker mc = null; var s1 = Sp(8); var s2 = Sp(8);
        // The code digits cycle within 1–8 and start as zeros.
        Host.Build(() => { n = new GameObject("n").AddComponent<NumsCheck>(); n.MinIndex = 1; n.MaxIndex = 8; n.Nums = new int[3]; n._Door = d;
            n.Bttons = N(3, () => { var b = In(n.gameObject, "b"); In(b, "t", typeof(Text)); return b.AddComponent<NumButton>(); });
            mc = new GameObject("mc").AddComponent<MoonChecker>(); mc.moons = N(3, () => R(Obj("moon", typeof(SpriteRenderer)).transform)); mc.spts = s1; mc.spts2 = s2; mc.Checker = n; });
        Host.Frame(); Assert.Equal(inv, mc.invert);
        for (int i = 0; i < 3; i++)
        {
            // When inverted, a moon's sprite is looked up in spts, and otherwise in spts2. The
            // sprite's index plus one is the digit that button i needs.
            int w = Array.IndexOf(inv ? s1 : s2, mc.moons[i].sprite) + 1; Assert.True(w > 0);
            // Each button is clicked until its value matches. The door must stay shut before every
            // click.
            while (n.Bttons[i].i != w) { Assert.False(d.Enter); n.Bttons[i].SendMessage("OnMouseDown"); }
        }
        Assert.True(d.Enter);
    }
}
