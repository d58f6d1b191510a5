// Stand-in for the Unity player loop: frames (Awake, Start, FixedUpdate with 2D physics, Update,
// coroutines, Invoke, end of frame), Destroy, Instantiate's deep clone, scene loading from the
// host's scene table and the blank placeholders a scene file would otherwise supply. The host
// program in example/ drives it through the public members below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> building;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        static List<Object> pendingDestroys = new List<Object>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static AsyncOperation pendingLoad;
        static float fixedTime;
        static int frame;
        internal static Vector3 mousePosition;
        internal static bool mouseHeld, mouseDown, mouseUp;
        static bool nextHeld;

        /// <summary>Scene name to the builder that creates its objects (the host's scene table).</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Prefabs that Resources.Load finds by path.</summary>
        public static Dictionary<string, GameObject> Resources = new Dictionary<string, GameObject>();
        public static TextWriter Out = Console.Out;
        public static int ScreenWidth = 1920, ScreenHeight = 1080;
        public static bool Reachable;
        public static bool QuitRequested;
        public static IEnumerable<GameObject> SceneObjects { get { return objects.ToList(); } }

        /// <summary>Destroys every object and starts the clock and PlayerPrefs again.</summary>
        public static void Reset(string prefsFile)
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            timedDestroys.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            frame = 0;
            fixedTime = 0;
            nextHeld = mouseHeld = mouseDown = mouseUp = false;
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            PlayerPrefs.Load(prefsFile);
        }

        /// <summary>Sets where the mouse is and whether its button is held from the next frame on.</summary>
        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            nextHeld = held;
        }

        public static void Frame()
        {
            frame++;
            // Every frame advances the clocks by a fixed 1/60 of a second, scaled by timeScale for
            // Time.time. Unity measures the real time since the last frame instead, so here
            // Time.time and realtimeSinceStartup depend only on how many frames have run.
            float dt = 1f / 60f;
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            mouseDown = nextHeld && !mouseHeld;
            mouseUp = !nextHeld && mouseHeld;
            mouseHeld = nextHeld;

            List<Behaviour> live = Live();
            foreach (Behaviour b in live)
            {
                var mb = b as MonoBehaviour;
                if (mb != null && !mb.started && IsLive(mb)) { mb.started = true; Call(mb, "Start"); }
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Physics2D.Step(Time.fixedDeltaTime);
                foreach (Behaviour b in Live()) if (IsLive(b)) Call(b, "FixedUpdate");
            }
            foreach (Behaviour b in live) if (IsLive(b) && (!(b is MonoBehaviour) || ((MonoBehaviour)b).started)) Call(b, "Update");

            foreach (Coroutine c in coroutines.ToList())
                if (Alive(c) && !c.endOfFrame && Ready(c)) Step(c);
            foreach (var inv in invokes.ToList())
            {
                if (inv.Key.destroyed) invokes.Remove(inv);
                else if (Time.time >= inv.Value.Value) { invokes.Remove(inv); Call(inv.Key, inv.Value.Key); }
            }
            foreach (Coroutine c in coroutines.ToList())
                if (Alive(c) && c.endOfFrame) { c.endOfFrame = false; Step(c); }
            coroutines.RemoveAll(c => c.done);

            foreach (var d in timedDestroys.ToList())
                if (Time.time >= d.Value) { timedDestroys.Remove(d); pendingDestroys.Add(d.Key); }
            foreach (Object o in pendingDestroys.ToList()) DestroyNow(o);
            pendingDestroys.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadNow(name);
                pendingLoad.isDone = true;
            }
        }

        static List<Behaviour> Live()
        {
            var list = new List<Behaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is Behaviour b) list.Add(b);
            return list;
        }

        static bool IsLive(Behaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static AsyncOperation RequestScene(string name)
        {
            pendingScene = name;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        static void LoadNow(string name)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Out.WriteLine("Scene '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.kept) DestroyNow(go);
            Out.WriteLine("[scene] " + name);
            building = new List<Component>();
            build();
            for (int i = 0; i < building.Count; i++) FillPlaceholders(building[i]);
            List<Component> built = building;
            building = null;
            foreach (Component c in built)
                if (!c.gameObject.isPrefab && c.gameObject.activeInHierarchy) WakeComponent(c);
        }

        // ---- objects ----

        internal static GameObject NewChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        static bool IsStubType(Type t)
        {
            return (t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("DG"))) || t == typeof(GUIAnimFREE);
        }

        /// <summary>Stand-in component types that GetComponent adds blank when missing.</summary>
        internal static bool IsBlankable(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && IsStubType(t)
                && !typeof(Collider2D).IsAssignableFrom(t) && t != typeof(Transform);
        }

        static void FillPlaceholders(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized) continue;
                    Type ft = f.FieldType;
                    object value = f.GetValue(c);
                    if (value != null && !(value is Object && !(Object)value)) continue;
                    if (ft == typeof(GameObject)) f.SetValue(c, NewChild(c.gameObject, f.Name));
                    else if (IsBlankable(ft)) f.SetValue(c, NewChild(c.gameObject, f.Name).AddComponent(ft));
                    else if (typeof(Object).IsAssignableFrom(ft) && IsStubType(ft) && !typeof(Component).IsAssignableFrom(ft))
                    {
                        var asset = (Object)Activator.CreateInstance(ft, true);
                        asset.name = f.Name;
                        f.SetValue(c, asset);
                    }
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                }
            }
        }

        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            return root;
        }

        static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(s.name);
            g.tag = s.tag;
            g.layer = s.layer;
            g.activeSelfValue = s.activeSelfValue;
            if (parent != null)
            {
                g.transform.parentValue = parent;
                parent.children.Add(g.transform);
            }
            g.transform.local = s.transform.local;
            g.transform.rotationValue = s.transform.rotationValue;
            g.transform.localScale = s.transform.localScale;
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in s.transform.children.ToList()) CloneTree(child.gameObject, g.transform, map, pairs);
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool all = IsStubType(t) || !typeof(Component).IsAssignableFrom(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!all && !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (v.GetType().IsSerializable && v.GetType().Namespace != "System")
            {
                object copy = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        internal static void Wake(GameObject go)
        {
            if (building != null || go.isPrefab || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) WakeComponent(c);
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void WakeComponent(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            // Only Awake is sent here. Unity also calls OnEnable right after Awake for an enabled
            // behaviour, and this stub never sends it.
            Call(c, "Awake");
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (t > 0) timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else pendingDestroys.Add(obj);
        }

        /// <summary>
        /// Removal sends neither OnDisable nor OnDestroy, which Unity calls on the scripts of a
        /// destroyed object.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                // Destroying a Transform is silently ignored here, where Unity refuses it with a
                // logged error.
                if (c is Transform) return;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
            objects.Remove(go);
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.FullName + "." + name + "/" + argc;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method when the component has it; an exception is logged, as Unity does.</summary>
        internal static bool Call(Component c, string method, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), method, args.Length);
            if (m == null) return false;
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        static void Report(Exception e)
        {
            // Only the exception type, its message and the first stack line are printed. Unity
            // logs the whole stack trace.
            string at = (e.StackTrace ?? string.Empty).Split('\n').FirstOrDefault() ?? string.Empty;
            Out.WriteLine(e.GetType().Name + ": " + e.Message + " " + at.Trim());
        }

        internal static void SendMessage(GameObject go, string method, object[] args)
        {
            bool found = false;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour) found |= Call(c, method, args) || (args.Length == 1 && Call(c, method));
            if (!found) Out.WriteLine("SendMessage " + method + " has no receiver!");
        }

        /// <summary>Sends a message to every active script, as the player does for pause and quit.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (Behaviour b in Live())
                if (b is MonoBehaviour && IsLive(b)) Call(b, method, args);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Out.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            Step(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine c in coroutines)
                if (!c.owner.gameObject.activeInHierarchy) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static bool Alive(Coroutine c)
        {
            if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
            return true;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                Report(e);
                c.done = true;
                return;
            }
            object wait = c.routine.Current;
            c.wait = wait;
            c.readyFrame = frame + 1;
            c.endOfFrame = wait is WaitForEndOfFrame;
            if (wait is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)wait).seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (frame < c.readyFrame) return false;
            if (c.wait is WaitForSeconds) return Time.time >= c.resumeTime;
            if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
            if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).isDone;
            if (c.wait is CustomYieldInstruction) return !((CustomYieldInstruction)c.wait).keepWaiting;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(owner, new KeyValuePair<string, float>(method, Time.time + time)));
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal bool done, endOfFrame;
        internal int readyFrame;
        internal float resumeTime;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
