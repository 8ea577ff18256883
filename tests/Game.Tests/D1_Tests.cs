/*
 * Scene-level xUnit tests, one per puzzle or mechanic. Each test builds a handful of game objects
 * through the SceneTest helpers and sets up the component under test in the callback passed to
 * Add. It then steps simulated time with Host.Frame, Host.Seconds or Host.Until and asserts on the
 * resulting component state. The static helpers just below create the shared objects that the
 * tested components are expected to find on their own, and they forward Unity messages by name.
 * Tests that compare against localized text call L first, because Loc reads through
 * LocalizationManager.instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MorePPEffects;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;
using F = System.Windows.Forms;

public class D1Tests : SceneTest
{
    /// <summary>
    /// Tests that need several texts call this repeatedly and treat the results as separate
    /// objects, as with the three Morse buttons in D03.
    /// </summary>
    static Text T() => Obj("t", typeof(Text)).GetComponent<Text>();
    /// <summary>
    /// Loc reads LocalizationManager.instance, so this must run before any Loc call or any
    /// component that writes localized text.
    /// </summary>
    static void L() => Obj("LocalizationManager", typeof(LocalizationManager));
    static string Loc(string k) => LocalizationManager.instance.GetLocalizedValue(k);
    /// <summary>
    /// Neither D01 nor D02 hands this source to the tested component, yet both assert on its pitch.
    /// Its name and component type are the only link between them.
    /// </summary>
    static AudioSource Music() => Obj("MusicManager", typeof(AudioSource)).GetComponent<AudioSource>();
    /// <summary>
    /// The MainCamera tag is what Camera.main looks up, so code that uses Camera.main gets this
    /// camera.
    /// </summary>
    static Camera Cam(params Type[] t) { var g = Obj("Main Camera", t); g.tag = "MainCamera"; return g.AddComponent<Camera>(); }
    /// <summary>
    /// D03 never gives this door to Morze but still expects it to open, so the name set here
    /// matters.
    /// </summary>
    static Door D() { var d = Door(); d.name = "door"; return d; }
    static T On<T>(GameObject g) => g.GetComponent<T>();
    /// <summary>
    /// SendMessage calls OnMouseDown on every component of the object that defines it, standing in
    /// for a real click.
    /// </summary>
    static void Click(Component c) => c.SendMessage("OnMouseDown");
    /// <summary>
    /// The other object's Collider2D is passed as the argument, matching the
    /// OnTriggerExit2D(Collider2D) signature.
    /// </summary>
    static void Exit(Component t, GameObject o) => t.SendMessage("OnTriggerExit2D", On<Collider2D>(o));
    /// <summary>
    /// Tolerance is 0.01 world units, and a failure message prints both vectors.
    /// </summary>
    static void Near(Vector3 a, Vector3 b) => Assert.True((a - b).magnitude < 0.01f, a + " " + b);

    [Fact]
    public void D01_DrunkWakesThePlayerSlowly()
    {
        // Waves starts disabled, so seeing it enabled later proves Drunk switched it on.
        var m = Music(); var cam = Cam(typeof(Waves)); On<Waves>(cam.gameObject).enabled = false;
        var a = Obj("intro"); a.SetActive(false); var p = Obj("Player", typeof(SpriteRenderer), typeof(Rigidbody2D));
        Add<Drunk>("drunk", d => d.players = new[] { a, p });
        Host.Frame();
        Assert.True(a.activeSelf); Assert.False(On<SpriteRenderer>(p).enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, On<Rigidbody2D>(p).constraints);
        // Checked at 2.05 simulated seconds, a little past the two-second mark.
        Host.Seconds(2.05f);
        Assert.False(a.activeSelf); Assert.True(On<SpriteRenderer>(p).enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, On<Rigidbody2D>(p).constraints);
        // Assert.Equal on floats compares exactly, so these must be the literal values the
        // component assigns.
        Assert.Equal(0.5f, m.pitch); Assert.True(On<Waves>(cam.gameObject).enabled); Assert.Equal(5.83f, cam.orthographicSize);
    }

    [Fact]
    public void D02_DrugsTripLastsTenSeconds()
    {
        L(); var m = Music(); var t = T();
        var cam = Obj("cam", typeof(Headache), typeof(AudioReverbFilter), typeof(UnityStandardAssets.ImageEffects.BlurOptimized));
        // Both effects start off, so their final states show which one the pill toggles.
        On<AudioReverbFilter>(cam).enabled = On<UnityStandardAssets.ImageEffects.BlurOptimized>(cam).enabled = false;
        var c = Obj("c"); c.tag = "Crazy"; var n = Obj("n"); n.tag = "Normal";
        var u = Add<PowerUP>("pill", x => { x.cam = cam; x.txt = t; x.Sounds = new AudioClip[2]; }, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(AudioSource));
        // Crazy is expected hidden as soon as the pill exists, before the player touches it.
        Assert.False(c.activeSelf); Assert.False(On<Headache>(cam).enabled);
        Enter(u.gameObject, Player());
        Assert.True(c.activeSelf); Assert.False(n.activeSelf); Assert.Equal(-0.9f, m.pitch);
        Assert.True(On<Headache>(cam).enabled && On<AudioReverbFilter>(cam).enabled); Assert.False(On<SpriteRenderer>(u.gameObject).enabled);
        // After 10.05 seconds the trip must be over: the Crazy and Normal objects swap back, the
        // pitch turns positive and the pill component is disabled.
        Host.Seconds(10.05f);
        Assert.False(c.activeSelf); Assert.True(n.activeSelf); Assert.Equal(0.9f, m.pitch); Assert.Equal(0.3f, On<Headache>(cam).strength);
        Assert.True(On<UnityStandardAssets.ImageEffects.BlurOptimized>(cam).enabled); Assert.False(On<AudioReverbFilter>(cam).enabled);
        Assert.Equal(Loc("lvl_drugs3"), t.text); Assert.False(u.enabled);
    }

    [Fact]
    public void D03_MorseWordOpensTheDoor()
    {
        var d = D(); var b = new[] { T(), T(), T() };
        // Each _values entry is the code for the _letters entry at the same index.
        var m = Add<Morze>("morse", z => { z._letters = new[] { "A", "B", "C" }; z._values = new[] { ".-", "-...", "-.-." }; z._text = T(); z.buttons = b.Select(x => x.gameObject).ToArray(); });
        Host.Frame();
        // The index ch - 'A' assumes _word uses only A, B and C. For a word "CAB" the expected
        // text is "-.-. .- -... ".
        Assert.Equal(string.Concat(m._word.Select(ch => m._values[ch - 'A'] + " ")), m._text.text);
        // Every button first gets a wrong letter: 'A' becomes "B", and anything else becomes "A".
        for (int i = 0; i < 3; i++) b[i].text = m._word[i] == 'A' ? "B" : "A";
        // Buttons are corrected and checked one at a time, and the door must still be shut before
        // each fix, so only the last check can open it.
        for (int i = 0; i < 3; i++) { Assert.False(d.Enter); b[i].text = m._word[i] + ""; m.Check(i); }
        Assert.True(d.Enter); Assert.False(m.enabled);
    }

    /// <summary>
    /// The door and text are the ones the boss reports to. The Animator, SpriteRenderer and
    /// Rigidbody2D are what the tests inspect.
    /// </summary>
    Muscular Boss(Door d, Text t) => Add<Muscular>("boss", m => { m.door = d; m._text = t; m.force = 100; m.DeathPhrase = new string[10]; }, typeof(Animator), typeof(SpriteRenderer), typeof(Rigidbody2D));

    [Fact]
    public void D04_BossFallsIntoKillZoneAndDoorOpens()
    {
        // The player gets PlatformerCharacter2D so that PowerJump has a jump force to raise to
        // 1000.
        L(); var d = D(); var t = T(); var p = Player(); p.AddComponent<PlatformerCharacter2D>();
        var b = Boss(d, t); b.transform.position = new Vector3(5, 0);
        var j = Add<PowerJump>("jump", x => { x._Text = t.gameObject; x.Boss = b.gameObject; x.Player = p; }, typeof(SpriteRenderer), typeof(BoxCollider2D));
        var h = Add<TriggeredHelper>("zone", z => z.boss = b);
        Host.Frame();
        Enter(j.gameObject, p);
        Assert.Equal(1000, On<PlatformerCharacter2D>(p).m_JumpForce); Assert.Equal(Loc("lvl_boss14"), t.text);
        // A destroyed UnityEngine.Object compares false, so Assert.False(j) checks that the
        // power-up is gone after 3.05 seconds.
        Host.Seconds(3.05f); Assert.False(j); Assert.Equal(Loc("lvl_boss14"), t.text);
        Enter(h.gameObject, p);
        // With the boss starting at x = 5, entering the zone must send it toward negative x with
        // its sprite flipped and attacking.
        Assert.True(On<Rigidbody2D>(b.gameObject).velocity.x < 0 && On<SpriteRenderer>(b.gameObject).flipX && On<Animator>(b.gameObject).GetBool("Attack"));
        Host.Seconds(1.1f); Assert.False(On<Animator>(b.gameObject).GetBool("Attack"));
        // The boss is moved to x = -11 before colliding with the KillZone object.
        b.transform.position = new Vector3(-11, 0); Hit(b.gameObject, Obj("KillZone", typeof(BoxCollider2D))); Host.Frame();
        Assert.True(d.Enter); Assert.False(b); Assert.Equal(Loc("lvl_boss2"), t.text);
    }

    [Fact]
    public void D04_BossKillsPlayerThenFallsWithDoorShut()
    {
        L(); var d = D(); var t = T(); var p = Player();
        // The DestroyOnColl named Check is parented under the player, with the fx prefab as its
        // particles.
        Add<DestroyOnColl>("Check", c => c.particles = Host.Prefab("fx")).transform.SetParent(p.transform);
        var b = Boss(d, t); Host.Frame();
        Hit(b.gameObject, p); Host.Frame();
        // PlayerPrefs.GetInt returns 0 for a missing key, so expecting 1 assumes the deaths count
        // starts absent or zero.
        Assert.False(p); Assert.Contains(t.text, b.DeathPhrase); Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
        b.transform.position = new Vector3(-11, 0); Hit(b.gameObject, Obj("KillZone", typeof(BoxCollider2D)));
        // Once the player has died, the boss falling must leave the door shut and show lvl_boss3
        // rather than lvl_boss2.
        Assert.False(d.Enter); Assert.Equal(Loc("lvl_boss3"), t.text);
    }

    /// <summary>
    /// Each field gets its own fresh object so the visibility assertions can tell them apart. Wifi
    /// and Ethernet are empty sprites.
    /// </summary>
    NetCheck Net() => Add<NetCheck>("net", n => { n.forbidden = Obj("f"); n.img = Obj("img", typeof(SpriteRenderer)); n.Wall = Obj("w"); n._text = Obj("x"); n.Dino = Obj("dino"); n.Man = Obj("man"); n.Wifi = new Sprite(); n.Ethernet = new Sprite(); n.txt = T(); });
    ShowCodeButton Code() => Add<ShowCodeButton>("code", s => { s.text = T(); s.key = "locked_text"; s.code = "4729"; });
    /// <summary>
    /// Polls through Host.Until with a bound of 15000 and fails the test if the condition never
    /// becomes true.
    /// </summary>
    static void Wait(Func<bool> c) => Assert.True(Host.Until(c, 15000));

    [Fact]
    public void D05_OfflineShowsTheDinoAndTheCode()
    {
        // Dino starts hidden, so its activation is the result of the check.
        L(); var n = Net(); n.Dino.SetActive(false); var s = Code();
        Host.Frame(); Assert.NotNull(On<SpriteRenderer>(n.img).sprite);
        Host.Seconds(2.05f); Assert.Equal("Check!", n.txt.text);
        // Start is called again directly, then Check, to begin a fresh attempt. Both results
        // arrive later, which is why Wait follows.
        n.Start(); s.Check();
        Wait(() => n.Dino.activeSelf && s.text.text != "");
        Assert.True(n._text.activeSelf); Assert.False(n.img.activeSelf || n.Wall.activeSelf || n.Man.activeSelf || n.forbidden.activeSelf || n.txt.enabled);
        // The code text stays on the localized locked_text until Click reveals 4729.
        Assert.Equal(Loc("locked_text"), s.text.text); s.Click(); Assert.Equal("4729", s.text.text);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void D05_ConnectedShowsNothingHappened()
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the proxy
        // URL.
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
        // Answers each connection with the same HTTP/1.0 200 reply whose 2-byte body "ok" matches
        // its Content-Length, after a single unparsed read. When l.Stop makes AcceptTcpClient
        // throw, the empty catch ends the loop.
        Task.Run(() => { try { for (;;) using (var c = l.AcceptTcpClient()) { var s = c.GetStream(); s.Read(new byte[4096], 0, 4096); var r = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 2\r\n\r\nok"); s.Write(r, 0, r.Length); } } catch { } });
        var old = WebRequest.DefaultWebProxy;
        // Requests using the default proxy now reach the listener whatever their URL. The finally
        // block restores the old proxy even if an assertion fails.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port);
        try
        {
            // img and Man start hidden, so their activation shows the connected outcome.
            var n = Net(); n.img.SetActive(false); n.Man.SetActive(false); var s = Code();
            Host.Seconds(2.05f); n.Start(); s.Check();
            Wait(() => n.txt.text == "Nothing happened" && !s.gameObject.activeSelf);
            Assert.True(n.img.activeSelf && n.Wall.activeSelf && n.Man.activeSelf); Assert.False(n.Dino.activeSelf || n._text.activeSelf);
            // After another 2.05 seconds the status text returns to "Check!", and the code text
            // stays empty.
            Host.Seconds(2.05f); Assert.Equal("Check!", n.txt.text); Assert.Equal("", s.text.text);
        }
        finally { WebRequest.DefaultWebProxy = old; l.Stop(); }
    }

    [Fact]
    public void D06_DragBoxSelectsAndDeleteRemoves()
    {
        // The image is expected blue and the outline red, so NewSelection takes both colors from
        // these material properties.
        var mat = new Material(Shader.Find("s")); mat.SetColor("_NewColor2", Color.blue); mat.SetColor("_NewColor", Color.red);
        var box = Obj("box", typeof(Image), typeof(Outline), typeof(BoxCollider2D)); var r = (RectTransform)box.transform;
        var ns = Add<NewSelection>("sel", s => { s.selectionBox = r; s.mat = mat; s.outline = new List<GameObject>(); s.selected = new List<GameObject>(); });
        var o = Obj("outline"); var it = Add<SelectDelete>("item", d => { d.outline = o; d.main = ns.gameObject; }, typeof(BoxCollider2D));
        // The outline child starts hidden and is shown only while the item is selected.
        o.transform.SetParent(it.transform); o.SetActive(false); Host.Frame();
        Assert.Equal(Color.blue, On<Image>(box).color); Assert.Equal(Color.red, On<Outline>(box).effectColor);
        // Pass 0 selects and releases, and the item survives. Pass 1 presses Delete while it is
        // selected, and the item is expected destroyed.
        for (int k = 0; k < 2; k++)
        {
            Host.Mouse(300, 200); Host.Hold(KeyCode.Mouse0); Host.Frame(); Host.Mouse(100, 500); Host.Frame();
            // The expected values are the drag's lower-left corner, (min(300,100), min(200,500)) =
            // (100,200), and its extents, (|100-300|, |500-200|) = (200,300).
            Assert.Equal(new Vector2(100, 200), r.anchoredPosition); Assert.Equal(new Vector2(200, 300), On<BoxCollider2D>(box).size);
            Enter(it.gameObject, box); Assert.True(o.activeSelf);
            if (k == 1) { Host.Tap(KeyCode.Delete); Host.Frame(2); }
            Host.Release(KeyCode.Mouse0); Host.Frame();
            // The outline is a child of the item, so it is destroyed with it. o && o.activeSelf
            // treats a destroyed outline as false.
            Assert.Equal(Vector2.zero, r.sizeDelta); Assert.Equal(k == 0, (bool)it); Assert.False(o && o.activeSelf);
        }
    }

    [Fact]
    public void D07_SlidesStepWithinTheList()
    {
        var s = Add<NextSlide>("slides", n => n.words = new[] { "a", "b" }, typeof(Text), typeof(AudioSource)); Host.Frame();
        var t = On<Text>(s.gameObject); s.Prev(); Assert.Equal("", t.text);
        // The trace runs "" → Next "a" → Next "b" → Next stays "b" → Prev "a" → Prev stays "a".
        // Both ends are clamped, and the initial blank is never shown again.
        s.Next(); Assert.Equal("a", t.text); s.Next(); s.Next(); Assert.Equal("b", t.text); s.Prev(); s.Prev(); Assert.Equal("a", t.text);
    }

    /// <summary>
    /// The tests read the Animator's "Active" bool to see whether a connection carries a signal.
    /// </summary>
    static GameObject W() => Obj("wire", typeof(Animator));
    /// <summary>
    /// Each gate has two inputs and passes its output to next, treated as kind nt (Op by default).
    /// </summary>
    static Op Gate(FType f, GameObject next, OpType nt = OpType.Op) => Add<Op>("op", x => { x.Fn = f; x.In = new bool[2]; x.NextOp = next; x.NextType = nt; x.Wire = W(); x.ConnectSounds = new AudioClip[1]; }, typeof(AudioSource));

    [Fact]
    public void D08_GateNetworkOpensTheDoor()
    {
        // The network is built from the door backwards: the xor feeds the door, the switch feeds
        // the xor, the and feeds the switch, and two numbered buttons feed the and.
        var d = D(); var xor = Gate(FType.xor, d.gameObject);
        var sw = Add<OpSwitch>("sw", x => { x.In = new bool[2]; x.LeftSide = true; x.Status = 1; x.NextOps = new[] { xor }; x.Wire = W(); x.ConnectSounds = new AudioClip[1]; }, typeof(SpriteRenderer), typeof(AudioSource));
        var and = Gate(FType.and, sw.gameObject, OpType.switch_op);
        var b = new[] { 0, 1 }.Select(i => Add<OpButton>("btn", x => { x.Num = i; x.NextOp = and.gameObject; x.Imgs = new[] { new Sprite(), new Sprite() }; x.Wire = W(); x.ConnectSounds = new AudioClip[1]; }, typeof(SpriteRenderer), typeof(AudioSource))).ToArray();
        Host.Frame();
        // The and gate is true only after both buttons are clicked. The second button's wire then
        // goes active and its sprite changes to Imgs[1].
        Click(b[0]); Assert.False(and.Out); Click(b[1]); Assert.True(and.Out && On<Animator>(b[1].Wire).GetBool("Active"));
        Assert.Same(b[1].Imgs[1], On<SpriteRenderer>(b[1].gameObject).sprite); Assert.False(d.Enter);
        Click(sw); Assert.True(d.Enter && On<Animator>(xor.Wire).GetBool("Active"));
        // This button has no Num or ConnectSounds and gets NextOp only after Add. The inverter
        // alone must still open d2 within one frame without any logged exception.
        var d2 = D(); var b2 = Add<OpButton>("btn", x => { x.Imgs = new[] { new Sprite(), new Sprite() }; x.Wire = W(); }, typeof(SpriteRenderer), typeof(AudioSource));
        b2.NextOp = Gate(FType.invert, d2.gameObject).gameObject; Host.Frame();
        Assert.True(d2.Enter); Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void D09_AssembledBodyAppears()
    {
        var cam = Cam(); cam.orthographicSize = 4; var mv = Add<Moving>("cursor", null, typeof(BoxCollider2D));
        var parts = Obj("Parts"); var pl = Obj("Player"); pl.SetActive(false); var fl = Obj("floor"); var body = Obj("Body").transform;
        var su = Add<SetupCheck>("setup", s => { s.Parts = parts; s.Player = pl; s.Particles = Host.Prefab("fx"); s.cam = cam; s.Body = body; s.Floor = new[] { fl }; });
        // The names come in pairs, part then stick prefix, so i = 0 gives part "Hip" with stick
        // "hip_stick".
        var n = "Hip hip HandR handR HandL handL Head head LegL leg LegR leg".Split(' ');
        var sl = new PartAttach[6]; var st = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var p = Obj(n[2 * i], typeof(Rigidbody2D)); p.tag = "Part"; p.transform.SetParent(parts.transform);
            st[i] = Obj(n[2 * i + 1] + "_stick", typeof(BoxCollider2D)); st[i].transform.SetParent(p.transform); p.transform.position = new Vector3(i - 3, -3);
            // Parts sit at y = -3 and slots at y = 2, both at x from -3 to 2. Each slot accepts
            // the stick whose name is in obj.
            sl[i] = Add<PartAttach>("slot", a => a.obj = st[i].name, typeof(BoxCollider2D)); sl[i].transform.SetParent(body); sl[i].transform.position = new Vector3(i - 3, 2);
        }
        Host.Frame(); Assert.False(fl.activeSelf);
        // A stick rotated 30 degrees must not attach to its slot. The rotation is reset before the
        // real drags.
        st[0].transform.rotation = Quaternion.Euler(0, 0, 30); Enter(sl[0].gameObject, st[0]); Assert.False(su.Hip); st[0].transform.rotation = Quaternion.identity;
        for (int i = 0; i < 6; i++)
        {
            // Each drag hovers the stick's screen point, enters the cursor trigger, holds the
            // mouse, moves to the slot and releases. The stick must have followed to within 0.01.
            var s = cam.WorldToScreenPoint(st[i].transform.position); Host.Mouse(s.x, s.y); Host.Frame();
            Enter(mv.gameObject, st[i]); Host.Hold(KeyCode.Mouse0); Host.Frame();
            s = cam.WorldToScreenPoint(sl[i].transform.position); Host.Mouse(s.x, s.y); Host.Frame();
            Near(sl[i].transform.position, st[i].transform.position);
            Enter(sl[i].gameObject, st[i]); Host.Release(KeyCode.Mouse0); Host.Frame(); Assert.Null(mv.curObj);
        }
        // Bounded at 100 with Host.Until. SetupCheck disabling itself marks the assembly as
        // complete.
        Assert.True(Host.Until(() => !su.enabled, 100));
        Assert.True(pl.activeSelf && fl.activeSelf); Near(body.position, pl.transform.position); Assert.False(parts);
        // The stick's parent's parent must be the slot, which means each part ends up under its
        // slot.
        Assert.NotNull(GameObject.Find("fx(Clone)")); Assert.True(cam.orthographicSize >= 5.625f); Assert.Same(sl[1].transform, st[1].transform.parent.parent);
    }

    [Fact]
    public void D10_FillingEveryCellOpensTheDoor()
    {
        // ToString("00") zero-pads, so the cells are named "00" to "99". For example, cell 7 is
        // "07".
        var d = D(); for (int i = 0; i < 100; i++) Obj(i.ToString("00"), typeof(Image));
        var pl = Player(); var h = Obj("head", typeof(Image)); var tp = new[] { T(), T() };
        var ph = Add<PathHead>("pc", x => { x.gamePanel = On<Image>(Obj("panel", typeof(Image))); x.gameHead = On<Image>(h); x.legnthX = x.lengthY = 10; x.player = pl; x.cellTrue = new Sprite(); x.tip1 = tp[0]; x.tip2 = tp[1]; }, typeof(BoxCollider2D));
        Host.Frame(); Enter(ph.gameObject, pl); Assert.True(tp[0].gameObject.activeSelf);
        // Pressing E while the player stays in the trigger starts the puzzle: the player hides,
        // and the panel and second tip appear.
        Host.Tap(KeyCode.E); Host.Frame(); ph.SendMessage("OnTriggerStay2D", On<Collider2D>(pl));
        Assert.False(pl.activeSelf); Assert.True(ph.gamePanel.gameObject.activeSelf && tp[1].gameObject.activeSelf);
        var b = Obj("b", typeof(Button)); b.transform.position = new Vector3(80, 144); ph.Spawn(On<Button>(b));
        // Spawning from the button at (80, 144) marks cell "07" with cellTrue.
        Assert.Same(ph.cellTrue, On<Image>(GameObject.Find("07")).sprite); Host.Frame(6);
        // With the three neighbours of [0,7] marked filled, a W press followed by 1.1 seconds must
        // leave both [0,7] and [0,6] cleared.
        ph.boolArray2D[0, 6] = ph.boolArray2D[0, 8] = ph.boolArray2D[1, 7] = true; Host.Tap(KeyCode.W); Host.Frame(); Host.Seconds(1.1f);
        Assert.False(ph.boolArray2D[0, 7] || ph.boolArray2D[0, 6]); ph.Spawn(On<Button>(b)); Host.Frame(6);
        // Adding 32 turns an uppercase letter into Unity's KeyCode value, so 'A' (65) becomes 97,
        // KeyCode.A. Each tap gets seven frames, and the door must stay shut until the last move.
        foreach (var c in "ASDWASAWDSAWDSDWASDSA") { Assert.False(d.Enter); Host.Tap((KeyCode)c + 32); Host.Frame(7); }
        Assert.True(d.Enter && pl.activeSelf); Assert.False(ph.enabled);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void D11_PlayedTuneOpensDoorMozartWithoutSheet(bool sheet)
    {
        // Passing true also clears achievements, so ACH_MOZART starts unset in both cases.
        Steamworks.SteamUserStats.ResetAllStats(true); var d = D(); var sh = Obj("sheet"); sh.SetActive(false); var sc = sh.AddComponent<SheetCheck>();
        var pm = Add<PianoMain>("piano", p => { p.keys = new[] { "C", "D" }; p.txt = T(); p.door = d; p.Sheet = sc; });
        // There are five octaves, each with keys C and D. Each key has a PianoKey child and a
        // separate AudioSource object named like "Key C|Octave #0".
        for (int o = 0; o < 5; o++) { var oc = Obj("Octave #" + o); oc.transform.SetParent(pm.transform); foreach (var k in pm.keys) { Obj("Key " + k, typeof(PianoKey)).transform.SetParent(oc.transform); Obj("Key " + k + "|" + oc.name, typeof(AudioSource)); } }
        Host.Frame(); sh.SetActive(sheet); Assert.Equal(pm.generated, pm.txt.text);
        var ks = pm.GetComponentsInChildren<PianoKey>();
        // The generated tune is split on dashes with empty entries dropped. Each note presses the
        // first key whose KeyName matches.
        foreach (var n in pm.generated.Split('-').Where(x => x != "")) { Assert.False(d.Enter); ks.First(k => k.KeyName == n).Press(); }
        // The achievement must be granted only when the sheet stayed inactive.
        Steamworks.SteamUserStats.GetAchievement("ACH_MOZART", out bool got); Assert.True(d.Enter); Assert.Equal(!sheet, got);
    }

    [Fact]
    public void D12_DoorOpensWhilePlayerAloneInZone()
    {
        var d = Door(); var z = Add<PlayableCheck>("zone", x => x.door = d); var p = Player(); var b = Obj("box", typeof(BoxCollider2D)); Host.Frame();
        Enter(z.gameObject, p); Assert.True(d.Enter); Exit(z, p); Assert.False(d.Enter);
        // A box in the zone keeps the door shut even with the player inside. The door opens again
        // after the box leaves and the player re-enters.
        Enter(z.gameObject, b); Enter(z.gameObject, p); Assert.False(d.Enter); Exit(z, b); Enter(z.gameObject, p); Assert.True(d.Enter);
    }

    [Fact]
    public void D13_StrongPlayerLiftsBlocksAndPushesDoor()
    {
        var cam = Obj("cam", typeof(Wiggle)); On<Wiggle>(cam).enabled = false; var sec = Obj("secret"); sec.SetActive(false);
        var p = Add<PowerUpStrong>("Player", s => { s.cmr = cam; s._secret = sec; s.xStrong = 7; s.yStrong = 9; }).gameObject;
        // The block is on layer 8 and the pickup is tagged PowerUP. These are the only traits the
        // test gives them.
        var u = Obj("pu", typeof(BoxCollider2D)); u.tag = "PowerUP"; var bl = Obj("block", typeof(Rigidbody2D), typeof(BoxCollider2D)); bl.layer = 8;
        var dr = Obj("door", typeof(Rigidbody2D), typeof(BoxCollider2D)); Vector2 V(GameObject g) => On<Rigidbody2D>(g).velocity;
        // Before the pickup, neither collision moves anything or reveals the secret.
        Hit(p, bl); Hit(p, dr); Assert.Equal(Vector2.zero, V(bl) + V(dr)); Assert.False(sec.activeSelf);
        Hit(p, u); Host.Frame(); Assert.False(u); Assert.True(On<Wiggle>(cam).enabled);
        // After the pickup, the block is pushed up by yStrong (9) and the door sideways by xStrong
        // (7), and the secret appears.
        Hit(p, bl); Hit(p, dr); Assert.Equal(new Vector2(0, 9), V(bl)); Assert.Equal(new Vector2(7, 0), V(dr)); Assert.True(sec.activeSelf);
        // Leaving the block stops it and hides the secret again.
        p.SendMessage("OnCollisionExit2D", new Collision2D(On<Collider2D>(bl))); Assert.Equal(Vector2.zero, V(bl)); Assert.False(sec.activeSelf);
    }

    [Fact]
    public void D14_SlingshotLaunchesOppositeThePull()
    {
        Cam(); var s = Add<PullAndRelease>("stone", null, typeof(Rigidbody2D)); var rb = On<Rigidbody2D>(s.gameObject); rb.isKinematic = true; Host.Frame();
        // With the mouse at (906, 540) the stone follows to (-0.5, 0), and at (636, 540) it
        // follows to (-1, 0).
        Host.Mouse(906, 540); s.SendMessage("OnMouseDrag"); Near(new Vector3(-0.5f, 0), s.transform.position);
        Host.Mouse(636, 540); s.SendMessage("OnMouseDrag"); Near(new Vector3(-1, 0), s.transform.position);
        // Releasing after a leftward pull must launch it rightward at (26, 0) under physics, and s
        // compares false afterwards.
        s.SendMessage("OnMouseUp"); Host.Frame(); Near(new Vector2(26, 0), rb.velocity); Assert.False(rb.isKinematic); Assert.False(s);
    }

    [Fact]
    public void D15_NumberThatStaysOpensTheDoorEightTimes()
    {
        var d = Door(); var g = new Text[16]; for (int i = 0; i < 16; i++) g[i] = T();
        var r = Add<ReRandom>("rr", x => { x.door = d; x.grids = g.Select(t => t.gameObject).ToArray(); x.corrects = new int[8]; x.nums = new int[16]; x.ClickSounds = new AudioClip[1]; }, typeof(AudioSource));
        var b = Add<RandButton>("btn", x => { x.Main = r; x.Imgs = new[] { new Sprite(), new Sprite() }; }, typeof(SpriteRenderer)); r.button = b;
        var c = r.clicks = new RandClick[8]; for (int i = 0; i < 8; i++) { c[i] = Obj("c", typeof(Text), typeof(RandClick)).GetComponent<RandClick>(); c[i].transform.SetParent(r.transform); }
        Host.Frame();
        for (int k = 0; k < 8; k++)
        {
            // Clicking twice and comparing snapshots finds the cell that did not change. Single
            // fails the test unless exactly one cell stayed the same.
            Click(b); var s = g.Select(t => t.text).ToArray(); Click(b);
            int n = int.Parse(s.Where((t, i) => g[i].text == t).Single());
            while (c[k].x != n) c[k].Click();
        }
        // After all eight rows match, the door opens, ReRandom is destroyed and the button is
        // disabled, back on its first sprite.
        Host.Frame(); Assert.True(d.Enter); Assert.False(r); Assert.False(b.enabled); Assert.Same(b.Imgs[0], On<SpriteRenderer>(b.gameObject).sprite);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void D16_RedPlayerOpensTheDoor(bool red)
    {
        // The player's material color alone decides the outcome: red opens the door with lvl_red2,
        // and green keeps it shut with lvl_red1.
        L(); var d = D(); var m = new Material(Shader.Find("s")); m.SetColor("_NewColor2", red ? Color.red : Color.green);
        var p = Obj("Player", typeof(SpriteRenderer)); On<Renderer>(p).sharedMaterial = m; var t = T();
        Add<Red>("red", r => { r.txt = t; r.player = p; }); Host.Frame();
        Assert.Equal(red, d.Enter); Assert.Equal(Loc(red ? "lvl_red2" : "lvl_red1"), t.text);
    }

    [Fact]
    public void D17_JumpsInSandPourGrains()
    {
        L(); var t = T(); var s = Add<Sand>("sand", x => { x.pref = Host.Prefab("grain").transform; x.txt = t; x.key = "lvl_red1"; }, typeof(AudioSource), typeof(BoxCollider2D));
        var p = Player(); Host.Frame(); int G() => GameObject.FindObjectsOfType<Transform>().Count(x => x.name == "grain(Clone)");
        // A jump before entering the sand pours no grains.
        Host.Tap(KeyCode.Space); Host.Frame(2); Assert.Equal(0, G());
        Enter(s.gameObject, p);
        // The text is still empty on the 99th jump. After 130 jumps only 125 grains exist, so
        // pouring stops early and shows lvl_red1.
        for (int i = 0; i < 130; i++) { Host.Tap(KeyCode.Space); Host.Frame(2); if (i == 98) Assert.Equal("", t.text); }
        Assert.Equal(125, G()); Assert.Equal(Loc("lvl_red1"), t.text);
        // A collision with the player turns the sand's collider into a trigger.
        Hit(s.gameObject, p); Assert.True(On<Collider2D>(s.gameObject).isTrigger);
    }

    [Fact]
    public void D18_SaveUpShowsTheErrorBox()
    {
        string seen = null;
        using (var tm = new F.Timer { Interval = 100 })
        {
            // Every 100 ms, each open form appends its title and first button's text, then is
            // dismissed through its AcceptButton. Appending to null yields just the appended text.
            tm.Tick += (o, e) => { foreach (var f in F.Application.OpenForms.Cast<F.Form>().ToList()) { seen += f.Text + f.Controls.OfType<F.Button>().First().Text; f.AcceptButton.PerformClick(); } };
            Add<SaveUp>("save"); tm.Start(); Host.Frame(3);
        }
        // "ERROROK" means exactly one form was seen, titled ERROR with an OK button.
        Assert.Equal("ERROROK", seen); Assert.Empty(Debug.exceptions);
    }
}
