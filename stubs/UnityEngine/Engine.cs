// The engine stand-in's scene and frame loop; not Unity. It keeps the open scene's objects, wakes,
// starts and updates scripts, delivers OnMouseDown, then OnTriggerEnter where a trigger's box and
// another collider's box start to overlap, runs invokes, coroutines, animation clocks and
// tweens, then destroys objects and loads scenes at the end of the frame. The host
// (examples/Player) steps it and feeds it input.
using System;
using System.Collections;
using System.Collections.Generic;
using StackTrace = System.Diagnostics.StackTrace;
using Debug = UnityEngine.Debug;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances time by exactly this amount, and Time.time is FrameCount times it.
        /// In Unity, frame time follows the real frame rate.
        /// </summary>
        public const float DeltaTime = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingScene;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Where Debug.Log lines and script exceptions go.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Called with the name and build index of each scene loaded.</summary>
        public static Action<string, int> SceneLoaded;
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        public static readonly List<string> BuildList = new List<string>();
        public static string SceneName = "Scene";
        public static int SceneIndex;
        public static bool QuitRequested;
        public static int FrameCount { get; private set; }
        public static bool InFrame { get; private set; }
        public static Vector3 MousePosition;
        internal static readonly bool[] ButtonDown = new bool[3];

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Empties the scene and every engine-wide state, as a fresh start of the player.</summary>
        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            foreach (var go in objects.ToArray()) DestroyTree(go);
            foreach (var asset in Assets.Values) asset.destroyed = true;
            objects.Clear(); scripts.Clear(); routines.Clear(); invokes.Clear(); tweens.Clear(); doomed.Clear(); touching.Clear();
            Assets.Clear(); BuildList.Clear(); PlayerPrefs.values.Clear();
            pendingScene = null; SceneName = "Scene"; SceneIndex = 0; QuitRequested = false;
            FrameCount = 0; Time.time = 0; MousePosition = Vector3.zero; Cursor.visible = true;
            Array.Clear(ButtonDown, 0, 3);
        }

        public static void Press(int button) => ButtonDown[button] = true;

        /// <summary>One frame; <paramref name="input"/> runs where Unity delivers UI events.</summary>
        public static void Frame(Action input = null)
        {
            InFrame = true;
            FrameCount++;
            Time.time = FrameCount * DeltaTime;
            foreach (var s in scripts.ToArray()) if (!s.awoken && Live(s)) Wake(s);
            foreach (var s in scripts.ToArray())
                if (s.awoken && !s.started && s.enabled && Live(s)) { s.started = true; Call(s, "Start"); }
            if (ButtonDown[0] && Camera.main is Camera cam && Physics.Raycast(cam.ScreenPointToRay(MousePosition), out var hit))
                foreach (MonoBehaviour s in hit.collider.gameObject.GetComponents(typeof(MonoBehaviour))) Call(s, "OnMouseDown");
            if (input != null) Guard(input);
            foreach (var s in scripts.ToArray()) if (s.started && s.enabled && Live(s)) Call(s, "Update");
            // Triggers run after Update here, while Unity sends them in the physics step before
            // Update. Here no Rigidbody is required and only OnTriggerEnter is sent; Unity needs a
            // Rigidbody on one of the pair and also sends OnTriggerStay and OnTriggerExit.
            RunTriggers();
            RunInvokes();
            RunRoutines();
            // As in Unity, an Animation stops when its object is deactivated.
            foreach (var a in SceneComponents<Animation>().ToArray()) if (a.gameObject.activeInHierarchy) a.Tick(DeltaTime); else a.Stop();
            RunTweens();
            foreach (var o in doomed.ToArray())
                if (o is GameObject go) DestroyTree(go); else if (o is Component c) DestroyComponent(c);
            doomed.Clear();
            if (pendingScene != null) LoadNow();
            Array.Clear(ButtonDown, 0, 3);
            InFrame = false;
        }

        /// <summary>OnTriggerEnter on both objects, each given the other's collider, for each enabled
        /// trigger and other enabled collider whose boxes overlap now and did not in the last frame.</summary>
        static void RunTriggers()
        {
            var live = SceneComponents<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in live.Where(c => c.isTrigger))
                foreach (var other in live)
                {
                    if (other.gameObject == trigger.gameObject || now.Contains((other, trigger)) || !Physics.Overlap(trigger, other)) continue;
                    now.Add((trigger, other));
                    if (touching.Contains((trigger, other)) || touching.Contains((other, trigger))) continue;
                    foreach (MonoBehaviour s in trigger.gameObject.GetComponents(typeof(MonoBehaviour))) Call(s, "OnTriggerEnter", new object[] { other });
                    foreach (MonoBehaviour s in other.gameObject.GetComponents(typeof(MonoBehaviour))) Call(s, "OnTriggerEnter", new object[] { trigger });
                }
            touching = now;
        }

        static bool Live(MonoBehaviour s) => !s.destroyed && s.gameObject.inScene && s.gameObject.activeInHierarchy && !doomed.Contains(s.gameObject);

        static void Wake(MonoBehaviour s)
        {
            s.awoken = true;
            Call(s, "Awake");
        }

        internal static IEnumerable<T> SceneComponents<T>() => objects.SelectMany(go => go.components.OfType<T>());

        // ----- objects -----

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c is not MonoBehaviour s) return;
            if (c.GetType().Assembly != typeof(Engine).Assembly) SerializedDefaults(c);
            scripts.Add(s);
            // Outside a frame, Awake waits until the next Frame. Unity calls Awake during
            // AddComponent on an active object, and at once when an object is activated.
            if (InFrame && Live(s)) Wake(s);
        }

        internal static void Activated(GameObject go)
        {
            if (!InFrame) return;
            foreach (var s in scripts.ToArray())
                if (!s.awoken && Live(s) && IsUnder(s.gameObject, go)) Wake(s);
        }

        static bool IsUnder(GameObject go, GameObject root)
        {
            for (var t = go.transform; t is not null; t = t.parent) if (t.gameObject == root) return true;
            return false;
        }

        internal static void Destroy(Object obj)
        {
            if (obj is not null && !doomed.Contains(obj)) doomed.Add(obj);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            go.inScene = false;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour s) scripts.Remove(s);
            if (c is not Transform) c.gameObject.components.Remove(c);
        }

        internal static void Keep(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go is not null) go.kept = true;
        }

        /// <summary>Takes an object and its children out of the scene, to be used as the asset that
        /// Resources.Load returns.</summary>
        public static void MakeAsset(string resource, GameObject go)
        {
            go.transform.SetParent(null);
            foreach (var o in Tree(go)) { o.inScene = false; objects.Remove(o); }
            Assets[resource] = go;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        /// <summary>GameObject.Find: active objects only; "a/b" matches a child b of an object a.</summary>
        internal static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var go in objects)
            {
                if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                var t = go.transform.parent;
                int i = parts.Length - 2;
                for (; i >= 0 && t is not null && t.name == parts[i]; i--) t = t.parent;
                if (i < 0 && (!path.StartsWith("/") || t is null)) return go;
            }
            return null;
        }

        /// <summary>Instantiate: copies the object with its children and components, and points the
        /// copies' references to objects inside the original at their copies.</summary>
        internal static Object Copy(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var added = new List<Component>();
            var root = CopyTree(source, null, map, added);
            root.name += "(Clone)";
            foreach (var c in added)
                for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
                        else if (f.GetValue(c) is Object[] array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                        {
                            var mapped = (Object[])array.Clone();
                            for (int i = 0; i < mapped.Length; i++)
                                if (mapped[i] is not null && map.TryGetValue(mapped[i], out var m)) mapped[i] = m;
                            f.SetValue(c, mapped);
                        }
                    }
            foreach (var c in added) Added(c);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> added)
        {
            var dst = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            var t = dst.transform;
            t.position = src.transform.position; t.localScale = src.transform.localScale; t.eulerAngles = src.transform.eulerAngles;
            if (t is RectTransform rt && src.transform is RectTransform sr) { rt.pivot = sr.pivot; rt.sizeDelta = sr.sizeDelta; }
            if (parent is not null) { t.parentTransform = parent; parent.children.Add(t); }
            if (!src.activeSelf) dst.SetActive(false);
            map[src] = dst;
            map[src.transform] = t;
            foreach (var comp in src.components.Skip(1))
            {
                var c = comp.GetType().Assembly == typeof(Engine).Assembly ? (Component)comp.Clone() : CopySerialized(comp);
                c.AfterClone();
                dst.Attach(c);
                map[comp] = c;
                added.Add(c);
            }
            foreach (var child in src.transform.children) CopyTree(child.gameObject, t, map, added);
            return dst;
        }

        /// <summary>Serialized arrays, lists and strings of a script are never null in Unity: they
        /// start empty.</summary>
        static void SerializedDefaults(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()).Where(f => f.GetValue(c) is null))
            {
                var t = f.FieldType;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
        }

        /// <summary>A script copy is a new instance with its serialized fields (public or
        /// [SerializeField]) copied; the rest keep their initial values, as in Unity.</summary>
        static Component CopySerialized(Component comp)
        {
            var c = (Component)Activator.CreateInstance(comp.GetType(), true);
            foreach (var f in SerializedFields(comp.GetType())) f.SetValue(c, f.GetValue(comp));
            ((Behaviour)c).enabled = ((Behaviour)comp).enabled;
            return c;
        }

        // ----- scenes -----

        internal static void LoadScene(string name)
        {
            if (BuildList.Count > 0 && !BuildList.Contains(name))
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else
                pendingScene = name;
        }

        /// <summary>
        /// Loading only destroys the unkept root objects and renames the scene. Unlike Unity, no
        /// objects of the new scene are created here; any new objects come from SceneLoaded.
        /// </summary>
        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var go in objects.ToArray())
                if (go.transform.parent is null && !go.kept && !go.destroyed) DestroyTree(go);
            SceneName = name;
            SceneIndex = BuildList.IndexOf(name);
            SceneLoaded?.Invoke(name, SceneIndex);
        }

        // ----- calls, invokes, coroutines -----

        /// <summary>Calls a script's method by name (private ones too); false when it has none.</summary>
        internal static bool Call(MonoBehaviour s, string method, object[] args = null)
        {
            args ??= Array.Empty<object>();
            var key = (s.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var type = s.GetType(); m is null && type != null; type = type.BaseType)
                    m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m is null) return false;
            Guard(() => m.Invoke(s, args));
            return true;
        }

        /// <summary>Runs script code; an exception is printed the way Unity's console prints it.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e is TargetInvocationException { InnerException: { } inner } ? inner : e); }
        }

        static void Report(Exception e)
        {
            var frame = new StackTrace(e).GetFrames().Select(f => f.GetMethod())
                .FirstOrDefault(m => m?.DeclaringType != null && m.DeclaringType.Assembly != typeof(Engine).Assembly && !(m.DeclaringType.Namespace ?? "").StartsWith("System"));
            // Only the first script method found in the stack is printed, where Unity's console
            // shows the whole stack trace.
            Output(e.GetType().Name + ": " + e.Message + (frame is null ? "" : "\n" + frame.DeclaringType.Name + "." + frame.Name + " ()"));
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((Time.time + time, owner, method));

        /// <summary>Drops the owner's pending invokes: all of them, or those of one method.</summary>
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == owner && (method is null || i.method == method));

        static void RunInvokes()
        {
            foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-4f).ToArray())
            {
                invokes.Remove(inv);
                if (inv.owner && !Call(inv.owner, inv.method))
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Func<bool> ready;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static bool Advance(Routine r)
        {
            bool more = false;
            Guard(() => more = r.body.MoveNext());
            if (!more) return false;
            float start = Time.time;
            int frame = FrameCount;
            r.ready = r.body.Current switch
            {
                WaitForSeconds w => () => Time.time + 1e-4f >= start + w.seconds,
                WWW www => () => www.isDone,
                _ => () => FrameCount > frame,
            };
            return true;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.ready() && !Advance(r)) routines.Remove(r);
            }
        }

        // ----- tweens (DOTween, iTween) -----

        sealed class Tween
        {
            public Object target;
            public string kind;
            public float elapsed, duration;
            public Action<float> apply;
        }

        /// <summary>A tween over frames; a new one of the same kind on the same target replaces the old.</summary>
        internal static void AddTween(Object target, string kind, float duration, Action<float> apply)
        {
            tweens.RemoveAll(t => t.target == target && t.kind == kind);
            tweens.Add(new Tween { target = target, kind = kind, duration = duration, apply = apply });
        }

        static void RunTweens()
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.target) { tweens.Remove(t); continue; }
                t.elapsed += DeltaTime;
                bool done = t.elapsed >= t.duration - 1e-4f;
                t.apply(done ? 1 : t.elapsed / t.duration);
                if (done) tweens.Remove(t);
            }
        }
    }
}
