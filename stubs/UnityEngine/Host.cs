// Engine stand-in (not Unity): the host's part that Unity's player does outside the scripts. The
// start and the tests lay out a scene's objects, step frames and drive keys, mouse and time here.
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // Starts afresh in the given scene: no objects, time 0, no input, prefs emptied.
        public static void Reset(string scene = "PreLoad")
        {
            Runtime.Reset(); Time.Reset(); Input.Reset(); SceneManager.ClearLoaded();
            Screen.width = 1920; Screen.height = 1080; Screen.fullScreen = true;
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None; Event.current = null;
            Application.platform = RuntimePlatform.LinuxPlayer; Application.openedURLs.Clear(); Application.quitCount = 0;
            SystemInfo.batteryStatus = BatteryStatus.Unknown;
            Debug.logs.Clear(); Debug.exceptions.Clear();
            PlayerPrefs.DeleteAll();
            Open(scene);
        }

        // Makes the named scene active at once, as if the player had opened it.
        public static void Open(string scene)
        {
            int index = Enumerable.Range(0, SceneUtility.Paths.Length).First(i => string.Equals(new Scene(i).name, scene, StringComparison.OrdinalIgnoreCase));
            Runtime.ActiveScene = new Scene(index);
            Time.levelLoaded = Time.time;
        }

        // Lays out objects as a scene file would: Awake and OnEnable run once all fields are set.
        public static void Build(Action layout) { Runtime.Build(layout); }

        // An object that is not in the scene, like a prefab asset: no messages, not found by Find.
        public static GameObject Prefab(string name, params Type[] components)
        {
            Runtime.MakingPrefab = true;
            try { return new GameObject(name, components); }
            finally { Runtime.MakingPrefab = false; }
        }

        public static void Frame(int count = 1) { for (int i = 0; i < count; i++) Runtime.Frame(); }
        public static void Seconds(float seconds) { Frame((int)Math.Ceiling(seconds / Time.step - 1e-4)); }
        public static bool Until(Func<bool> condition, int maxFrames = 2000)
        {
            for (int i = 0; i < maxFrames; i++) { if (condition()) return true; Frame(); System.Threading.Thread.Sleep(1); }
            return condition();
        }

        // Keys and mouse buttons: a tap is down in the next frame and up in the one after.
        public static void Tap(KeyCode key) { Input.nextDown.Add(key); Input.tapped.Add(key); }
        public static void Hold(KeyCode key) { Input.nextDown.Add(key); }
        public static void Release(KeyCode key) { Input.nextUp.Add(key); }
        public static void Mouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        public static void Scroll(float delta) { Input.nextScroll = delta; }
        public static void Gui(EventType type, KeyCode key = KeyCode.None) { Event.current = new Event { type = type, keyCode = key }; }
    }
}
