/*
 * Covers more Level5 scenes: simple movers, mouse-driven objects, and desktop tricks on the OS
 * cursor, clipboard and game window. It also covers spawners and destroyers, and the remembered
 * Alt+F4. Positions are given in screen pixels through U, with the camera from Cam at z = -10, so
 * the screen centre 960, 540 is the world origin. Most tests end by asserting that
 * Debug.exceptions stayed empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using C = System.Windows.Forms.Cursor;
using P = System.Drawing.Point;

public class ETests : SceneTest
{
    public ETests() : base("Level5") { }
    /// <summary>
    /// The camera sits ten units in front of the z = 0 plane, so ScreenToWorldPoint with depth 10
    /// lands on that plane.
    /// </summary>
    static Camera Cam() { var c = Obj("Cam", typeof(Camera)); c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); return c.GetComponent<Camera>(); }
    static Text Txt() => Obj("T", typeof(Text)).GetComponent<Text>();
    static GameObject Go(string n) => Obj(n, typeof(BoxCollider2D));
    static Vector3 V(float x, float y) => new Vector3(x, y);
    static AudioClip Clip() => AudioClip.Create("c", 44100, 1, 44100, false);
    const float U = 108; // screen pixels per world unit

    [Fact]
    public void E01_MoversMoveSpinGrowAndFollow()
    {
        var p = Player(); p.transform.position = V(9, 9);
        var move = Add<Move>("M", m => m.SpeedX = 1);
        var rot = Add<Rotate>("R", r => r.Speed = 2);
        var room = Add<RoomRotate>("Room");
        var punch = Add<Punch>("P", q => { q.MinX = q.MaxX = 50; q.RotationSpeed = 3; }, typeof(Rigidbody2D));
        var tile = Add<Tiling>("Ti", t => { t.Speed = .5f; t.StartPosX = t.StartPosY = 1; t.EndPosX = t.EndPosY = 3; }, typeof(SpriteRenderer));
        var nums = Add<RunningNums>("N", n => { n.min = 5; n.max = 6; }, typeof(Text));
        Text t1 = Txt(), t2 = Txt();
        Add<Status>("S", s => { s.text1 = t1; s.text2 = t2; s.deltaTime = .02f; });
        var cam = Add<LabCamera>("LC", c => { c.Target = p.transform; c.maxX = 2; c.maxY = 1; c.FollowSpeed = 50; });
        var fly = Add<FlyingPlatfrom>("F", f => f._forceY = 1, typeof(Rigidbody2D), typeof(BoxCollider2D));
        var drunk = Add<DrunkPlatform>("D", d => d._time = .05f, typeof(BoxCollider2D), typeof(SpriteRenderer));
        Host.Mouse(1900, 500); Host.Hold(KeyCode.Mouse0);
        Host.Frame(5);
        // In five frames Move at SpeedX 1 reaches x = 5, Rotate at 2 reaches 10 degrees and Punch
        // at 3 reaches 15.
        Assert.Equal(V(5, 0), move.transform.position);
        Assert.Equal(10, rot.transform.eulerAngles.z, 3);
        // RoomRotate has turned slightly backwards, which eulerAngles reports between 300 and 360.
        Assert.InRange(room.transform.eulerAngles.z, 300, 359.9f);
        Assert.Equal(15, punch.transform.eulerAngles.z, 3);
        // With MinX and MaxX both 50, the punch's x velocity must be positive; a hit on the player
        // then disables it.
        Assert.True(punch.GetComponent<Rigidbody2D>().velocity.x > 0);
        Hit(punch.gameObject, p); Assert.False(punch.enabled);
        Assert.Equal(1.5f, tile.GetComponent<SpriteRenderer>().size.x);
        Assert.Equal("5", nums.GetComponent<Text>().text);
        // Status shows 1 / deltaTime as a whole number: 1 / 0.02 = 50.
        Assert.Equal("time scale : 1", t1.text); Assert.Equal("50", t2.text);
        // The target at (9, 9) is past maxX 2 and maxY 1, so the camera stops at (2, 1) and keeps
        // z = -10.
        Assert.Equal(new Vector3(2, 1, -10), cam.transform.position);
        Assert.Equal(new Vector2(-10, 1), fly.GetComponent<Rigidbody2D>().velocity);
        Assert.False(drunk.GetComponent<SpriteRenderer>().enabled);
        // Hitting a wall_left object turns the flying platform's collider into a trigger; half a
        // second later it must be solid again.
        Hit(fly.gameObject, Go("wall_left"));
        Assert.True(fly.GetComponent<Collider2D>().isTrigger);
        Host.Frame(3);
        Assert.True(drunk.GetComponent<Collider2D>().enabled);
        Host.Seconds(.5f);
        Assert.False(fly.GetComponent<Collider2D>().isTrigger);
        // With timeScale at 0, a frame must not move Move.
        var mp = move.transform.position; Time.timeScale = 0; Host.Frame();
        Assert.Equal(mp, move.transform.position);
        var inv = Add<InvertPos>("I", i => i.x = -3, typeof(BoxCollider2D));
        // InvertPos sets the player's x to -3 and keeps y = 9.
        Enter(inv.gameObject, p); Assert.Equal(V(-3, 9), p.transform.position);
        var at = Obj("A", typeof(Attach), typeof(BoxCollider2D));
        // Attach parents the player on OnCollisionStay2D and releases it on OnCollisionExit2D.
        at.SendMessage("OnCollisionStay2D", new Collision2D(p.GetComponent<Collider2D>()));
        Assert.Same(at.transform, p.transform.parent);
        at.SendMessage("OnCollisionExit2D", new Collision2D(p.GetComponent<Collider2D>()));
        Assert.Null(p.transform.parent);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void E02_MouseFollowersTrackDragScrollAndPaint()
    {
        var cam = Cam();
        var spots = new[] { Add<CursorFollow>("CF").transform, Add<FollowCursor>("FC", f => f.cam = cam).transform, Add<Head>("H", h => { h.cam = cam; h.transitionSpeed = 50; }, typeof(SpriteRenderer), typeof(Rigidbody2D)).transform };
        var win = Add<WindowMove>("W", null, typeof(BoxCollider2D));
        var tx = Txt(); var rw = Add<RotateWithMouse>("RW", r => { r.txt = tx; r.target = r.transform; });
        var sr = Add<ScrollRotate>("SR", s => { s.Max = 90; s.Sensitivity = 10; });
        var ss = Add<ScrollSize>("SS", s => { s.Min = .5f; s.Max = 3; s.Sensitivity = 1; });
        var paint = Add<paintGM>("PG");
        Sprite a = new Sprite(), b = new Sprite();
        var ch = Add<ChangeOnEnter>("CE", c => { c.Imgs = new[] { a, b }; c.Rendr = c.GetComponent<SpriteRenderer>(); }, typeof(SpriteRenderer));
        var draw = cam.gameObject.AddComponent<Draw>(); draw._prefab = Host.Prefab("Dot").transform;
        // With 108 pixels per unit from the centre, this cursor is at world (1, 1).
        Host.Mouse(960 + U, 540 + U);
        Host.Frame();
        Assert.False(Cursor.visible);
        foreach (var t in spots) Assert.Equal(V(1, 1), t.position);
        win.SendMessage("OnMouseDown");
        // The window is grabbed and the cursor moves to world (2, 2) with the button held and two
        // scroll steps down.
        Host.Mouse(960 + 2 * U, 540 + 2 * U); Host.Scroll(-2); Host.Hold(KeyCode.Mouse0);
        Host.Frame();
        // The window stays at (1, 1) after that frame.
        Assert.Equal(V(1, 1), win.transform.position);
        Assert.Equal(21, sr.transform.eulerAngles.z, 3);
        // ScrollSize is held at its Max of 3.
        Assert.Equal(3, ss.transform.localScale.x);
        // Draw places a Dot clone at the held cursor, world (2, 2).
        Assert.Equal(V(2, 2), GameObject.Find("Dot(Clone)").transform.position);
        rw.SendMessage("OnMouseOver"); Host.Frame();
        // Seen from the origin, the cursor at (2, 2) lies at atan2(2, 2) = 45 degrees.
        Assert.Equal(45, rw.transform.eulerAngles.z, 3);
        Assert.Same(a, ch.Rendr.sprite);
        // ChangeOnEnter shows b while hovered and returns to a on click.
        ch.SendMessage("OnMouseEnter"); Assert.Same(b, ch.Rendr.sprite);
        ch.SendMessage("OnMouseDown"); Assert.Same(a, ch.Rendr.sprite);
        paint.SendMessage("OnMouseEnter");
        var sro = Obj("SRo", typeof(ScrollRot)); sro.transform.Rotate(0, 0, 30); sro.SendMessage("OnMouseOver");
        Host.Release(KeyCode.Mouse0); Host.Frame(2);
        // After hovering, paintGM must be gone once the button is released.
        Assert.True(paint == null);
        // ScrollRot started turned 30 degrees and must be back at 0 after release.
        Assert.Equal(0, sro.transform.eulerAngles.z, 3);
        Host.Mouse(0, 0); Host.Frame();
        // Moving the cursor away after release leaves the window where it was.
        Assert.Equal(V(1, 1), win.transform.position);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void E03_CursorMoveAndPongPutTheOsCursorAtTheLeftEdge()
    {
        var cam = Cam();
        // The OS cursor is set through System.Windows.Forms, separately from the simulated mouse,
        // so its position can be watched.
        C.Position = new P(300, 200);
        var bat = Add<CursorMove>("B", b => { b.y = 100; b.Min = 200; b.Max = 1700; });
        Host.Mouse(50, 900); Host.Frame();
        Assert.Equal(new P(0, 0), C.Position);
        // Mouse x 50 is below Min 200, so the bat sits at screen (200, 100) projected ten units
        // deep, and the OS cursor is sent to (0, 0).
        Assert.Equal(cam.ScreenToWorldPoint(new Vector3(200, 100, 10)), bat.transform.position);
        C.Position = new P(300, 200);
        Add<CursorMove>("B2"); Host.Frame();
        // A CursorMove with default fields leaves the OS cursor alone.
        Assert.Equal(new P(300, 200), C.Position);
        var pong = Add<Pong>("Pong", q => q.y = 540); Host.Frame();
        Assert.Equal(new P(0, 0), C.Position);
        // Pong also sends the OS cursor to (0, 0) and places itself at the mouse x of 50 and its
        // own y of 540.
        Assert.Equal(cam.ScreenToWorldPoint(new Vector3(50, 540, 10)), pong.transform.position);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void E04_CopyingThePhraseOpensTheDoor()
    {
        var door = Door();
        var bc = Add<BufferCheck>("BC");
        System.Windows.Forms.Clipboard.SetText("hello");
        Host.Frame(2);
        // Any other clipboard text leaves the door shut.
        Assert.False(door.Enter);
        GameWindow.Reset();
        System.Windows.Forms.Clipboard.SetText(GameWindow.Title.ToUpper());
        Host.Frame();
        // After GameWindow.Reset, the upper-cased window title on the clipboard opens the door and
        // disables BufferCheck.
        Assert.True(door.Enter); Assert.False(bc.enabled);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void E05_WindowJumpsEveryThirdOfASecond()
    {
        // Seeding Random makes the jump offsets repeat from run to run.
        GameWindow.Reset(); Random.InitState(3);
        Add<WindowJump>("WJ");
        Host.Seconds(.2f);
        Assert.Equal(0, GameWindow.X + GameWindow.Y);
        Host.Seconds(.2f);
        int x = GameWindow.X, y = GameWindow.Y;
        // There is no jump by 0.2 s. By 0.4 s the window has moved to offsets between -100 and 99
        // on each axis, with the width kept at 1280.
        Assert.NotEqual((0, 0), (x, y)); Assert.InRange(x, -100, 99); Assert.InRange(y, -100, 99);
        Assert.Equal(1280, GameWindow.Width);
        Host.Seconds(.3f);
        // After another 0.3 s the window has moved again.
        Assert.NotEqual((x, y), (GameWindow.X, GameWindow.Y));
    }

    [Fact]
    public void E06_SpawnersAndDestroyersWork()
    {
        // MinTime equals MaxTime, so the first torpedo must be gone 0.4 s after this check.
        var torp = Host.Prefab("Torp", typeof(DestroyTimer)); var dt = torp.GetComponent<DestroyTimer>(); dt.MinTime = dt.MaxTime = .3f;
        Add<TorpedoSpawn>("TS", s => s.torpedo = torp);
        Host.Seconds(.25f);
        var ts = Object.FindObjectsOfType<DestroyTimer>();
        Assert.NotEmpty(ts);
        // Torpedoes appear at y = 20 with x between -10 and 10.
        Assert.All(ts, t => { Assert.Equal(20, t.transform.position.y); Assert.InRange(t.transform.position.x, -10, 10); });
        Host.Seconds(.4f);
        Assert.True(ts[0] == null);
        var kill = Add<DestroyOther>("K", k => k._tag = "Enemy");
        var en = Go("E"); en.tag = "Enemy"; var p = Player();
        Hit(kill.gameObject, p); Hit(kill.gameObject, en); Host.Frame();
        // DestroyOther removes only the collider tagged Enemy; the player survives.
        Assert.True(en == null && p != null);
        var target = Go("Tg");
        var inv = Add<InvisibleDestroy>("ID", i => i.Object = target);
        // OnBecameInvisible alone leaves the target in place.
        inv.SendMessage("OnBecameInvisible"); Host.Frame(); Assert.True(target != null);
        // Only after OnBecameVisible does going invisible destroy the target.
        inv.SendMessage("OnBecameVisible"); inv.SendMessage("OnBecameInvisible"); Host.Frame(); Assert.True(target == null);
        var hidden = Go("Hd"); hidden.SetActive(false);
        var eos = Add<EnableOnSpace>("EOS", e => e.obj = hidden);
        Host.Tap(KeyCode.Space); Host.Frame();
        // Space shows the hidden object, and EnableOnSpace disables itself.
        Assert.True(hidden.activeSelf && !eos.enabled);
        var pr = Add<PlayRandom>("PR", r => { r.Sounds = new[] { Clip(), Clip() }; r.Once = true; }, typeof(AudioSource));
        // With Once set, PlayRandom is already playing right after Add and has disabled itself.
        Assert.True(pr.GetComponent<AudioSource>().isPlaying && !pr.enabled);
        var hs = Add<HitSound>("HS", h => { h.Sounds = new[] { Clip(), Clip() }; h.Pitcher = true; }, typeof(AudioSource));
        var src = hs.GetComponent<AudioSource>();
        Hit(hs.gameObject, p); Assert.False(src.isPlaying);
        // HitSound stays silent for the player and plays for a wall, with Pitcher picking a pitch
        // in 0.75..1.3.
        Hit(hs.gameObject, Go("Wall")); Assert.True(src.isPlaying); Assert.InRange(src.pitch, .75f, 1.3f);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void E07_AltF4IsRememberedAndShowsTheOtherRoomNextTime()
    {
        GameObject[] Room() => new[] { "obj", "old", "text", "oldtext" }.Select(n => Go(n)).ToArray();
        // Make hides obj and text in the setup lambda, so before any Alt+F4 only old and oldtext
        // show.
        ExitCheck Make(GameObject[] r) => Add<ExitCheck>("EC", e => { e.obj = r[0]; e.oldobj = r[1]; e.text = r[2]; e.oldtext = r[3]; r[0].SetActive(false); r[2].SetActive(false); });
        Make(Room());
        Host.Tap(KeyCode.F4); Host.Frame(3);
        // F4 alone sets nothing.
        Assert.False(PlayerPrefsX.GetBool("exit_used"));
        // LeftAlt is held over several frames before F4, and that combination records exit_used.
        Host.Hold(KeyCode.LeftAlt); Host.Frame(3); Host.Tap(KeyCode.F4); Host.Frame(2);
        Assert.True(PlayerPrefsX.GetBool("exit_used"));
        var r2 = Room(); Make(r2);
        // A second ExitCheck reads the flag, shows obj and text instead of old and oldtext, and
        // clears the flag.
        Assert.Equal(new[] { true, false, true, false }, r2.Select(g => g.activeSelf));
        Assert.False(PlayerPrefsX.GetBool("exit_used"));
    }
}
