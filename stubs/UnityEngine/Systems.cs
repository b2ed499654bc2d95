// Stand-in for Unity's engine services and built-in components: Time, Input, Cursor, Debug,
// PlayerPrefs, Resources, Application, Camera, Physics and the colliders (isTrigger), Renderer and Material,
// ParticleSystem, Animation, Animator, WWW and SceneManager. Not Unity: each does the plain thing
// that DESIGN.md lays out (orthographic camera along +z, box colliders, placeholder clips of 1 s).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Engine.DeltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetMouseButtonDown(int button) => Engine.ButtonDown[button];
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output(message?.ToString() ?? "Null");
        /// <summary>
        /// Goes to the same output as Log with no error marking, whereas Unity records it as an
        /// error entry.
        /// </summary>
        public static void LogError(object message) => Engine.Output(message?.ToString() ?? "Null");
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    /// <summary>Reads the asset table that the host fills.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Engine.Assets.TryGetValue(path, out var asset) ? asset : null;
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Orthographic along +z: a screen point is an offset from the camera's x and y.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first enabled camera on an active object and ignores tags, while Unity's
        /// Camera.main returns only a camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.SceneComponents<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);

        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(new Vector3(transform.position.x + p.x, transform.position.y + p.y, transform.position.z), new Vector3(0, 0, 1));

        public Vector3 WorldToScreenPoint(Vector3 w) => w - transform.position;
    }

    public static class Physics
    {
        static float At(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        /// <summary>Half the collider's box: its size times the object's scale.</summary>
        static Vector3 Half(Collider c)
        {
            var size = c.Size;
            var scale = c.transform.localScale;
            return new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) / 2;
        }

        /// <summary>Whether the two colliders' boxes overlap.</summary>
        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, h = Half(a) + Half(b);
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        /// <summary>The nearest enabled collider on an active object whose box the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Engine.SceneComponents<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                var half = Half(c);
                // Because near starts at 0, a ray whose origin is inside a box hits it at distance
                // 0, whereas Unity does not report a collider the ray starts inside; boxes stay
                // axis-aligned, as rotation is not read.
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = At(ray.origin, axis), d = At(ray.direction, axis);
                    float lo = At(c.transform.position, axis) - At(half, axis), hi = At(c.transform.position, axis) + At(half, axis);
                    if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) far = -1; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 Size => Vector3.one;
        public override string ToString() => GetType().Name + (isTrigger ? " trigger" : "") + (enabled ? "" : " (disabled)");
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size => size;
    }

    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class CharacterController : Collider { }

    public class Material
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        internal override void AfterClone() => material = new Material { mainTextureOffset = material.mainTextureOffset };
        public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)") + " offset " + material.mainTextureOffset;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, where Unity's non-looping system stops by itself.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => "ParticleSystem " + (isPlaying ? "playing" : "stopped");
    }

    public class AnimationState
    {
        internal bool playing;
        public float time { get; set; }
        public float length => 1f;
        public float normalizedTime => time / length;
    }

    /// <summary>Clips are blank placeholders of 1 s; any clip name plays.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string last;

        /// <summary>
        /// An unknown name makes a new state, whereas Unity gives null for a clip it lacks, and
        /// Play returns false there.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        public bool Play(string name)
        {
            Stop();
            var state = this[name];
            state.time = 0;
            state.playing = true;
            last = name;
            return true;
        }

        public void Stop()
        {
            foreach (var s in states.Values) s.playing = false;
        }

        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;
        public bool isPlaying => states.Values.Any(s => s.playing);

        internal void Tick(float dt)
        {
            foreach (var s in states.Values.Where(s => s.playing))
                if ((s.time += dt) >= s.length - 1e-4f) { s.playing = false; s.time = 0; }
        }

        internal override void AfterClone() { states = new Dictionary<string, AnimationState>(); last = null; }

        public override string ToString() => "Animation " + (isPlaying ? "playing " + last : last is null ? "idle" : "stopped (last " + last + ")");
    }

    /// <summary>Keeps the parameters that were set; triggers in the order they were set.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers { get; private set; } = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override void AfterClone() { bools = new Dictionary<string, bool>(); triggers = new List<string>(); }

        public override string ToString() =>
            "Animator triggers [" + string.Join(",", triggers) + "] bools {" + string.Join(",", bools.Select(b => b.Key + "=" + b.Value)) + "}";
    }

    /// <summary>An HTTP GET through HttpClient (which honours http_proxy); done once answered.</summary>
    public class WWW
    {
        public string text { get; } = "";
        public string error { get; }
        public bool isDone { get; }

        public WWW(string url)
        {
            // Blocks until the reply or a 10 s timeout, so isDone is true on return, unlike
            // Unity's WWW, which loads in the background.
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                using var response = client.GetAsync(url).GetAwaiter().GetResult();
                text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; the name must be in the build list.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName, buildIndex = Engine.SceneIndex };
    }
}
