/*
 * Exercises the game's menu, level, pause, tip, audio, colour and secret scripts by building small
 * object hierarchies, stepping frames through Host and then checking the active scene name,
 * PlayerPrefs keys, Steam achievements and component state. The constructor resets static state
 * and hands the base the Menu scene, and Dispose fails any test that logged an exception, so every
 * test also checks for errors it never asserts on. K, Off and On build and inspect hierarchies,
 * while Select and Tips assemble the level-select page and the tip corner that several tests
 * share.
 */
using System;
using System.Linq;
using MorePPEffects;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ATests : SceneTest, IDisposable
{
    /// <summary>
    /// Runs after each test: any exception recorded through Debug during the test fails it, and the
    /// failure lists the messages.
    /// </summary>
    public void Dispose() { Assert.Empty(Debug.exceptions.Select(e => e.Message)); }
    /// <summary>
    /// These statics outlive a single test, so each one is set again here: UIManager's input flags,
    /// TipButton's timer and the Steam stats.
    /// </summary>
    public ATests() : base("Menu") { UIManager.UIEnabled = true; TipButton.tipTimer = 0; SteamUserStats.ResetAllStats(true); }

    static string Now => SceneManager.GetActiveScene().name;
    static int I(string k) => PlayerPrefs.GetInt(k);
    /// <summary>
    /// Creates an object with the given components and parents it under p only when p converts to
    /// true, so a null parent leaves it at the root.
    /// </summary>
    static GameObject K(GameObject p, string n, params Type[] t) { var g = new GameObject(n, t); if (p) g.transform.SetParent(p.transform); return g; }
    /// <summary>
    /// Returns the same object so that deactivation can sit inside a larger expression, as in
    /// Off(K(...)).
    /// </summary>
    static GameObject Off(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// Reads activeSelf, so a child counts as on by its own flag even if an ancestor is inactive.
    /// </summary>
    static bool On(Component c, string child) => c.transform.Find(child).gameObject.activeSelf;
    /// <summary>
    /// Mono clip at 44100 Hz with length s seconds, e.g. Clip(0.1f) has 4410 samples; the cast
    /// drops any fraction of a sample.
    /// </summary>
    static AudioClip Clip(float s) => AudioClip.Create("c", (int)(s * 44100), 1, 44100, false);
    static void LM() => Obj("LocalizationManager", typeof(LocalizationManager));
    /// <summary>
    /// Material with both colour properties set, the pair that StartupManager fills and ColorLoader
    /// reads.
    /// </summary>
    static Material Mat(Color a, Color b) { var m = new Material(Shader.Find("Custom/Colors")); m.SetColor("_NewColor", a); m.SetColor("_NewColor2", b); return m; }
    /// <summary>
    /// got stays false when the achievement hasn't been unlocked.
    /// </summary>
    static bool Ach(string id) { SteamUserStats.GetAchievement(id, out bool got); return got; }
    /// <summary>
    /// The camera is tagged MainCamera so that Camera.main finds it, which the tip tests rely on.
    /// </summary>
    static Camera Cam(params Type[] t) { var c = K(null, "Main Camera", t.Concat(new[] { typeof(Camera) }).ToArray()); c.tag = "MainCamera"; return c.GetComponent<Camera>(); }
    static void Sound() => Add<SetSoundOnLevel>("Sound", s => s.bonus = new AudioSource[0]);

    [Fact]
    public void A01_FirstRunSetsDefaultsWaitsForTextsThenLoadsMenu()
    {
        Host.Open("PreLoad");
        var m = Mat(Color.red, Color.red);
        GameObject lm = null;
        // The manager starts inactive and StartupManager is built inside the same step, so startup
        // sees a manager whose texts aren't ready yet.
        Host.Build(() => { lm = Off(K(null, "LocalizationManager")); LocalizationManager.instance = lm.AddComponent<LocalizationManager>(); K(null, "Startup").AddComponent<StartupManager>().target = m; });
        Host.Frame(3);
        Assert.Equal("PreLoad", Now);
        // After three frames the scene is still PreLoad, yet the defaults are already saved: level
        // 1, zero counters, ten zeros for secret, volume 0.8, sound 1, and black and white written
        // into the material.
        Assert.Equal(new object[] { 1, 0, 0, 0, "0000000000", 0.8f, 1f, Color.black, Color.white },
            new object[] { I("lvl"), I("jumps"), I("reloads"), I("deaths"), PlayerPrefs.GetString("secret"), PlayerPrefs.GetFloat("volume"), PlayerPrefs.GetFloat("sound"), m.GetColor("_NewColor"), m.GetColor("_NewColor2") });
        // Activating the manager is what lets startup go on: two frames later Menu is loaded and
        // the instance still exists.
        lm.SetActive(true);
        Host.Frame(2);
        Assert.Equal("Menu", Now);
        Assert.True(LocalizationManager.instance);
    }

    [Fact]
    public void A01_SavedRunLoadsTheSavedColours()
    {
        Host.Open("PreLoad");
        // Colours are saved as four space-separated floats r g b a, so "1 0 0 1" is red and "0 0 1
        // 1" is blue.
        PlayerPrefs.SetInt("lvl", 7); PlayerPrefs.SetString("Col1", "1 0 0 1"); PlayerPrefs.SetString("Col2", "0 0 1 1");
        var m = Mat(Color.white, Color.white);
        LM(); Add<StartupManager>("Startup", s => s.target = m);
        Host.Frame(2);
        Assert.Equal(new[] { Color.red, Color.blue }, new[] { m.GetColor("_NewColor"), m.GetColor("_NewColor2") });
        // A saved lvl of 7 survives, so defaults are only written on a first run.
        Assert.Equal(7, I("lvl")); Assert.Equal("Menu", Now);
    }

    [Fact]
    public void A02_LabelsAndImagesFollowTheLanguage()
    {
        PlayerPrefs.SetString("Language", "English");
        Sprite en = new Sprite(), de = new Sprite();
        // German is listed first, so getting the English sprite shows the choice goes by Language,
        // not by position in the array.
        var imgs = new[] { new LocalImage { Language = "German", Img = de }, new LocalImage { Language = "English", Img = en } };
        LM();
        var t = Add<LocalizedText>("T", x => x.key = "deaths_text", typeof(Text));
        var ui = Add<LocalizedImage>("I", x => { x.Imgs = imgs; x.Type = ImageType.UI; }, typeof(Image));
        var sr = Add<LocalizedImage>("S", x => { x.Imgs = imgs; x.Type = ImageType.SpriteRender; }, typeof(SpriteRenderer));
        Host.Frame();
        Assert.Equal("Deaths: ", t.GetComponent<Text>().text);
        Assert.Same(en, ui.GetComponent<Image>().sprite); Assert.Same(en, sr.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void A03_PickedLanguageIsSavedAndServedAfterReload()
    {
        LM(); Obj("Snow");
        // Variants are the labels shown and Fonts the language keys saved, matched by index, so
        // picking Deutsch saves German.
        var c = Add<ChangeLanguage>("Lang", x => { x.Txt = K(null, "L", typeof(Text)).GetComponent<Text>(); x.Variants = new[] { "English", "Deutsch", "Esperanto" }; x.Fonts = new[] { "English", "German", "Esperanto" }; });
        // Prev from the first entry wraps to the last, Esperanto; Next then wraps to English and
        // moves on to Deutsch.
        c.Prev(); Assert.Equal("Esperanto", c.Txt.text);
        c.Next(); Assert.Equal("English", c.Txt.text);
        c.Next(); Assert.Equal("Deutsch", c.Txt.text);
        // Apply saves the key and goes back to PreLoad, taking down Snow and the
        // LocalizationManager so that the texts load again.
        c.Apply(); Host.Frame();
        Assert.Equal("PreLoad", Now); Assert.Equal("German", PlayerPrefs.GetString("Language"));
        Assert.Null(GameObject.Find("Snow")); Assert.False(LocalizationManager.instance);
        LM();
        // The new manager reads the saved language and gives the German text.
        Assert.Equal("Stufe ", LocalizationManager.instance.GetLocalizedValue("level_text"));
    }

    /// <summary>
    /// Set by Select and read by the level-select tests; each call to Select replaces them.
    /// </summary>
    Text hover; SpriteRenderer icon;
    // A level select as the Menu has it: loading and colour canvases, hover label and icon, and a page of buttons.
    LevelButton[] Select(LevelMode mode, params string[] names)
    {
        LevelsMenu m = null;
        Host.Build(() =>
        {
            // Both bars start inactive; the Loader turns the loading bar on when a level is
            // picked.
            var c = K(null, "Loading Canvas"); Off(K(c, "Bar")); var bar = Off(K(c, "Loading Bar")); K(bar, "Slider", typeof(Slider)); K(bar, "Text", typeof(Text));
            K(null, "Color Canvas"); K(null, "Menu");
            hover = K(null, "Hover", typeof(Text)).GetComponent<Text>(); icon = K(null, "Icon", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            m = K(null, "Levels").AddComponent<LevelsMenu>(); m.mode = mode; m.prev_button = K(null, "Prev"); m.next_button = K(null, "Next");
            m.buttons = names.Select((n, i) =>
            {
                var b = K(m.gameObject, n, typeof(Button), typeof(Image)); var l = b.AddComponent<LevelButton>();
                // LevelValue starts as the button's position on the page, 1 for the first; all
                // buttons share one hover label and one icon.
                l.LevelValue = i + 1; l.txt = hover; l.img = icon; K(b, "Text", typeof(Text)); Off(K(b, "Lock"));
                // Only buttons named LevelNumber... get a Loader, with Wait turned off.
                if (n.StartsWith("LevelNumber")) b.AddComponent<Loader>().Wait = false;
                return b;
            }).ToArray();
        });
        // The page's LevelButton components, in the order of names.
        return m.buttons.Select(b => b.GetComponent<LevelButton>()).ToArray();
    }

    [Fact]
    public void A04_LevelSelectShowsProgressAndOpensTheLoader()
    {
        // With lvl at 11, level 11 is open and level 12 is locked.
        PlayerPrefs.SetInt("lvl", 11); LM();
        var b = Select(LevelMode.NORMAL, "B1", "B2");
        Host.Frame();
        // After one page forward the two buttons stand for levels 11 and 12.
        b[0].GetComponentInParent<LevelsMenu>().ChangePage(true);
        Assert.Equal(new[] { 11, 12 }, b.Select(x => x.LevelValue));
        Assert.Equal("11", b[0].transform.Find("Text").GetComponent<Text>().text);
        Assert.False(On(b[0], "Lock")); Assert.True(On(b[1], "Lock"));
        // Entering an open button shows its level and an icon named Unknown; a locked one shows
        // Locked instead.
        b[0].SendMessage("OnMouseEnter"); Assert.Equal("Level 11", hover.text); Assert.Equal("Unknown", icon.sprite.name);
        b[1].SendMessage("OnMouseEnter"); Assert.Equal("Locked", hover.text);
        // Leaving restores the default prompt and clears the icon.
        b[1].SendMessage("OnMouseExit"); Assert.Equal("Choose a level", hover.text); Assert.Null(icon.sprite);
        // Loading a locked level does nothing: the Menu stays and no loadlvl key is written.
        b[1].Load(); Host.Frame();
        Assert.Equal("Menu", Now); Assert.False(PlayerPrefs.HasKey("loadlvl"));
        b[0].Load(); Host.Frame();
        // Level 11 is saved as load index 13, two above its number, and the Loader scene opens.
        Assert.Equal(13, I("loadlvl")); Assert.Equal("Loader", Now);
    }

    [Fact]
    public void A04_ExtraAndSecretLevelsUnlockByTheirOwnRules()
    {
        // lvl 104 opens the first four extra buttons and leaves the fifth locked.
        PlayerPrefs.SetInt("lvl", 104); LM();
        var e = Select(LevelMode.EXTRA, "E1", "E2", "E3", "E4", "E5");
        Host.Frame();
        Assert.Equal(new[] { false, false, false, false, true }, e.Select(x => On(x, "Lock")));
        e[3].Load(); Host.Frame();
        // The fourth extra level is saved as load index 106.
        Assert.Equal(106, I("loadlvl"));
        // Menu is opened again so that the secret page is built on a fresh scene; in "0100000000"
        // only the second secret is found.
        Host.Open("Menu"); PlayerPrefs.SetString("secret", "0100000000");
        var s = Select(LevelMode.SECRET, "S1", "S2");
        Host.Frame();
        // Secret buttons follow the secret string, not lvl: the first stays locked and the second
        // opens.
        Assert.True(On(s[0], "Lock")); Assert.False(On(s[1], "Lock"));
        var sm = s[0].GetComponentInParent<LevelsMenu>(); sm.ChangePage(true);
        // On the next page both secret buttons are locked; going back restores the first page
        // before loading.
        Assert.True(On(s[0], "Lock") && On(s[1], "Lock")); sm.ChangePage(false);
        s[1].Load(); Host.Frame();
        // The second secret level is saved as load index 114.
        Assert.Equal(114, I("loadlvl"));
    }

    [Fact]
    public void A05_LoaderLoadsOnTimeAndLevelNumbersOpenTheirLevel()
    {
        Host.Open("Comics");
        Add<Loader>("Loader", l => { l.levelname = "Menu"; l.time = 1; });
        // With time set to 1, the load hasn't happened at 0.9 seconds and has by 1.1.
        Host.Seconds(0.9f); Assert.Equal("Comics", Now);
        Host.Seconds(0.2f); Assert.Equal("Menu", Now);
        PlayerPrefs.SetInt("lvl", 1); LM();
        var b = Select(LevelMode.NORMAL, "LevelNumber (1)", "LevelNumber (2)");
        Host.Frame();
        // With lvl 1, the second LevelNumber button is locked and no longer has a Loader.
        Assert.Null(b[1].gameObject.GetComponent<Loader>()); Assert.True(On(b[1], "Lock"));
        b[0].GetComponent<Loader>().OnLoad();
        // OnLoad saves level 1 as load index 3, the same offset of two seen in the level select.
        Assert.Equal(3, I("loadlvl")); Assert.True(On(b[0].transform.parent, "Loading Bar"));
        Host.Frame(); Assert.Equal("Loader", Now);
        PlayerPrefsX.SetBool("Grided", true); Obj("LastLvl", typeof(LastLvl));
        // In the Loader scene, LastLvl opens Level1 within 0.12 seconds and clears the Grided
        // flag.
        Host.Seconds(0.12f);
        Assert.Equal("Level1", Now); Assert.False(PlayerPrefsX.GetBool("Grided"));
    }

    [Fact]
    public void A06_LevelListNamerAndTipLabels()
    {
        Host.Open("Level5"); LM();
        var list = Add<CountLevels>("L", c => c.txt = K(null, "T", typeof(Text)).GetComponent<Text>());
        var n = Add<LevelNamer>("N", null, typeof(Text)); var t = Add<Tip>("Tip", x => x.key = "", typeof(Text));
        Host.Frame();
        var lines = list.txt.text.Split('\n');
        // The list has 108 lines, one per scene name, starting with Comics and with Level106 at
        // index 106.
        Assert.Equal(108, lines.Length); Assert.Equal("Comics", lines[0]); Assert.Equal("Level106", lines[106]);
        // LevelNamer writes a label for the current scene, Level5; a Tip with an empty key shows
        // the text checked here.
        Assert.Equal("Level 5", n.GetComponent<Text>().text); Assert.Equal("Look around the room", t.GetComponent<Text>().text);
    }

    [Fact]
    public void A07_SpecialScenesGoToMenuOrLast()
    {
        // Each case sets Grided before leaving, so a false afterwards shows the exit cleared it;
        // only the Grid exit keeps it set.
        foreach (var (from, to, grided) in new[] { ("Algorithm", "Last", false), ("Planets", "Menu", false), ("Grid", "Level51", true) })
        {
            Host.Open(from); PlayerPrefsX.SetBool("Grided", true);
            Obj("Exit").AddComponent<NextLevel>().Next(); Host.Frame();
            Assert.Equal(to, Now); Assert.Equal(grided, PlayerPrefsX.GetBool("Grided"));
        }
        // After the three exits lvl stands at 111.
        Assert.Equal(111, I("lvl"));
    }

    [Fact]
    public void A08_RestartReloadsAndCountsWhenTheUIAllows()
    {
        Host.Open("Level5");
        var r = Obj("Restart", typeof(Restart));
        // With keyboard input off, R does nothing.
        UIManager.UIKeyboardEnabled = false; Host.Tap(KeyCode.R); Host.Frame(2);
        // With the interface off, calling Reload directly does nothing either; the object survives
        // and no reload is counted.
        UIManager.UIInterfaceEnabled = false; r.GetComponent<Restart>().Reload(); Host.Frame();
        Assert.True(r); Assert.Equal(0, I("reloads"));
        // Turning UIEnabled back on restores both paths: R reloads Level5, which destroys the old
        // Restart and counts one reload.
        UIManager.UIEnabled = true; Host.Tap(KeyCode.R); Host.Frame(2);
        Assert.False(r); Assert.Equal("Level5", Now); Assert.Equal(1, I("reloads"));
        // A direct Reload now counts too, bringing the total to 2.
        Obj("Restart", typeof(Restart)).GetComponent<Restart>().Reload(); Host.Frame();
        Assert.Equal(2, I("reloads"));
    }

    [Fact]
    public void A08_DeathZoneCountsDeathsAndMovesBackOrReloads()
    {
        Host.Open("Level5");
        // The zone with ChangePos notes where the player stands during the first frame, (1, 2),
        // before the player is moved away.
        var p = Player(); p.transform.position = new Vector3(1, 2);
        var back = Add<DeathZone>("Z", z => z.ChangePos = true, typeof(BoxCollider2D));
        var kill = Obj("K", typeof(BoxCollider2D), typeof(DeathZone));
        Host.Frame(); p.transform.position = new Vector3(5, 5);
        Enter(back.gameObject, p);
        // Entering it puts the player back at (1, 2) and counts one death without a reload.
        Assert.Equal(new Vector3(1, 2), p.transform.position); Assert.Equal(1, I("deaths"));
        Enter(kill, p); Host.Frame();
        // A zone without ChangePos reloads the scene: a second death is counted and the old player
        // is gone after the frame.
        Assert.Equal(2, I("deaths")); Assert.False(p);
    }

    [Fact]
    public void A09_StatisticsShowsTheCounters()
    {
        LM(); PlayerPrefs.SetInt("deaths", 3); PlayerPrefs.SetInt("jumps", 4);
        var s = Add<Statistics>("S", null, typeof(Text));
        Player().AddComponent<UnityStandardAssets._2D.Platformer2DUserControl>();
        // The reloads count is changed after the first frame and jumps rises from 4 to 5 through
        // Space, so the label is refreshed after start, not only once.
        Host.Frame(); PlayerPrefs.SetInt("reloads", 5); Host.Tap(KeyCode.Space); Host.Frame(2);
        Assert.Equal("Deaths: 3\nJumps: 5\nReloads: 5", s.txt.text);
    }

    [Fact]
    public void A10_ResetClearsProgressAndRestarts()
    {
        PlayerPrefs.SetInt("deaths", 9); PlayerPrefs.SetInt("lvl", 40); PlayerPrefsX.SetBool("DevRoom", true); PlayerPrefs.SetString("secret", "1111111111");
        Add<Reset>("R", r => { r.bool_keys = new[] { "DevRoom" }; r.int_keys = new[] { "deaths", "lvl" }; }).Delete();
        Host.Frame();
        // The listed keys are cleared, lvl comes back as 1, and DevRoom, read as an int, is 0.
        Assert.Equal("PreLoad", Now); Assert.Equal(new[] { 0, 1, 0 }, new[] { I("deaths"), I("lvl"), I("DevRoom") });
        Assert.Equal("0000000000", PlayerPrefs.GetString("secret"));
        Obj("VK", typeof(VK)); Host.Frame();
        // A VK object sets lvl to 25 within one frame.
        Assert.Equal(25, I("lvl"));
    }

    [Fact]
    public void A11_EscapePausesAndResumeRestores()
    {
        // The sound setting of 0.5 is what the effects source's volume is checked against.
        Host.Open("Level5"); PlayerPrefs.SetFloat("sound", 0.5f);
        GameObject panel = null, tip = null, restart = null; AudioSource sfx = null, music = null;
        Host.Build(() =>
        {
            Cam(); K(null, "Pause", typeof(Pause_)).GetComponent<Pause_>().PausePanel = panel = Off(K(null, "PausePanel"));
            tip = K(null, "Tip"); restart = K(null, "Restart"); Sound();
            sfx = K(null, "Sfx", typeof(AudioSource)).GetComponent<AudioSource>(); music = K(null, "MusicManager", typeof(AudioSource)).GetComponent<AudioSource>();
            sfx.clip = music.clip = Clip(10);
        });
        // Built after the scene so that Resume has the pause panel and the hidden objects in
        // place.
        var pb = Obj("PauseButton", typeof(PauseButton)).GetComponent<PauseButton>();
        sfx.Play(); music.Play();
        Host.Tap(KeyCode.Escape); Host.Frame(2);
        Assert.Equal(0, Time.timeScale); Assert.True(panel.activeSelf); Assert.False(tip.activeSelf || restart.activeSelf);
        // Pausing stops the effects but lets the music play; effects take the sound setting, 0.5,
        // and the music stays at 1.
        Assert.False(sfx.isPlaying); Assert.True(music.isPlaying); Assert.Equal(0.5f, sfx.volume); Assert.Equal(1, music.volume);
        pb.Resume();
        // Resume restarts time, hides the panel, shows Tip and Restart again and resumes the
        // effects.
        Assert.Equal(1, Time.timeScale); Assert.False(panel.activeSelf); Assert.True(tip.activeSelf && restart.activeSelf); Assert.True(sfx.isPlaying);
    }

    [Fact]
    public void A11_EscapeTogglesMenusAndPausesOnTheCamera()
    {
        Host.Open("Level5");
        GameObject a = null, b = null, pause = null, panel = null;
        Host.Build(() =>
        {
            // The camera has an Escape of its own besides the Credits one; the pause panel sits
            // under Canvas and starts inactive.
            Cam(typeof(Escape)); pause = K(null, "Pause"); panel = Off(K(K(null, "Canvas"), "PausePanel"));
            Add<Escape>("Credits", e => { e.obj1 = a = K(null, "Main"); e.obj2 = b = Off(K(null, "List")); });
        });
        Host.Tap(KeyCode.Escape); Host.Frame(2);
        // The first Escape shows the panel and the list, hides Pause and Main, and stops time.
        Assert.True(panel.activeSelf && b.activeSelf); Assert.False(pause.activeSelf || a.activeSelf); Assert.Equal(0, Time.timeScale);
        Host.Tap(KeyCode.Escape); Host.Frame(2);
        // The second Escape undoes each of these and sets time back to 1.
        Assert.False(panel.activeSelf || b.activeSelf); Assert.True(pause.activeSelf && a.activeSelf); Assert.Equal(1, Time.timeScale);
    }

    // The level's tip corner: camera, Pause and Restart, the TipButton with its button child and hidden panel.
    static TipButton Tips(out GameObject panel)
    {
        // The panel is handed out through a local because it is assigned inside the build
        // callback.
        TipButton t = null; GameObject p = null;
        Host.Build(() =>
        {
            Cam(); K(null, "Pause"); K(null, "Restart"); Sound();
            t = K(null, "Tip").AddComponent<TipButton>(); K(t.gameObject, "TipButton", typeof(Button));
            // The panel starts hidden and there is one tip sound, one second long.
            t.TipPanel = p = Off(K(null, "TipPanel")); t.TipSounds = new[] { Clip(1) };
        });
        panel = p; return t;
    }

    [Fact]
    public void A12_TipPanelOpensOnTAndClosesOnEscape()
    {
        // The tip corner is built in Level5 with lvl 6.
        Host.Open("Level5"); PlayerPrefs.SetInt("lvl", 6);
        var t = Tips(out var panel); var cam = Camera.main;
        Host.Frame();
        Host.Tap(KeyCode.T); Host.Frame(2);
        // T opens the panel, hides the button child, stops time and narrows the camera to layer 5
        // alone (mask 32).
        Assert.True(panel.activeSelf); Assert.False(On(t, "TipButton")); Assert.Equal(0, Time.timeScale); Assert.Equal(1 << 5, cam.cullingMask);
        // While the panel is open, Find doesn't see the Pause object.
        Assert.Null(GameObject.Find("Pause"));
        Host.Tap(KeyCode.Escape); Host.Frame(2);
        // Escape closes the panel, shows the button, restarts time and brings the mask back to
        // every layer, ~0.
        Assert.False(panel.activeSelf); Assert.True(On(t, "TipButton")); Assert.Equal(1, Time.timeScale); Assert.Equal(~0, cam.cullingMask);
        Assert.NotNull(GameObject.Find("Pause"));
    }

    [Fact]
    public void A12_ATipLevelShowsItsTipAtOnceAndDropsIt()
    {
        // tip_num_5 holds 3, the number of this Level3 scene, so it is slot 5 that Use marks
        // below.
        Host.Open("Level3"); PlayerPrefs.SetInt("lvl", 1); PlayerPrefsX.SetBool("TipsUsed", true); PlayerPrefs.SetInt("tip_num_5", 3);
        var t = Tips(out _); LM(); var tip = Add<Tip>("T", x => x.key = "", typeof(Text)); var tl = Add<TipLoader>("TL", x => x._tip = tip);
        Host.Frame(2);
        // The loader read the tip texts, kept the Tip it was given and logged no exception.
        Assert.Contains("lvl_algoritm_error0", tl.json); Assert.Same(tip, tl._tip); Assert.Empty(Debug.exceptions);
        Assert.True(On(t, "TipButton"));
        t.Use();
        // Using the tip marks slot 5 as used and gives the button child a Rigidbody2D.
        Assert.True(PlayerPrefsX.GetBool("tip_used_5")); Assert.NotNull(t.transform.Find("TipButton").GetComponent<Rigidbody2D>());
    }

    [Fact]
    public void A12_TipsCheckDealsFiveNumbersOnceAndOpensWhenAllUsed()
    {
        Host.Open("Level5");
        GameObject[] imgs = null;
        // Five tip images, each with an Animator and a Text child that shows the tip's number.
        GameObject[] Imgs() => imgs = Enumerable.Range(0, 5).Select(i => { var g = K(null, "Tip" + i, typeof(Image), typeof(Animator)); K(g, "N", typeof(Text)); return g; }).ToArray();
        var d = Door(); Add<TipsCheck>("Tips", t => t.Imgs = Imgs());
        Host.Frame();
        var n = Enumerable.Range(1, 5).Select(i => I("tip_num_" + i)).ToArray();
        // The five numbers dealt are distinct and each lies between 1 and 87.
        Assert.Equal(5, n.Distinct().Count()); Assert.All(n, x => Assert.InRange(x, 1, 87));
        // Each image shows its number, in slot order.
        Assert.Equal(n.Select(x => x.ToString()), imgs.Select(g => g.GetComponentInChildren<Text>().text));
        // While tips are unused, the door stays shut.
        Assert.False(d.Enter);
        for (int i = 1; i < 6; i++) PlayerPrefsX.SetBool("tip_used_" + i, true);
        Add<TipsCheck>("Tips", t => t.Imgs = Imgs()); Host.Frame();
        // A second TipsCheck keeps the numbers already dealt and, with slots 1 to 5 used, opens
        // the door.
        Assert.Equal(n, Enumerable.Range(1, 5).Select(i => I("tip_num_" + i))); Assert.True(d.Enter);
    }

    [Fact]
    public void A13_VolumeSliderSavesAndSetsTheSource()
    {
        PlayerPrefs.SetFloat("volume", 0.8f);
        var src = Obj("Music", typeof(AudioSource), typeof(Helper)).GetComponent<AudioSource>();
        var rt = Add<RealTime>("Slider", r => { r.source = src; r.playerPref = "volume"; }, typeof(Slider));
        Host.Frame();
        var s = rt.GetComponent<Slider>();
        // On start the slider and the source both take the saved 0.8.
        Assert.Equal(0.8f, s.value); Assert.Equal(0.8f, src.volume);
        s.value = 0.3f; rt.Change();
        // Change saves the slider's value and sets the source to it.
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("volume")); Assert.Equal(0.3f, src.volume);
    }

    [Fact]
    public void A14_ALowWidthTurnsTheLowResolutionEffectOn()
    {
        var q = Add<QualityGet>("Res", x => x.GetComponent<Slider>().maxValue = 1920, typeof(Slider));
        Host.Frame(); q.GetComponent<Slider>().value = 1280; q.Save();
        // A width of 1280 is saved with the height 720, the 16:9 pair, since 1280 × 9 / 16 = 720.
        Assert.Equal(720, I("ResHeight"));
        // The effect starts disabled so that turning it on can be seen.
        LowResolution fx = null; Host.Build(() => { fx = Cam(typeof(LowResolution)).GetComponent<LowResolution>(); fx.enabled = false; });
        var set = Add<QualitySet>("Q"); Host.Frame();
        // QualitySet turns the effect on at the saved 1280 × 720 and then disables itself.
        Assert.True(fx.enabled); Assert.Equal(new[] { 1280, 720 }, new[] { fx.resolutionX, fx.resolutionY }); Assert.False(set.enabled);
    }

    [Fact]
    public void A14_LowResolutionLevelFreezesAndFiltersTheMusic()
    {
        Host.Open("Level5"); LM();
        LowResolution fx = null; Host.Build(() => { fx = Cam(typeof(LowResolution)).GetComponent<LowResolution>(); fx.enabled = false; });
        var music = Obj("MusicManager", typeof(AudioSource));
        var qc = Add<QualityCheck>("QC", q => { q.txt = K(null, "T", typeof(Text)).GetComponent<Text>(); q.Player = K(null, "Player", typeof(UnityStandardAssets._2D.PlatformerCharacter2D)); });
        Host.Frame(2);
        // In a level, QualityCheck turns the effect on at width 144 and stops time.
        Assert.True(fx.enabled); Assert.Equal(144, fx.resolutionX); Assert.Equal(0, Time.timeScale);
        // It gives the music a high-pass filter at 522 Hz and writes a warning into its label.
        Assert.Equal(522f, music.GetComponent<AudioHighPassFilter>().cutoffFrequency); Assert.Equal("The resolution is too low", qc.txt.text);
    }

    [Fact]
    public void A15_ExitButtonShowsByPlatformAndSavesOnQuit()
    {
        // The platform is set before each ExitButton's first frame, since that is when each one
        // decides whether to show.
        Application.platform = RuntimePlatform.WebGLPlayer;
        var web = Obj("Exit", typeof(ExitButton)); Host.Frame();
        Application.platform = RuntimePlatform.WindowsPlayer;
        var win = Add<ExitButton>("Exit", e => e.savequit = true); Host.Frame();
        Assert.False(web.activeSelf); Assert.True(win.gameObject.activeSelf);
        win.Goodbye();
        // With savequit set, Goodbye saves exit_used and quits once.
        Assert.True(PlayerPrefsX.GetBool("exit_used")); Assert.Equal(1, Application.quitCount);
    }

    [Fact]
    public void A16_ColorLoaderColoursCameraTextSpriteAndImage()
    {
        var m = Mat(Color.red, Color.blue);
        // Each loader is named after its component type and reads the shared material m.
        ColorLoader L(Type t, Action<ColorLoader> f = null) => Add<ColorLoader>(t.Name, c => { c.target = m; f?.Invoke(c); }, t);
        Text label = null, white = null, bonus = null; ColorLoader cam = null, txt = null, spr = null, img = null;
        Host.Build(() =>
        {
            label = K(null, "Label", typeof(Text), typeof(Outline)).GetComponent<Text>(); label.color = Color.black;
            white = K(null, "White", typeof(Text)).GetComponent<Text>(); bonus = K(null, "Bonus", typeof(Text)).GetComponent<Text>();
            cam = L(typeof(Camera), c => c.bonustext = new[] { bonus });
            txt = L(typeof(Text), c => c.col = Colorz._NewColor2);
            spr = L(typeof(SpriteRenderer), c => c.Realtime = true); img = L(typeof(Image), c => c.Realtime = true);
        });
        // Checked before any frame, so these colours are set while the objects are built: the
        // camera background takes _NewColor2, blue, and the bonus texts take _NewColor, red.
        Assert.Equal(Color.blue, cam.GetComponent<Camera>().backgroundColor); Assert.Equal(Color.red, bonus.color);
        // The black, outlined Label takes the material and a blue outline, while White, with
        // neither, keeps no material.
        Assert.Same(m, label.material); Assert.Equal(Color.blue, label.GetComponent<Outline>().effectColor); Assert.Null(white.material);
        // With col set to _NewColor2, the text turns blue.
        Assert.Equal(Color.blue, txt.GetComponent<Text>().color);
        Host.Frame();
        // The Realtime loaders colour on a frame: the sprite blue, the image red.
        Assert.Equal(Color.blue, spr.GetComponent<SpriteRenderer>().color); Assert.Equal(Color.red, img.GetComponent<Image>().color);
        m.SetColor("_NewColor2", Color.green); Host.Frame();
        // Changing the material's colour reaches the Realtime sprite on the next frame.
        Assert.Equal(Color.green, spr.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void A17_PlaylistPlaysOnByRepeatMode()
    {
        var normal = Off(K(null, "Music")); Add<NewMusic>("NM", n => n.normal = normal); Host.Frame();
        // NewMusic switches on the object it was given, without logging any exception.
        Assert.True(normal.activeSelf); Assert.Empty(Debug.exceptions);
        var mm = Obj("MusicManager", typeof(AudioSource), typeof(MusicManager)).GetComponent<MusicManager>(); var src = mm.GetComponent<AudioSource>();
        AudioClip a = Clip(0.1f), b = Clip(0.1f);
        Add<MusicPlaylist>("MusicPlaylist", p => p.MusicList = new[] { a, b });
        // The playlist starts its first clip at once, before any frame.
        Assert.Same(a, src.clip); Assert.True(src.isPlaying);
        // Clips last 0.1 seconds, so within 20 frames the second clip plays and the list then
        // wraps back to the first.
        Assert.True(Host.Until(() => src.clip == b, 20)); Assert.True(Host.Until(() => src.clip == a, 20));
        mm.repeatMode = RepeatMode.Track; Host.Seconds(0.3f);
        // In Track mode the same clip comes round again.
        Assert.Same(a, src.clip);
        mm.repeatMode = RepeatMode.None; Host.Seconds(0.2f);
        // With no repeat the source stops once the clip ends.
        Assert.False(src.isPlaying);
    }

    [Fact]
    public void A17_PlaylistSurvivesLoadsAndTheNextOneTakesOver()
    {
        var src = Obj("MusicManager", typeof(AudioSource), typeof(MusicManager)).GetComponent<AudioSource>();
        AudioClip a = Clip(5), b = Clip(5);
        var p1 = Add<MusicPlaylist>("Menu music", p => p.MusicList = new[] { a });
        Host.Frame(10); SceneManager.LoadScene("Level1"); Host.Frame();
        // The first playlist survives the scene load.
        Assert.True(p1); float t = src.time;
        var p2 = Add<MusicPlaylist>("Level music", p => p.MusicList = new[] { a }); Host.Frame();
        // A new playlist with the same list destroys the old one and keeps the clip playing on,
        // not from the start.
        Assert.False(p1); Assert.Same(a, src.clip); Assert.True(src.time > t);
        Add<MusicPlaylist>("Boss music", p => p.MusicList = new[] { b }); Host.Frame();
        // A playlist with a different list takes over and switches the clip.
        Assert.False(p2); Assert.Same(b, src.clip);
    }

    [Fact]
    public void A18_FindingASecretAndFinishingRecordAchievements()
    {
        PlayerPrefs.SetString("secret", "0000000000"); Obj("A", typeof(SecretAch)); Host.Frame();
        // With no secret found there is no achievement.
        Assert.False(Ach("ACH_FIRST_SECRET"));
        PlayerPrefs.SetString("secret", "0010000000"); PlayerPrefs.SetInt("deaths", 2);
        Obj("B", typeof(SecretAch)); Obj("F", typeof(FianlAchiev)); Host.Frame();
        // One found secret gives ACH_FIRST_SECRET; finishing with 2 deaths gives ACH_COMPLETE but
        // not ACH_NO_DEATHS.
        Assert.True(Ach("ACH_FIRST_SECRET")); Assert.True(Ach("ACH_COMPLETE")); Assert.False(Ach("ACH_NO_DEATHS"));
        var cy = Add<Cyclops>("Cy", c => c.player = K(null, "P")); Host.Frame();
        // Pressing D with a Cyclops around sets no achievement and logs no exception.
        Host.Tap(KeyCode.D); Host.Frame(2); Assert.False(cy.ach); Assert.Empty(Debug.exceptions);
    }

    [Fact]
    public void A19_FirstPlayShowsComicsOnceAndASecretDoorMarksItsLevel()
    {
        Add<FirstPlay>("FP", f => f.ID = "Played"); Host.Frame();
        // The first run opens Comics and sets the flag.
        Assert.Equal("Comics", Now); Assert.True(PlayerPrefsX.GetBool("Played"));
        Host.Open("Menu"); Add<FirstPlay>("FP", f => f.ID = "Played"); Host.Frame();
        // With the flag set, the Menu stays.
        Assert.Equal("Menu", Now);
        Host.Open("Level20"); PlayerPrefs.SetString("secret", "0000000000");
        var door = Add<SecretLevel>("Secret", s => { s.levelNumber = 3; s.levelName = "Level113"; s.enterDoor = true; }, typeof(BoxCollider2D));
        Host.Frame(); Enter(door.gameObject, Player()); Host.Frame();
        // Door 3 sets the third character of secret, giving "0010000000", and opens Level113.
        Assert.Equal("0010000000", PlayerPrefs.GetString("secret")); Assert.Equal("Level113", Now);
    }

    [Fact]
    public void A19_SecretDoorsHideWhenFoundAndTheLastOnesCompleteTheSet()
    {
        SecretLevel D(int n, bool enter) => Add<SecretLevel>("S", s => { s.levelNumber = n; s.levelName = "Level20"; s.enterDoor = enter; }, typeof(BoxCollider2D));
        Host.Open("Level113"); Enter(D(1, false).gameObject, Player()); Host.Frame();
        // A door with enterDoor off still opens its level.
        Assert.Equal("Level20", Now);
        PlayerPrefs.SetString("secret", "1111111001");
        var found = D(1, true); var eighth = D(8, true); Host.Frame();
        // Door 1 is already marked in "1111111001", so it hides itself.
        Assert.False(found.gameObject.activeSelf);
        Enter(eighth.gameObject, Player());
        // Starting from "1111111001", entering door 8 leaves all ten characters set.
        Assert.Equal("1111111111", PlayerPrefs.GetString("secret")); Assert.False(Ach("ACH_FIRST_SECRET"));
        PlayerPrefs.SetString("secret", "1111111110");
        var p = Obj("P", typeof(BoxCollider)); p.tag = "Player";
        // A 3D collider tagged Player, sent straight to the 3D trigger message, reaches door 10 as
        // well and unlocks the achievement.
        D(10, true).SendMessage("OnTriggerEnter", p.GetComponent<BoxCollider>());
        Assert.True(Ach("ACH_FIRST_SECRET"));
    }

    [Fact]
    public void A19_DevRoomOpensOnItsCodeAndStaysOpen()
    {
        Text[] tx = null; Door d = null; Preview pv = null;
        // Builds the lab: a door, a Preview with code 42 and two digit labels that both start at
        // 1.
        void Lab() { d = Door(); pv = Add<Preview>("Lab", p => { p.GetComponent<LabCamera>().Target = p.transform; p.code = "42"; p.text = tx = new[] { "1", "1" }.Select(v => { var t = K(null, "D", typeof(Text)).GetComponent<Text>(); t.text = v; return t; }).ToArray(); }, typeof(LabCamera), typeof(DevRoom)); Host.Frame(); }
        Host.Open("Level5"); Lab();
        // A single matching digit, 4 then 1, isn't enough.
        tx[0].text = "4"; pv.Check(0); Assert.False(d.Enter);
        tx[1].text = "2"; pv.Check(1);
        // With both digits, 4 and 2, the door opens, DevRoom is saved, the camera's maxX grows to
        // 20 and the achievement unlocks.
        Assert.True(d.Enter); Assert.True(PlayerPrefsX.GetBool("DevRoom")); Assert.Equal(20, pv.GetComponent<LabCamera>().maxX); Assert.True(Ach("ACH_PIXEL_ERROR_ROOM"));
        SceneManager.LoadScene("Level5"); Host.Frame(); Lab();
        // After a reload the saved flag opens the door at once, disables the Preview and sets maxX
        // to 20.
        Assert.True(d.Enter); Assert.False(pv.enabled); Assert.Equal(20, pv.GetComponent<LabCamera>().maxX);
    }

    [Fact]
    public void A19_CatsStayCollected()
    {
        var c = Add<CatCollect>("Cat", x => x.number = 3); Host.Frame(); c.SendMessage("OnMouseDown"); Host.Frame();
        // Clicking cat 3 removes it and saves "001", its character at position 3.
        Assert.False(c); Assert.Equal("001", PlayerPrefs.GetString("cat"));
        var again = Add<CatCollect>("Cat", x => x.number = 3); Host.Frame();
        // A cat that has already been collected hides itself on start.
        Assert.False(again.gameObject.activeSelf);
    }
}
