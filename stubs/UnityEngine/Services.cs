// Engine stand-in (not Unity): time, input, screen, cursor, application, prefs, resources, logging,
// system info, JSON and WWW, each keeping the state Unity keeps and driven by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public const float step = 0.02f;
        public static float timeScale = 1f;
        public static float time, unscaledTime, realtimeSinceStartup, fixedTime;
        /// <summary>
        /// deltaTime is the fixed 0.02 step times timeScale, whereas Unity measures the real time
        /// each frame took.
        /// </summary>
        public static float deltaTime { get { return step * timeScale; } }
        public static float unscaledDeltaTime { get { return step; } }
        public static float fixedDeltaTime = step;
        public static int frameCount;
        internal static float levelLoaded;
        public static float timeSinceLevelLoad { get { return time - levelLoaded; } }
        /// <summary>
        /// realtimeSinceStartup advances by the fixed step each frame, not by wall-clock time as in
        /// Unity.
        /// </summary>
        internal static void Advance() { frameCount++; time += deltaTime; fixedTime = time; unscaledTime += step; realtimeSinceStartup += step; }
        internal static void Reset() { timeScale = 1; time = unscaledTime = realtimeSinceStartup = fixedTime = levelLoaded = 0; frameCount = 0; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
        internal static float scroll, nextScroll;
        public static Vector3 mousePosition;
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }

        internal static void NextFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in nextDown) { down.Add(k); held.Add(k); }
            foreach (var k in nextUp) { up.Add(k); held.Remove(k); }
            nextDown.Clear(); nextUp.Clear();
            // A tap is down (and held) in this frame and up in the next.
            foreach (var k in tapped) nextUp.Add(k);
            tapped.Clear();
            scroll = nextScroll; nextScroll = 0;
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); tapped.Clear(); scroll = nextScroll = 0; mousePosition = Vector3.zero; }

        public static KeyCode KeyOf(string name)
        {
            // Unity's key names are lower case ("space", "a"); any other case is unknown.
            if (name != name.ToLowerInvariant()) throw new ArgumentException("Input Key named: " + name + " is unknown");
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "return": case "enter": return KeyCode.Return;
                case "escape": return KeyCode.Escape;
                case "backspace": return KeyCode.Backspace;
                case "delete": return KeyCode.Delete;
                case "tab": return KeyCode.Tab;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
            }
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            KeyCode k;
            if (Enum.TryParse(name, true, out k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        static KeyCode Button(string name)
        {
            // Buttons come from this fixed table of four names, not from the project's Input
            // Manager settings as in Unity, so any other name throws.
            switch (name)
            {
                case "Jump": return KeyCode.Space;
                case "Fire1": return KeyCode.Mouse0;
                case "Submit": return KeyCode.Return;
                case "Cancel": return KeyCode.Escape;
            }
            throw new ArgumentException("Input Button " + name + " is not setup.");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyOf(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyOf(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyOf(name)); }
        public static bool GetButton(string name) { return GetKey(Button(name)); }
        public static bool GetButtonDown(string name) { return GetKeyDown(Button(name)); }
        public static bool GetButtonUp(string name) { return GetKeyUp(Button(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static float GetAxis(string name)
        {
            switch (name)
            {
                // The axis is raw -1, 0 or 1 with no smoothing, so GetAxis equals GetAxisRaw here,
                // unlike Unity, which eases GetAxis toward the target.
                case "Horizontal": return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
                case "Mouse ScrollWheel": return scroll;
                // Mouse movement axes are always 0 in this stub, while Unity reports the pointer's
                // movement since the last frame.
                case "Mouse X": case "Mouse Y": return 0;
            }
            throw new ArgumentException("Input Axis " + name + " is not setup.");
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote, Hash, Dollar, Percent, Ampersand, Quote, LeftParen, RightParen, Asterisk, Plus, Comma, Minus, Period, Slash,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon, Less, Equals, Greater, Question, At,
        LeftBracket = 91, Backslash, RightBracket, Caret, Underscore, BackQuote,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        LeftCommand = 310, LeftWindows, RightWindows, AltGr, Help, Print, SysReq, Break, Menu,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8 }
    public class Event
    {
        public static Event current;
        public EventType type;
        public KeyCode keyCode;
        public Vector2 mousePosition;
        public char character;
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
        /// <summary>
        /// The empty body leaves the cursor image unchanged, while Unity replaces it with the given
        /// texture.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
    }
    public enum CursorMode { Auto, ForceSoftware }

    public struct Resolution { public int width, height, refreshRate; }
    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        /// <summary>
        /// Only the current resolution is listed, at a fixed 60 Hz, whereas Unity lists every mode
        /// the display supports.
        /// </summary>
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        /// <summary>
        /// The preferred refresh rate is dropped, unlike Unity, which passes it on to the display.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) { SetResolution(w, h, full); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public static class Application
    {
        static string data;
        // The game's data folder: the folder of the build holding StreamingAssets, Resources and the scene list.
        public static string dataPath { get { return data ?? (data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data").Replace('\\', '/')); } set { data = value; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        /// <summary>
        /// The persistent folder sits inside the data folder here, whereas Unity uses a per-user
        /// folder outside the build.
        /// </summary>
        public static string persistentDataPath { get { return dataPath + "/Persistent"; } }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool runInBackground;
        public static int targetFrameRate = -1;
        public static string productName = "Game", version = "1.0";
        // What the game hands to the system, recorded for the host.
        public static readonly List<string> openedURLs = new List<string>();
        public static int quitCount;
        /// <summary>
        /// Quit only counts the call and the program keeps running, whereas Unity closes the
        /// player.
        /// </summary>
        public static void Quit() { quitCount++; }
        public static void OpenURL(string url) { openedURLs.Add(url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string file;
        // Where the prefs are kept; the host points each run at its own file.
        public static string path
        {
            get { return file ?? (file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "playerprefs-" + Environment.UserName + ".json")); }
            set { file = value; prefs = null; }
        }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var pair in Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)))
                        prefs[pair.Key] = pair.Value is long ? (object)(int)(long)pair.Value : pair.Value is double ? (object)(float)(double)pair.Value : pair.Value;
                return prefs;
            }
        }
        public static void Save() { File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(Prefs)); }
        /// <summary>
        /// Each set writes the whole file at once, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, object value) { Prefs[key] = value; Save(); }
        static T Get<T>(string key, T fallback) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : fallback; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Resources
    {
        // Loads an asset from the game's Resources folder by path without extension; null when absent.
        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            var dir = Path.GetDirectoryName(Path.Combine(Application.dataPath, "Resources", path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
            if (file == null) return null;
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (type == null) type = ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : ext == ".ttf" || ext == ".otf" ? typeof(Font) : ext == ".wav" || ext == ".ogg" || ext == ".mp3" ? typeof(AudioClip) : typeof(TextAsset);
            Object asset;
            if (type == typeof(TextAsset)) asset = new TextAsset(File.ReadAllText(file));
            else if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Font) || type == typeof(AudioClip) || type == typeof(Object)) asset = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(TextAsset) : type, true);
            else return null;
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }
    public static class Debug
    {
        // Everything logged, for the host.
        public static readonly List<string> logs = new List<string>();
        public static readonly List<Exception> exceptions = new List<Exception>();
        /// <summary>
        /// Messages only go into the list and are not written to the player log, as Unity writes
        /// them.
        /// </summary>
        static void Write(LogType type, object message) { var line = type + ": " + message; logs.Add(line); }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { exceptions.Add(e); Write(LogType.Exception, e); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0) { }
    }

    public enum BatteryStatus { Unknown, Charging, Discharging, NotCharging, Full }
    public static class SystemInfo
    {
        public static BatteryStatus batteryStatus = BatteryStatus.Unknown;
        public static float batteryLevel = -1;
        public static string deviceName = Environment.MachineName, operatingSystem = Environment.OSVersion.ToString();
    }

    public static class JsonUtility
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new Fields() };
        class Fields : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override List<System.Reflection.MemberInfo> GetSerializableMembers(Type t)
            {
                return t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), true)).Cast<System.Reflection.MemberInfo>().ToList();
            }
        }
        /// <summary>
        /// This is Newtonsoft parsing, so it accepts shapes Unity's JsonUtility rejects, such as
        /// dictionaries and top-level arrays.
        /// </summary>
        public static T FromJson<T>(string json) { if (typeof(Component).IsAssignableFrom(typeof(T))) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + typeof(T).Name + "'."); return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, settings); }
        public static object FromJson(string json, Type type) { return Newtonsoft.Json.JsonConvert.DeserializeObject(json, type, settings); }
        public static void FromJsonOverwrite(string json, object target) { Newtonsoft.Json.JsonConvert.PopulateObject(json, target, settings); }
        public static string ToJson(object obj, bool prettyPrint = false) { return Newtonsoft.Json.JsonConvert.SerializeObject(obj, prettyPrint ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, settings); }
    }

    // A real HTTP GET through .NET's own client (its proxy settings apply); error is set when it fails.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public readonly string url;
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        volatile bool done;
        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
        public WWW(string url)
        {
            this.url = url;
            Task.Run(() =>
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = 10000;
                    using (var response = request.GetResponse())
                    using (var stream = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(stream);
                        bytes = stream.ToArray();
                        text = System.Text.Encoding.UTF8.GetString(bytes);
                    }
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
        }
        /// <summary>
        /// Dispose does nothing and the request runs on, while Unity's Dispose aborts it.
        /// </summary>
        public void Dispose() { }
    }
}
