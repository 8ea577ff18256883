// Engine stand-in (not Unity): scenes by the build's scene list (ProjectSettings/BuildScenes.txt
// in the game's data folder, one scene path per build index). A load swaps the active scene at the
// end of the frame and raises sceneLoaded, where the host lays out the new scene's objects.
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int index;
        readonly string special;
        internal Scene(int buildIndex, string name = null) { index = buildIndex; special = name; }
        public int buildIndex { get { return index; } }
        public string path { get { return special != null ? "" : SceneUtility.GetScenePathByBuildIndex(index); } }
        public string name { get { return special ?? Path.GetFileNameWithoutExtension(path); } }
        /// <summary>
        /// isLoaded is always true in this stub, while Unity returns false for a scene that is not
        /// currently loaded.
        /// </summary>
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return special != null || index >= 0 && index < SceneManager.sceneCountInBuildSettings; }
        public static bool operator ==(Scene a, Scene b) { return a.index == b.index && a.special == b.special; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object o) { return o is Scene && (Scene)o == this; }
        public override int GetHashCode() { return index; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneUtility
    {
        static string[] paths;
        internal static string[] Paths { get { return paths ?? (paths = File.ReadAllLines(Path.Combine(Application.dataPath, "ProjectSettings", "BuildScenes.txt")).Where(l => l.Trim() != "").ToArray()); } }
        public static string GetScenePathByBuildIndex(int buildIndex) { return buildIndex >= 0 && buildIndex < Paths.Length ? Paths[buildIndex] : ""; }
        public static int GetBuildIndexByScenePath(string scenePath) { return Array.IndexOf(Paths, scenePath); }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// The mode passed to sceneLoaded is always Single here, since this stub has no additive
        /// loading, unlike Unity.
        /// </summary>
        internal static void RaiseLoaded(Scene scene) { if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single); }
        internal static void ClearLoaded() { sceneLoaded = null; }

        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return SceneUtility.Paths.Length; } }
        public static Scene GetActiveScene() { return Runtime.ActiveScene; }
        /// <summary>
        /// The index is ignored and the active scene comes back for any value, whereas Unity throws
        /// for an index outside the loaded scenes.
        /// </summary>
        public static Scene GetSceneAt(int index) { return Runtime.ActiveScene; }
        public static Scene GetSceneByBuildIndex(int index) { return new Scene(index); }

        static int IndexOf(string name)
        {
            for (int i = 0; i < SceneUtility.Paths.Length; i++)
                if (string.Equals(Path.GetFileNameWithoutExtension(SceneUtility.Paths[i]), name, StringComparison.OrdinalIgnoreCase) || SceneUtility.Paths[i] == name) return i;
            return -1;
        }
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = IndexOf(sceneName);
            if (index < 0) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return null; }
            return LoadSceneAsync(index);
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= sceneCountInBuildSettings) { Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings"); return null; }
            return Runtime.PendingLoad = new AsyncOperation(sceneBuildIndex);
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly int buildIndex;
        bool done;
        internal AsyncOperation(int buildIndex) { this.buildIndex = buildIndex; }
        public bool allowSceneActivation = true;
        public bool isDone { get { return done; } }
        /// <summary>
        /// progress jumps from a fixed 0.9 to 1, while Unity reports the real load progress and
        /// holds at 0.9 only when allowSceneActivation is false.
        /// </summary>
        public float progress { get { return done ? 1f : 0.9f; } }
        internal void Finish() { done = true; }
    }
}
