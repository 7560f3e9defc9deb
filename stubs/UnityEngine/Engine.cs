// Stand-in for the Unity engine's player loop: the scene list, frames in simulated time (Awake,
// Start, Update, coroutines, Invoke, LateUpdate, OnGUI, OnDestroy), scene loading by build index,
// and the touch input that the example program feeds in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>The scenes in build order; Application.LoadLevel(i) builds BuildOrder[i].</summary>
        public static readonly List<Action> BuildOrder = new List<Action>();

        /// <summary>Every error logged and every exception a script threw since the last reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> DestroyQueue = new List<Object>();
        internal static readonly List<Coroutine> Routines = new List<Coroutine>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static double time;
        internal static int frame;
        internal static int loadedLevel;
        internal static int pendingLevel = -1;
        internal static bool constructing;
        static bool loading;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        /// <summary>The objects of the open scene and those kept across loads, in creation order.</summary>
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Objects.ToArray(); }
        }

        /// <summary>Drops every object, routine, input and time, and reads PlayerPrefs again from its file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects) MarkDestroyed(go);
            Objects.Clear();
            DestroyQueue.Clear();
            Routines.Clear();
            Invokes.Clear();
            Errors.Clear();
            time = 0;
            frame = 0;
            loadedLevel = 0;
            pendingLevel = -1;
            loading = false;
            Input.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Opens the scene at a build index now, as the player does at launch.</summary>
        public static void Open(int level)
        {
            pendingLevel = level;
            LoadPending();
        }

        /// <summary>Opens a scene that is outside the build order.</summary>
        public static void Open(Action scene)
        {
            Load(-1, scene);
        }

        /// <summary>Takes an object and its children out of the scene, to be kept as a prefab for Instantiate.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.isPrefab = true;
                Objects.Remove(t.gameObject);
            }
            return go;
        }

        /// <summary>Presses (down) or releases the touch at a screen point; the next frame sees it.</summary>
        public static void Touch(Vector3 screenPoint, bool down)
        {
            Input.mousePosition = screenPoint;
            if (down) Input.down = true;
            else Input.up = true;
        }

        public static void Run(float seconds)
        {
            double end = time + seconds - FrameTime / 2;
            do Frame(); while (time < end);
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && IsLive(b)) { b.started = true; Message(b, "Start"); }
            Broadcast("Update");
            foreach (Coroutine c in Routines.ToArray())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) Routines.Remove(c);
                else if (Routines.Contains(c) && c.steppedFrame < frame && c.resumeAt <= time + 1e-6) Step(c);
            }
            foreach (Invocation i in Invokes.Where(i => i.due <= time + 1e-6).ToArray())
            {
                Invokes.Remove(i);
                if (i.owner != null) Call(i.owner, FindMethod(i.owner.GetType(), i.method), null);
            }
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            Input.down = Input.up = false;
            foreach (Object o in DestroyQueue.ToArray()) DestroyNow(o);
            DestroyQueue.Clear();
            LoadPending();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(IsLive).ToArray();
        }

        static bool IsLive(MonoBehaviour b)
        {
            return b.enabled && b != null && b.gameObject.activeInHierarchy;
        }

        /// <summary>Sends a frame message to each started behaviour that is still enabled on an active object.</summary>
        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && IsLive(b)) Message(b, message);
        }

        static void LoadPending()
        {
            if (pendingLevel < 0) return;
            int level = pendingLevel;
            pendingLevel = -1;
            if (level >= BuildOrder.Count)
            {
                Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Load(level, BuildOrder[level]);
        }

        static void Load(int level, Action scene)
        {
            foreach (GameObject go in Objects.Where(go => go.transform.parent == null && !go.keptOnLoad).ToArray())
                DestroyNow(go);
            loadedLevel = level;
            loading = true;
            try { scene(); }
            finally { loading = false; }
            foreach (GameObject go in Objects.ToArray())
                if (go.transform.parent == null) Awaken(go);
        }

        static void DestroyNow(Object o)
        {
            if (o is Component c)
            {
                if (c.destroyed) return;
                if (c is MonoBehaviour mb && mb.awoken) Message(mb, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (mb.awoken) Message(mb, "OnDestroy");
            go.transform.parent = null;
            MarkDestroyed(go);
            Objects.Remove(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        /// <summary>Calls Awake on the components of an active object and its children that have not had it.</summary>
        internal static void Awaken(GameObject go)
        {
            if (loading || go.isPrefab || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken) { b.awoken = true; Message(b, "Awake"); }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { Routines.Remove(c); return; }
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        static void Message(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Call(b, m, null);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        /// <summary>The fields Unity's serializer would keep: public or [SerializeField], not static or [NonSerialized].</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                        yield return f;
        }

        /// <summary>Gives null [Serializable] class, array and list fields a new instance, as Unity's serializer does.</summary>
        internal static void FillSerializable(object target, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false))
                {
                    value = Activator.CreateInstance(t, true);
                    FillSerializable(value, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }
    }
}
