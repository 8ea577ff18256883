/*
 * Covers a second set of puzzle components in the Level5 scene. Each test starts with Steam stats
 * and achievements cleared and Unity's random generator seeded with 7, so randomized layouts and
 * codes are the same on every run. The fields door and pl hold the door and player that a test's
 * builder creates, so its asserts can reach them. Builders such as Clicker, Combo, Craft and Floor
 * wire up a whole puzzle. Run advances frames until a condition holds or its frame budget runs
 * out.
 */
using System;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class B2Tests : SceneTest
{
    /// <summary>
    /// The true argument to ResetAllStats also clears achievements, so Ach checks see only what the
    /// current test unlocked.
    /// </summary>
    public B2Tests() : base("Level5") { SteamUserStats.ResetAllStats(true); UnityEngine.Random.InitState(7); }
    Door door;
    GameObject pl;
    static Text Txt() => Obj("T", typeof(Text)).GetComponent<Text>();
    /// <summary>
    /// Appends Camera to the requested types, tags the object MainCamera, and places it at z -10.
    /// </summary>
    static GameObject Cam(params Type[] t) { var c = Obj("Cam", t.Concat(new[] { typeof(Camera) }).ToArray()); c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); return c; }
    /// <summary>
    /// Builds the object with new GameObject rather than Obj and parents it, so it lives under p.
    /// </summary>
    static GameObject Child(GameObject p, string n, params Type[] t) { var c = new GameObject(n, t); c.transform.SetParent(p.transform); return c; }
    static bool Ach(string id) { SteamUserStats.GetAchievement(id, out bool g); return g; }
    /// <summary>
    /// done is evaluated before every frame, so any side effects it has (such as clicking) happen
    /// once per frame; the loop stops early once done returns true.
    /// </summary>
    static void Run(int max, Func<bool> done) { for (int k = 0; k < max && !done(); k++) Host.Frame(); }
    static Sprite[] Sprites(int n) => Enumerable.Range(0, n).Select(_ => new Sprite()).ToArray();
    static void Loc() => Obj("LocalizationManager", typeof(LocalizationManager));
    void NamedDoor() { door = Door(); door.name = "door"; }

    [Fact]
    public void B16_Channel41AndDontPressLoadsNextLevel()
    {
        Cam(typeof(Animator));
        var music = Obj("MusicManager", typeof(AudioSource)).GetComponent<AudioSource>();
        music.mute = true;
        // Channels 0, 1, 41 and 99 each get an image, all inactive at first; after the first frame
        // channel 1's image is shown.
        var tv = Add<Channels>("TV", c => { c.txt = Txt(); c.List = new[] { 0, 1, 41, 99 }.Select(n => new Channels.ChannelsList { ChannelImg = Obj("C" + n), ChannelNumber = n }).ToArray(); foreach (var l in c.List) l.ChannelImg.SetActive(false); }, typeof(AudioSource));
        GameObject Img(int k) => tv.List[k].ChannelImg;
        Host.Frame();
        Assert.True(Img(1).activeSelf);
        // 49 turns up take the channel from 1 to 50, where channel 0's image is shown and channel
        // 41's is not.
        for (int k = 0; k < 49; k++) tv.ChannelTurn(true);
        Assert.True(Img(0).activeSelf && !Img(2).activeSelf);
        // 60 more turns up would pass 110, but the text reads 99, so the channel stops at 99;
        // reaching it unlocks the achievement.
        for (int k = 0; k < 60; k++) tv.ChannelTurn(true);
        Assert.True(Ach("ACH_TV_CHANNELS"));
        Assert.Equal("99", tv.txt.text);
        // Down, down, up gives 98, and the next up returns to 99.
        tv.ChannelTurn(false); tv.ChannelTurn(false); tv.ChannelTurn(true);
        Assert.True(Img(0).activeSelf && tv.txt.text == "98"); tv.ChannelTurn(true);
        // 58 turns down from 99 land on 41, showing its image alone.
        for (int k = 0; k < 58; k++) tv.ChannelTurn(false);
        Assert.True(Img(2).activeSelf && !Img(0).activeSelf && !Img(3).activeSelf);
        tv.DontPress();
        // About 2 s after DontPress, the music is unmuted and Level6 becomes the active scene.
        Host.Seconds(2.1f);
        Assert.False(music.mute);
        Assert.Equal("Level6", SceneManager.GetActiveScene().name);
    }

    ClickerSpawner Clicker()
    {
        Loc(); NamedDoor();
        pl = Player(); pl.AddComponent<Animator>(); pl.AddComponent<Platformer2DUserControl>();
        // The click prefab carries five sprites and a Circle child, and its clones are spawned
        // under the spawner.
        var c = Host.Prefab("Click", typeof(SpriteRenderer), typeof(CircleClick));
        c.GetComponent<CircleClick>().sprites = Sprites(5);
        Host.Prefab("Circle").transform.SetParent(c.transform);
        return Add<ClickerSpawner>("Audio Source", s => { s.maxX = 5; s.maxY = 3; s.clickObject = c.transform; s.Missle = Host.Prefab("Missle"); s.txt = Txt(); }, typeof(AudioSource));
    }

    [Fact]
    public void B17_FiftyClickedCirclesOpenTheDoor()
    {
        var s = Clicker();
        // Every frame, clicks each spawned circle whose renderer currently has a sprite, until the
        // door opens or 3000 frames pass.
        Run(3000, () => { foreach (var c in s.GetComponentsInChildren<CircleClick>().Where(c => c.GetComponent<SpriteRenderer>().sprite)) c.SendMessage("OnMouseDown"); return door.Enter; });
        Assert.True(door.Enter);
        Host.Frame();
        Assert.False(s);
        // The spawner is destroyed, yet its text is still readable and ends with the score 50.
        Assert.EndsWith("50", s.txt.text);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void B17_TenMissedCirclesLoseWithAMissile()
    {
        var s = Clicker();
        // No circle is clicked, so the spawner loses once ten circles are missed, leaving clicks
        // at -10.
        Run(2000, () => !s);
        Assert.Equal(-10, s.clicks);
        Assert.Equal("You lose!", s.txt.text);
        Assert.Equal(10f, GameObject.Find("Missle(Clone)").transform.position.y);
        Assert.Null(pl.GetComponent<Platformer2DUserControl>());
        // Losing spawns the missile at y 10, removes the player's input controller, and freezes
        // its x position and rotation.
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, pl.GetComponent<Rigidbody2D>().constraints);
        Assert.False(door.Enter);
    }

    [Fact]
    public void B18_HundredClicksOpenAndTenMoreClose()
    {
        NamedDoor();
        var c = Add<Click>("Clicker", x => x._text = Txt());
        // Two frames per tap. The door is open at tap 100 and closed again after tap 110, with the
        // clicker disabled.
        for (int k = 1; k <= 110; k++) { Host.Tap(KeyCode.Mouse0); Host.Frame(2); if (k == 100) Assert.True(door.Enter); }
        Assert.False(door.Enter);
        Assert.Equal("loL, ur choice", c._text.text);
        Assert.False(c.enabled);
    }

    ComboCheck Combo(bool jump)
    {
        door = Door(); ComboCheck cc = null;
        Host.Build(() =>
        {
            cc = new GameObject("Combo", typeof(AudioSource)).AddComponent<ComboCheck>(); cc.boolname = "c"; cc.WaitTime = 1;
            // Builds three wheels named 1 to 3, each with a Text child, a correct value of k and
            // Limit 4; JumpOnNum is added when jump is true.
            cc.combos = Enumerable.Range(1, 3).Select(k => { var g = Child(cc.gameObject, k + ""); Child(g, "Text", typeof(Text)); if (jump) g.AddComponent<JumpOnNum>(); var cb = g.AddComponent<ClickComb>(); cb.correct = k; cb.Limit = 4; return g; }).ToArray();
        });
        return cc;
    }
    static string Num(GameObject g) => g.GetComponentInChildren<Text>().text;

    [Fact]
    public void B19_RightCombinationDropsLocksAndOpensDoor()
    {
        var cc = Combo(false);
        Host.Frame();
        // Wheel k is clicked k+1 times, so the wheels receive one, two and three clicks.
        for (int k = 0; k < 3; k++) for (int j = 0; j <= k; j++) cc.combos[k].SendMessage("OnMouseDown");
        Assert.Equal("3", Num(cc.combos[2]));
        // The first wheel gets a Rigidbody2D at once, while the door waits for WaitTime (1 s).
        Assert.NotNull(cc.combos[0].GetComponent<Rigidbody2D>());
        Assert.False(door.Enter);
        Host.Seconds(1.1f);
        Assert.True(door.Enter);
    }

    [Fact]
    public void B19_JumpsCountOnceWrapAndDriveIllusionAndMagnifier()
    {
        var cc = Combo(true);
        var il = door.gameObject.AddComponent<Illusion>(); il.combos = cc.combos;
        var pics = Sprites(5);
        var mg = Add<MagnifierCheck>("Mag", m => { m.Nums = new int[3]; m.Pics = pics; m.Fields = cc.combos.Select(g => g.GetComponent<ClickComb>()).ToArray(); m.Renderers = m.Fields.Select(_ => Obj("R", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray(); });
        Host.Frame();
        // The third wheel's correct value is 3, and its renderer shows pics[3] after the first
        // frame.
        Assert.Same(pics[3], mg.Renderers[2].sprite);
        il.Check();
        // Checking the illusion before any wheel is right leaves the door collider as a trigger.
        Assert.True(door.GetComponent<Collider2D>().isTrigger);
        var g = cc.combos[0]; pl = Player();
        // One click and two player hits in a row leave the wheel at "1".
        g.SendMessage("OnMouseDown"); Hit(g, pl); Hit(g, pl);
        Assert.Equal("1", Num(g));
        il.Check();
        Assert.True(door.Enter && !door.GetComponent<Collider2D>().isTrigger && door.GetComponent<BoxCollider2D>().enabled);
        // Four hits 0.12 s apart move the wheel from 1 to 0, wrapping around at its Limit.
        for (int k = 0; k < 4; k++) { Host.Seconds(0.12f); Hit(g, pl); }
        Assert.Equal("0", Num(g));
    }

    [Fact]
    public void B20_PasswordSavedAndShownInsideTrigger()
    {
        var t = Txt(); t.gameObject.SetActive(false);
        var pc = Add<ComputerCode>("PC", c => { c.symbols = new[] { "a", "b", "c" }; c.data = t; }, typeof(BoxCollider2D));
        Host.Frame();
        var pw = PlayerPrefs.GetString("Password");
        // The password is five symbols drawn from "a", "b" and "c", saved in PlayerPrefs.
        Assert.Matches("^[abc]{5}$", pw);
        Assert.Equal("Password: " + pw, t.text);
        pl = Player();
        Enter(pc.gameObject, pl);
        Assert.True(t.gameObject.activeSelf);
        // Leaving the trigger hides the password text again.
        pc.SendMessage("OnTriggerExit2D", pl.GetComponent<Collider2D>());
        Assert.False(t.gameObject.activeSelf);
    }

    [Fact]
    public void B21_ConnectedWiresOpenTheDoor()
    {
        door = Door();
        var v = Host.Prefab("V", typeof(Animator));
        // Each wire variant is the same V prefab, with Electricity and Contact children that the
        // test finds by name.
        Host.Prefab("Electricity").transform.SetParent(v.transform);
        Host.Prefab("Contact", typeof(BoxCollider2D), typeof(Contact)).transform.SetParent(v.transform);
        Wire W(string n, Wire prev) => Add<Wire>(n, w => { w.Special = prev == null; w.Variants = Enumerable.Repeat(v, 6).ToArray(); w.Prev = prev; }, typeof(SpriteRenderer));
        // S is the special wire that starts the chain; A follows S, and B follows A through Prev.
        var s = W("S", null); var a = W("A", s); var b = W("B", a);
        Add<MainWire>("Main", m => { m.Kids = new[] { s, a, b }; m._Door = door; });
        Host.Frame();
        a.SendMessage("OnMouseDown"); b.SendMessage("OnMouseDown");
        Host.Frame();
        var stuff = Obj("Stuff", typeof(BoxCollider2D)); stuff.tag = "Stuff";
        GameObject Part(Wire w, string n) => w.CurWire.transform.Find(n).gameObject;
        // Touching only B's contact with Stuff does not connect B or open the door, because A is
        // still unconnected.
        Hit(Part(b, "Contact"), stuff);
        Assert.False(b.Connected || door.Enter);
        Assert.Equal("Untagged", Part(b, "Electricity").tag);
        Hit(Part(a, "Contact"), stuff);
        Assert.True(door.Enter);
        // Once A's contact touches Stuff, the door opens and B's electricity becomes tagged Enemy.
        Assert.Equal("Enemy", Part(b, "Electricity").tag);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void B22_RightLettersInContainersOpenTheDoor()
    {
        door = Door(); Container c1 = null, c2 = null;
        Host.Build(() =>
        {
            var b = new GameObject("Board").AddComponent<ContainersCheck>();
            c1 = Child(b.gameObject, "C1").AddComponent<Container>(); c1.letters = "AB";
            c2 = Child(b.gameObject, "C2").AddComponent<Container>(); c2.letters = "C";
            b.containers = new[] { c1, c2 };
        });
        GameObject L(string s) { var g = Obj(s, typeof(BoxCollider2D)); Child(g, "t", typeof(Text)).GetComponent<Text>().text = s; return g; }
        void Out(Container c, GameObject g) => c.SendMessage("OnTriggerExit2D", g.GetComponent<Collider2D>());
        Host.Frame();
        Enter(c1.gameObject, L("A")); Enter(c1.gameObject, L("B"));
        var x = L("X"); var c = L("C");
        // The stray letter X shares c2 with the needed C, while c1 already holds exactly its
        // letters A and B.
        Enter(c2.gameObject, x); Enter(c2.gameObject, c);
        Assert.True(c1.done);
        Assert.False(door.Enter);
        // Removing X from c2 is what opens the door.
        Out(c2, x);
        Assert.True(door.Enter);
    }

    [Fact]
    public void B23_CrackBrickCracksThePlayer()
    {
        var img = Obj("Img"); img.SetActive(false); var p2 = Obj("P2"); p2.SetActive(false);
        var p = Obj("Player", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D), typeof(AudioSource), typeof(Platformer2DUserControl));
        var c = p.AddComponent<Crack>(); c.img = img; c.Player2 = p2; c.cracked = new Sprite();
        // The object touching the player is named "crackbrick".
        Hit(p, Obj("crackbrick", typeof(BoxCollider2D)));
        Assert.True(img.activeSelf && p2.activeSelf);
        Assert.Same(c.cracked, p.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, p.GetComponent<Rigidbody2D>().constraints);
        // The cracked player is frozen, its collider offset is lowered to y -0.25, and its input
        // is disabled.
        Assert.Equal(-0.25f, p.GetComponent<CircleCollider2D>().offset.y);
        Assert.False(p.GetComponent<Platformer2DUserControl>().enabled);
    }

    MainCraft Craft(out GameObject[] blocks)
    {
        Cam();
        var main = Add<MainCraft>("Main", x => { x._text = Txt(); x.Icon = Obj("Icon", typeof(Image)).GetComponent<Image>(); x.SetSound = new AudioClip[1]; }, typeof(AudioSource));
        // The cursor's block prefab is what right-click places, and it appears as "Block(Clone)".
        Add<CursorCraft>("Cursor", x => { x.main = main; x.block = Host.Prefab("Block", typeof(BoxCollider2D), typeof(CraftBlock)); Child(x.gameObject, "Destroy").SetActive(false); }, typeof(AudioSource));
        blocks = Enumerable.Range(0, 6).Select(k => Obj("B", typeof(BoxCollider2D), typeof(CraftBlock))).ToArray();
        Host.Frame();
        return main;
    }
    /// <summary>
    /// Holds the mouse, starts the dig on b, waits t seconds, then releases.
    /// </summary>
    static void Dig(GameObject b, float t) { Host.Hold(KeyCode.Mouse0); Host.Frame(); b.SendMessage("OnMouseDown"); b.SendMessage("OnMouseOver"); Host.Seconds(t); Host.Release(KeyCode.Mouse0); Host.Frame(); }

    [Fact]
    public void B24_DigSixBlocksThenPlaceOne()
    {
        var main = Craft(out var blocks);
        Assert.False(Cursor.visible);
        // Holding for 1.05 s is enough to break each of the six blocks; six dug blocks count as 6
        // and unlock the achievement.
        foreach (var b in blocks) Dig(b, 1.05f);
        Assert.True(blocks.All(b => !b));
        Assert.Equal(6, main.blocks);
        Assert.True(Ach("ACH_HATECRAFT"));
        // A right-click at screen (1000,600) spends one block and places a clone at (0.5,0).
        Host.Mouse(1000, 600); Host.Tap(KeyCode.Mouse1); Host.Frame(2);
        Assert.Equal(5, main.blocks);
        Assert.Equal(new Vector2(0.5f, 0), (Vector2)GameObject.Find("Block(Clone)").transform.position);
    }

    [Fact]
    public void B24_EarlyReleaseKeepsBlockAndNothingToPlace()
    {
        var main = Craft(out var blocks);
        Dig(blocks[0], 0.5f);
        Host.Seconds(1);
        Assert.True(blocks[0]);
        // A right-click with zero collected blocks places nothing.
        Host.Tap(KeyCode.Mouse1); Host.Frame(2);
        Assert.Equal(0, main.blocks);
        Assert.Null(GameObject.Find("Block(Clone)"));
        // After a 0.5 s dig and a release, a new hold needs its own full time: at 0.6 s the block
        // still stands, and by 1.1 s it is gone, so progress does not carry over from the released
        // dig.
        Dig(blocks[1], 0.5f); Host.Hold(KeyCode.Mouse0); Host.Frame(); blocks[1].SendMessage("OnMouseDown"); blocks[1].SendMessage("OnMouseOver");
        Host.Seconds(0.6f); Assert.True(blocks[1]);
        Host.Seconds(0.5f); Assert.False(blocks[1]);
    }

    Dance Floor()
    {
        Loc(); Obj("MusicManager", typeof(AudioSource)); Cam(typeof(Animator), typeof(Fisheye));
        pl = Player(); pl.AddComponent<CircleCollider2D>(); pl.AddComponent<Animator>(); pl.AddComponent<Platformer2DUserControl>();
        var arrow = Host.Prefab("DanceArrow", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DanceArrow));
        arrow.GetComponent<DanceArrow>().Type = Sprites(4);
        door = Door();
        var d = Add<Dance>("Floor", x =>
        {
            Child(x.gameObject, "Grid").SetActive(false);
            x.Keys = new[] { KeyCode.LeftArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.A, KeyCode.W, KeyCode.S, KeyCode.D };
            x.ArrowsGood = Sprites(4); x.txt = Txt(); x.ScoreTxt = Txt(); x.player = pl; x.arrow = arrow; x.door = door;
            x.music = Obj("Music", typeof(AudioSource)).GetComponent<AudioSource>();
        }, typeof(AudioSource), typeof(Animator));
        // The player touching the floor starts the dance.
        Hit(d.gameObject, pl);
        return d;
    }

    [Fact]
    public void B25_DancingToTheArrowsOpensTheDoor()
    {
        var d = Floor();
        // Every listed key is held, so any arrow direction counts as pressed.
        foreach (var k in d.Keys) Host.Hold(k);
        Host.Frame();
        Host.Tap(KeyCode.E);
        // Each frame, sends OnTriggerStay2D for DanceArrow clones found by name until none is
        // found, and stops once the Dance component is gone.
        Run(6000, () => { if (!d) return true; for (GameObject a; a = GameObject.Find("DanceArrow(Clone)");) d.SendMessage("OnTriggerStay2D", a.GetComponent<Collider2D>()); return false; });
        Assert.False(d);
        // A finished dance scores at least 80, opens the door and returns control to the player.
        Assert.True(d.Score >= 80);
        Assert.True(door.Enter);
        Assert.True(pl.GetComponent<Platformer2DUserControl>().enabled);
        Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void B25_TenWrongKeysStopTheDance()
    {
        var d = Floor(); var mm = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        // The music clip is 441000 samples at 44100 Hz, i.e. 10 s, and it loops.
        mm.clip = AudioClip.Create("m", 441000, 1, 44100, false); mm.loop = true; mm.Play();
        Host.Tap(KeyCode.E); Host.Frame(3);
        // Starting the dance stops the music, shows the grid and disables the player's box
        // collider.
        Assert.False(mm.isPlaying);
        Assert.True(d.transform.Find("Grid").gameObject.activeSelf);
        Assert.False(pl.GetComponent<BoxCollider2D>().enabled);
        // Ten W taps, two frames apart, end the dance with the lvl_dance16 message.
        for (int k = 0; k < 10; k++) { Host.Tap(KeyCode.W); Host.Frame(2); }
        Assert.False(d);
        Assert.Equal(LocalizationManager.instance.GetLocalizedValue("lvl_dance16"), d.txt.text);
        Assert.False(door.Enter);
        Assert.True(pl.GetComponent<BoxCollider2D>().enabled);
        // After the failure, the player's collider is enabled again and the music is playing
        // unmuted.
        Assert.True(mm.isPlaying && !mm.mute);
    }

    [Fact]
    public void B26_FallsReturnThePlayerAndLowerTheBrick()
    {
        pl = Player(); pl.transform.position = new Vector3(1, 2);
        var brick = Obj("Brick", typeof(AudioSource));
        Add<DeathCount>("DC", x => { x.brick = brick.transform; x.flesh = Host.Prefab("Flesh"); x.Chains = new AudioClip[5]; });
        Host.Frame();
        // Twelve times, the player is dropped to y -8 for one frame.
        for (int k = 0; k < 12; k++) { pl.transform.position = new Vector3(0, -8); Host.Frame(); }
        Assert.Equal(2f, pl.transform.position.y);
        Assert.Equal(-5f, brick.transform.position.y);
        // Each fall returns the player to the start height y 2 and leaves one Flesh clone; the
        // brick ends at y -5.
        Assert.Equal(12, UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == "Flesh(Clone)"));
    }

    [Fact]
    public void B27_SortedPlatformsOpenTheDoor()
    {
        Cam(); door = Door();
        // Platforms start at (k, -k/2) and may slide within y -4 to 4.
        var ps = Enumerable.Range(0, 8).Select(k => Add<Slide>("P", s => { s.minY = -4; s.maxY = 4; s.transform.position = new Vector3(k, -k * 0.5f); }, typeof(BoxCollider2D)).transform).ToArray();
        Add<DecreaseCheck>("Check", x => { x.Platforms = ps; x.door = door; });
        Host.Frame();
        Assert.False(door.Enter);
        // Drags platform k to screen y 540 + (k - 3.5) × 108; for k = 7 this is 918, which puts
        // the platform at world y 3.5.
        for (int k = 0; k < 8; k++) { Host.Mouse(k * 100, 540 + (k - 3.5f) * 108); ps[k].SendMessage("OnMouseDrag"); }
        Assert.Equal(new Vector2(7, 3.5f), (Vector2)ps[7].position);
        Host.Frame();
        Assert.True(door.Enter);
        // Dragging to the top screen edge clamps platform 0 at maxY 4.
        Host.Mouse(0, 1080); ps[0].SendMessage("OnMouseDrag");
        Assert.Equal(4f, ps[0].position.y);
    }

    [Fact]
    public void B28_BlockBreaksAfterTenHitsAndCodeOpensDoor()
    {
        var b = Add<DestroyerBlock>("Block", x => x.sprites = Sprites(9), typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
        pl = Player();
        b.SendMessage("OnMouseDown");
        for (int k = 0; k < 9; k++) Enter(b.gameObject, pl);
        // Nine entries after the click show the ninth sprite, sprites[8]; the tenth entry destroys
        // the block.
        Assert.Same(b.sprites[8], b.GetComponent<SpriteRenderer>().sprite);
        Enter(b.gameObject, pl); Host.Frame();
        Assert.False(b);
        NamedDoor();
        var ch = Add<DestroyerChecker>("Checker", x => { x.texts = new[] { Txt(), Txt(), Txt() }; x.texts_buttons = new[] { Txt(), Txt(), Txt() }; });
        Host.Frame();
        // The code is shown one character per text.
        Assert.Equal(ch.code, string.Concat(ch.texts.Select(t => t.text)));
        // Each digit is written into its button text and checked with a 1-based index; the door
        // opens only after the third digit.
        for (int k = 0; k < 3; k++) { Assert.False(door.Enter); ch.texts_buttons[k].text = ch.code[k] + ""; ch.Check(k + 1); }
        Assert.True(door.Enter);
    }

    [Fact]
    public void B29_JumpSwapsDimensionsOnlyFromTheGround()
    {
        pl = Player(); var ch = pl.AddComponent<PlatformerCharacter2D>();
        var d0 = Obj("D0"); var d1 = Obj("D1"); d1.SetActive(false);
        Add<Dimension>("Dim", x => { x.Dimensions = new[] { d0, d1 }; x.player = pl; });
        // Space while grounded swaps D0 for D1.
        Host.Frame(); Host.Tap(KeyCode.Space); Host.Frame();
        Assert.True(!d0.activeSelf && d1.activeSelf);
        ch.m_Grounded = false;
        Host.Frame(2); Host.Tap(KeyCode.Space); Host.Frame();
        // Space while not grounded leaves D1 active.
        Assert.True(d1.activeSelf);
    }
}
