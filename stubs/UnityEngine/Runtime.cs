// Engine stand-in (not Unity): the player loop. It keeps the scene's objects, sends the lifecycle
// messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnGUI, OnDisable, OnDestroy),
// runs coroutines and Invoke timers, destroys at the end of the frame and swaps scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Runtime
    {
        internal class Timer { public string method; public float at, repeat; }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static Scene ActiveScene = new Scene(0);
        internal static readonly Scene KeptScene = new Scene(-1, "DontDestroyOnLoad");
        internal static bool MakingPrefab, Deferring;
        internal static readonly List<MonoBehaviour> Deferred = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static AsyncOperation PendingLoad;

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[key] = m;
        }

        // Calls a message on a script; an exception is logged and the loop goes on, as in Unity.
        internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool passArg = false)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && !(passArg && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg)))) return false;
            try
            {
                var result = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                if (result is IEnumerator) Start(mb, (IEnumerator)result, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void Activate(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.awoken) return;
            if (Deferring) { Deferred.Add(mb); return; }
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (now && !mb.awoken) Activate(mb);
                else if (mb.awoken && mb.enabled) Call(mb, now ? "OnEnable" : "OnDisable");
                if (!now) { foreach (var r in mb.routines.ToList()) r.Stop(); }
            }
        }

        // Lays out a scene: Awake and OnEnable wait until every object and field is set.
        internal static void Build(Action build)
        {
            bool outer = !Deferring;
            Deferring = true;
            try { build(); }
            finally
            {
                if (outer)
                {
                    Deferring = false;
                    var list = Deferred.ToList();
                    Deferred.Clear();
                    foreach (var mb in list) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
                }
            }
        }

        internal static void Destroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool wasActive = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, wasActive);
                go.destroyed = true;
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Component && !(obj is Transform)) { DestroyComponent((Component)obj, ((Component)obj).gameObject.activeInHierarchy); ((Component)obj).gameObject.components.Remove((Component)obj); }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c, bool wasActive)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken && wasActive && mb.enabled) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                foreach (var r in mb.routines.ToList()) r.Stop();
                mb.invokes.Clear();
            }
            c.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                          .Where(mb => !mb.destroyed && mb.awoken);
        }
        static void Each(string message) { foreach (var mb in Live()) if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, message); }

        internal static void Frame()
        {
            Time.Advance();
            Input.NextFrame();
            foreach (var mb in Live().ToList()) if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate is sent exactly once per frame here, after Start and before Update,
            // whenever timeScale is above zero; Unity calls it zero or more times per frame to
            // keep pace with Time.fixedDeltaTime.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (var mb in Live()) Step(mb);
            Each("LateUpdate");
            // OnGUI is sent at most once per frame, and only when Event.current has been set;
            // Unity calls OnGUI every frame, often several times, once for each GUI event such as
            // layout and repaint.
            if (Event.current != null) Each("OnGUI");
            Event.current = null;
            AudioSource.Advance();
            foreach (var pair in doomed.Where(p => p.Value <= Time.time).ToList()) { doomed.Remove(pair); DestroyNow(pair.Key); }
            var load = PendingLoad;
            if (load != null && load.allowSceneActivation) { PendingLoad = null; Load(load); }
        }

        static void Step(MonoBehaviour mb)
        {
            foreach (var r in mb.routines.ToList()) if (!r.done && r.owner == mb) r.Resume();
            foreach (var t in mb.invokes.Where(t => t.at <= Time.time).ToList())
            {
                if (mb.destroyed) return;
                if (t.repeat < 0) mb.invokes.Remove(t); else t.at += Math.Max(t.repeat, 0.0001f);
                Call(mb, t.method);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine(owner, routine, name);
            if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); c.done = true; return c; }
            owner.routines.Add(c);
            c.Resume();
            return c;
        }

        static void Load(AsyncOperation op)
        {
            foreach (var go in Objects.Where(g => g.transform.parentT == null && g.scene != KeptScene).ToList()) DestroyNow(go);
            doomed.RemoveAll(p => p.Key.destroyed);
            ActiveScene = new Scene(op.buildIndex);
            Time.levelLoaded = Time.time;
            Build(() => SceneManager.RaiseLoaded(ActiveScene));
            op.Finish();
            foreach (var mb in Live()) Call(mb, "OnLevelWasLoaded", ActiveScene.buildIndex, true);
        }

        // Instantiate: copies the hierarchy, its components and their fields; references into the
        // original hierarchy point at the copy.
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldStays = true)
        {
            if (!(original is GameObject) && !(original is Component))
            {
                // MemberwiseClone copies every field as it stands, including the instance ID, so
                // the copy reports the original's GetInstanceID and shares its arrays, lists and
                // nested objects; Unity gives an instantiated object a new instance ID and its own
                // copy of the serialized data.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = null;
            bool wasPrefab = MakingPrefab;
            MakingPrefab = false;
            Build(() =>
            {
                clone = CopyTree(srcGo, map);
                clone.name = srcGo.name + "(Clone)";
                foreach (var pair in map.ToList()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
                if (parent != null) clone.transform.SetParent(parent, worldStays && position == null);
                if (position != null) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
                else if (parent == null) clone.transform.position = srcGo.transform.position;
            });
            MakingPrefab = wasPrefab;
            return original is GameObject ? clone : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.self = src.activeSelf;
            map[src] = go;
            if (src.transform is RectTransform) go.transform = RectTransform.Upgrade(go);
            map[src.transform] = go.transform;
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children.ToList())
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            foreach (var c in go.components) if (go.activeInHierarchy) Activate(c);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.DeclaringType == typeof(Transform) && f.Name != "localPosition" && f.Name != "localRotation" && f.Name != "localScale") continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0 && t != typeof(Behaviour)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            var o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other value comes back unchanged, so instances of serializable classes and
            // dictionaries end up shared by the original and the clone; Unity's Instantiate gives
            // the clone its own copies of serializable class fields and leaves types it does not
            // serialize at their defaults.
            return value;
        }

        // Serialized fields are never null in Unity: strings are empty, arrays and lists empty,
        // serializable classes created.
        internal static void Defaults(object o, int depth)
        {
            for (var t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || f.GetValue(o) != null) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (depth < 7 && ft.IsClass && !ft.IsAbstract && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var value = Activator.CreateInstance(ft);
                        Defaults(value, depth + 1);
                        f.SetValue(o, value);
                    }
                }
        }

        internal static void Reset()
        {
            foreach (var go in Objects.ToList()) DestroyNow(go);
            Objects.Clear(); doomed.Clear(); Deferred.Clear(); methods.Clear();
            PendingLoad = null; Deferring = MakingPrefab = false;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waiting;
        float until;
        int yieldFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name) { this.owner = owner; root = routine; methodName = name; stack.Push(routine); }
        internal void Stop() { done = true; owner.routines.Remove(this); }

        bool Waiting()
        {
            if (yieldFrame == Time.frameCount) return true;
            if (waiting is WaitForSeconds) return Time.time < until;
            if (waiting is Coroutine) return !((Coroutine)waiting).done;
            if (waiting is CustomYieldInstruction) return ((CustomYieldInstruction)waiting).keepWaiting;
            if (waiting is AsyncOperation) return !((AsyncOperation)waiting).isDone;
            // WaitForEndOfFrame and WaitForFixedUpdate fall through to here, so they only wait out
            // the frame they were yielded in and resume in the next frame's Step, after Update;
            // Unity resumes the former at the end of the same frame and the latter after the next
            // FixedUpdate.
            return false;
        }

        internal void Resume()
        {
            if (done || Waiting()) return;
            waiting = null;
            while (true)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) until = Time.time + ((WaitForSeconds)y).seconds;
                waiting = y;
                yieldFrame = Time.frameCount;
                return;
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        readonly float end;
        public WaitForSecondsRealtime(float time) { waitTime = time; end = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < end; } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
}
