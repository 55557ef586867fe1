// Stand-in for the game engine (UnityEngine), not the engine: the host-facing side that the engine
// keeps to itself. The example and the tests play the host through it: reset, run frames, build
// scenes, register prefabs as assets. Life cycle methods are called by name, like the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> deferredWakes;
        internal static readonly List<Func<bool>> tickers = new List<Func<bool>>();
        static event Action Resets;
        internal static void OnReset(Action reset) { Resets += reset; }
        internal static string pendingScene;
        internal static int pendingIndex = -1;
        public static int FrameCount { get; private set; }

        /// <summary>Scene names of the build, by build index, as the build settings list them.</summary>
        public static readonly List<string> BuildScenes = new List<string>();
        /// <summary>Called after a scene load has cleared the old scene: the host builds the new one.</summary>
        public static Action<Scene> SceneLoaded;
        /// <summary>Errors the engine would log (exceptions in the game's methods included).</summary>
        public static readonly List<string> Errors = new List<string>();

        internal class Timer { public MonoBehaviour owner; public string method; public float due; }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) g.destroyed = true;
            objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); prefabs.Clear(); tickers.Clear(); Errors.Clear();
            BuildScenes.Clear();
            SceneLoaded = null; pendingScene = null; pendingIndex = -1; FrameCount = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Screen.Reset(); Application.Reset();
            SceneManager.active = new Scene("", -1);
            Random.seed = 1;
            Social.Reset(); Analytics.Analytics.Events.Clear(); AndroidJavaObject.Calls.Clear();
            Resets?.Invoke();
        }

        /// <summary>Opens a scene as the engine does at start: objects built by <paramref name="build"/> wake after it.</summary>
        public static void Open(string sceneName, Action build = null)
        {
            SceneManager.active = new Scene(sceneName, SceneIndex(sceneName));
            Build(build);
        }

        /// <summary>Builds objects as one load: their Awake and OnEnable run once all are made.</summary>
        public static void Build(Action build)
        {
            if (build == null) return;
            var outer = deferredWakes;
            deferredWakes = new List<Component>();
            try { build(); }
            finally
            {
                var wakes = deferredWakes;
                deferredWakes = outer;
                foreach (Component c in wakes) if (c.gameObject.Live()) Wake(c);
            }
        }

        /// <summary>Registers a prefab under its Resources path; it becomes an asset and gets no life cycle.</summary>
        public static GameObject Prefab(string path, GameObject prefab)
        {
            prefab.isAsset = true;
            if (path != null) prefabs[path] = prefab;
            return prefab;
        }

        internal static void AddTicker(Func<bool> tick) { tickers.Add(tick); }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        public static void Frame()
        {
            FrameCount++;
            StartPending();
            Time.Advance(FrameTime);
            while (Time.fixedTime + FrameTime <= Time.time + 1e-5f)
            {
                Time.fixedTime += FrameTime;
                Time.inFixed = true;
                Broadcast("FixedUpdate");
                Time.inFixed = false;
                Resume(c => c.waitFor is WaitForFixedUpdate);
            }
            foreach (Timer t in invokes.ToArray())
            {
                if (Time.time + 1e-5f < t.due || !invokes.Contains(t)) continue;
                invokes.Remove(t);
                if (t.owner.IsAlive()) Call(t.owner, t.method, null, false);
            }
            Broadcast("Update");
            Resume(c => c.waitFor == null ? c.waitFrame < FrameCount
                : c.waitFor is WaitForSeconds ? Time.time + 1e-5f >= c.waitUntil
                : c.waitFor is WaitForSecondsRealtime ? Time.unscaledTime + 1e-5f >= c.waitUntil
                : c.waitFor is Coroutine inner ? inner.done
                : !(c.waitFor is WaitForFixedUpdate || c.waitFor is WaitForEndOfFrame));
            Broadcast("LateUpdate");
            foreach (Func<bool> tick in tickers.ToArray()) if (!tick()) tickers.Remove(tick);
            Broadcast("OnPostRender");
            Resume(c => c.waitFor is WaitForEndOfFrame);
            FlushDestroys();
            if (pendingScene != null || pendingIndex >= 0) LoadPending();
            Input.EndFrame();
        }

        static void StartPending()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.started || !b.awoken || !b.enabled || !b.gameObject.Live()) continue;
                    b.started = any = true;
                    Call(b, "Start", null, false);
                }
                if (!any) return;
            }
        }

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.started && b.gameObject.Live() && !b.destroyed) Call(b, method, null, false);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed && !g.IsAsset()) yield return g;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in SceneObjects())
                if (g.activeInHierarchy) foreach (Component c in g.components) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.routines.ToArray())
                    if (!c.done && ready(c)) Step(c);
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Log(e); more = false; }
            if (!more) { c.Stop(); return; }
            object w = c.routine.Current;
            if (w is IEnumerator nested) w = c.owner.StartCoroutine(nested);
            c.waitFor = w;
            c.waitFrame = FrameCount;
            if (w is WaitForSeconds s) c.waitUntil = Time.time + s.seconds;
            if (w is WaitForSecondsRealtime r) c.waitUntil = Time.unscaledTime + r.seconds;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a method by name as the engine does; false when the object has none.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value, bool passValue)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine && (name == "Start" || name == "Awake" || passValue)) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Log(e.InnerException); }
            return true;
        }

        static void Log(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }

        internal static void Wake(Component c)
        {
            if (deferredWakes != null) { deferredWakes.Add(c); return; }
            if (!(c is MonoBehaviour b) || b.awoken || c.destroyed) return;
            b.awoken = true;
            Call(b, "Awake", null, false);
            if (b.enabled && b.gameObject.Live()) Call(b, "OnEnable", null, false);
        }

        internal static void WakeHierarchy(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable", null, false);
            }
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.active) WakeHierarchy(child.gameObject);
        }

        internal static void SleepHierarchy(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && b.awoken)
                {
                    b.StopAllCoroutines();
                    if (b.enabled) Call(b, "OnDisable", null, false);
                }
            foreach (Transform child in g.transform.children.ToArray()) SleepHierarchy(child.gameObject);
        }

        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                if (g.Live()) SleepHierarchy(g);
                foreach (Component c in g.components.ToArray()) DestroyComponent(c);
                g.destroyed = true;
                g.transform.SetParentKeepLocal(null);
                objects.Remove(g);
            }
            else if (o is Component c) { if (c.gameObject.Live() && c is MonoBehaviour b && b.enabled) Call(b, "OnDisable", null, false); DestroyComponent(c); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                b.StopAllCoroutines();
                invokes.RemoveAll(t => t.owner == b);
                if (b.awoken) Call(b, "OnDestroy", null, false);
            }
            c.destroyed = true;
        }

        // Build indices past the listed scenes are levels, named "Level" and their index.
        static int SceneIndex(string name)
        {
            if (BuildScenes.Contains(name)) return BuildScenes.IndexOf(name);
            return name.StartsWith("Level") && int.TryParse(name.Substring(5), out int n) ? n : -1;
        }

        static void LoadPending()
        {
            string name = pendingScene ?? (pendingIndex < BuildScenes.Count ? BuildScenes[pendingIndex] : "Level" + pendingIndex);
            int index = pendingScene != null ? SceneIndex(pendingScene) : pendingIndex;
            pendingScene = null; pendingIndex = -1;
            foreach (GameObject g in SceneObjects())
                if (g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            invokes.RemoveAll(t => t.owner.destroyed);
            SceneManager.active = new Scene(name, index);
            Scene scene = SceneManager.active;
            Build(() => SceneLoaded?.Invoke(scene));
        }

        // Instantiate: copies a game object with its children and components; references that lead
        // inside the copied hierarchy point at the copies. Script fields copy as the engine
        // serializes them (public fields of plain, engine or list types); engine components copy whole.
        internal static Object Clone(Object original, Transform parent)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Component comp)
            {
                GameObject copy = (GameObject)Clone(comp.gameObject, parent);
                int index = comp.gameObject.components.IndexOf(comp);
                return copy.components[index];
            }
            if (!(original is GameObject source))
            {
                // The copy here shares any arrays, lists or other objects that its fields
                // reference with the original, and it keeps the original's name. Unity copies
                // serialized data into the new object and adds "(Clone)" to its name.
                var m = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                return m;
            }
            var map = new Dictionary<Object, Object>();
            GameObject result = null;
            Build(() =>
            {
                result = CopyTree(source, map);
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                result.name = source.name + "(Clone)";
                if (parent != null) result.transform.SetParentKeepLocal(parent);
                else result.transform.SetParentKeepLocal(null);
                foreach (var pair in map) if (pair.Value is Component c) Wake(c);
            });
            return result;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { active = source.active, tag = source.tag };
            map[source] = copy;
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            copy.transform.CopyLocal(source.transform);
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var nc = Create(c.GetType());
                copy.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only public fields of scripts are copied here; Unity also copies private
                    // fields marked with SerializeField, which in this stub keep whatever the new
                    // instance was made with.
                    if (!engine && (!f.IsPublic || f.IsNotSerialized || f.IsInitOnly)) continue;
                    if (!engine && !Serialized(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        /// <summary>Makes a script as the engine does: serialized arrays, lists and strings are never null.</summary>
        internal static Component Create(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            if (type.Assembly == typeof(Host).Assembly) return c;
            for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // Unity also fills null fields of plain classes marked Serializable with new
                    // instances. This stub fills only arrays, strings and generic types, so such a
                    // field is left null.
                    if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null || !Serialized(f.FieldType)) continue;
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsGenericType) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            return c;
        }

        static bool Serialized(Type t)
        {
            if (t.IsArray) return Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            // Fields whose type is a plain class marked Serializable count as not serialized here,
            // so Instantiate skips them. Unity serializes them and copies their contents.
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : value;
            if (value is Array a)
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                return na;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) nl.Add(Remap(item, map));
                return nl;
            }
            return value;
        }
    }
}
