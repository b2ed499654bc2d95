// The host example: it does what Unity does for the scripts and no more. It builds a scene from
// typed commands (as loading a scene does), runs frames, and feeds mouse input and the calls that
// UI buttons and animation events make. Commands are listed in the README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace Player
{
    public sealed class Host
    {
        /// <summary>
        /// With these flags, set, show and send reach private and static members as well as public
        /// ones, so a script's private fields and private methods can be set, read and called.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// FindType searches only these two assemblies: the one holding MenuControl and the one
        /// holding GameObject. A component type that lives anywhere else gives a "no component
        /// type" error.
        /// </summary>
        static readonly Assembly[] Assemblies = { typeof(MenuControl).Assembly, typeof(GameObject).Assembly };
        readonly TextWriter output;

        public Host(TextWriter output)
        {
            this.output = output;
            // Reset also clears the previous SceneLoaded handler, so the handler set below is the
            // only one.
            Engine.Reset();
            Engine.Output = output.WriteLine;
            // LoadNow destroys every root object that is not kept, including the old camera. A
            // fresh Main Camera is therefore made after each load, or Camera.main would be missing
            // for click and for the scripts' raycasts.
            Engine.SceneLoaded = (name, index) =>
            {
                output.WriteLine("[scene] " + name + " (" + index + ")");
                MakeCamera();
            };
            MakeCamera();
        }

        static void MakeCamera()
        {
            var camera = new GameObject("Main Camera");
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
        }

        /// <summary>Runs commands until the input ends; false when the scripts quit.</summary>
        public bool Run(TextReader input)
        {
            string line;
            // Reading stops at the first command after which the scripts asked to quit; the rest
            // of the input is left unread.
            while ((line = input.ReadLine()) != null)
                if (!Execute(line)) return false;
            return true;
        }

        public bool Run(string script) => Run(new StringReader(script));

        /// <summary>
        /// The line loses its comment, then splits into words, where quoted text stays one word
        /// without its quotes. For example, set "My Obj" Text.text 1 gives set, My Obj, Text.text
        /// and 1. A failing command prints an error and does not stop the run.
        /// </summary>
        public bool Execute(string line)
        {
            // "#" starts a comment at the start of a word, so names such as "a#Tree" stay whole.
            line = Regex.Replace(line, @"(^|\s)#.*$", "").Trim();
            var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
            if (words.Length == 0) return true;
            try
            {
                Command(words, line);
            }
            catch (Exception e)
            {
                // Reflection wraps exceptions thrown by the invoked code, so the inner one is
                // printed to show the script's own message.
                output.WriteLine("error: " + (e is TargetInvocationException { InnerException: { } inner } ? inner : e).Message);
            }
            // Quitting is checked after every command, a failed one included.
            if (!Engine.QuitRequested) return true;
            output.WriteLine("[quit]");
            return false;
        }

        void Command(string[] w, string line)
        {
            switch (w[0])
            {
                case "scenes":
                    Need(w, 2);
                    // The first name becomes the open scene at index 0. A non-empty BuildList also
                    // makes Engine.LoadScene reject names that are not in it.
                    Engine.BuildList.Clear();
                    Engine.BuildList.AddRange(w.Skip(1));
                    Engine.SceneName = w[1];
                    Engine.SceneIndex = 0;
                    break;
                case "go":
                    Need(w, 2);
                    // Make reuses an object that already exists, so go on an existing path only
                    // moves it. The position is set only when all three numbers are given.
                    var made = Make(w[1]);
                    if (w.Length >= 5) made.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                    break;
                case "add":
                    Need(w, 3);
                    (Lookup(w[1]) ?? Make(w[1])).AddComponent(FindType(w[2]));
                    break;
                case "set":
                    Need(w, 4);
                    var (target, member) = Member(Find(w[1]), w[2]);
                    // The value is cut from the whole line, not from the words, so spaces inside
                    // it survive. For example, set Box Text.text "Hello there" yields Hello there,
                    // while the words would split it in two.
                    var raw = Regex.Match(line, @"^\S+\s+(""[^""]*""|\S+)\s+\S+\s+(.*)$").Groups[2].Value.Trim('"');
                    if (member is FieldInfo f) f.SetValue(target, Convert(raw, f.FieldType));
                    else ((PropertyInfo)member).SetValue(target, Convert(raw, ((PropertyInfo)member).PropertyType));
                    break;
                case "prefab":
                    Need(w, 3);
                    Engine.MakeAsset(w[1], Find(w[2]));
                    break;
                case "click":
                    Need(w, 2);
                    // The mouse is placed at the object's screen point through Camera.main, and
                    // one frame runs with the button down. The engine raycasts from that point for
                    // OnMouseDown, so the object needs a collider on that ray. Frame clears the
                    // button at its end.
                    Engine.MousePosition = Camera.main.WorldToScreenPoint(Find(w[1]).transform.position);
                    Engine.Press(w.Length > 2 ? int.Parse(w[2]) : 0);
                    Engine.Frame();
                    break;
                case "send":
                    Need(w, 3);
                    // Words after the method are joined with single spaces. A missing argument is
                    // passed on as null and chooses a method without parameters.
                    Send(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                    break;
                case "wait":
                    Need(w, 2);
                    // Seconds become frames of Engine.DeltaTime, so wait 1 runs 50 frames. The
                    // loop stops early once a script requests quit.
                    for (int i = (int)Math.Round(Number(w[1]) / Engine.DeltaTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                    break;
                case "show":
                    Need(w, 2);
                    Show(Find(w[1]), w.Length > 2 ? w[2] : null);
                    break;
                default:
                    throw new ArgumentException("unknown command '" + w[0] + "'");
            }
        }

        /// <summary>
        /// The count includes the command word itself: Need(w, 3) reports that the command needs 2
        /// arguments.
        /// </summary>
        static void Need(string[] w, int count)
        {
            if (w.Length < count) throw new ArgumentException("'" + w[0] + "' needs " + (count - 1) + " argument(s)");
        }

        /// <summary>
        /// Invariant culture means "1.5" parses the same under any system locale.
        /// </summary>
        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        // ----- objects and types -----

        /// <summary>The object at a path from a root, else one whose name is the whole text, else
        /// one whose path ends with it; inactive objects too.</summary>
        public static GameObject Lookup(string path)
        {
            // Engine.Objects holds only scene objects, so an object turned into a prefab asset can
            // no longer be found. The order decides ties: Canvas/Panel/Text first matches a full
            // root path, then an object named exactly that, then any path ending in
            // /Canvas/Panel/Text.
            var parts = path.Split('/');
            return Engine.Objects.FirstOrDefault(go => PathOf(go) == path)
                ?? Engine.Objects.FirstOrDefault(go => go.name == path)
                ?? Engine.Objects.FirstOrDefault(go => PathOf(go).EndsWith("/" + path));
        }

        /// <summary>
        /// Names are joined from the root down, e.g. Canvas/Panel/Text for Text under Panel under
        /// Canvas.
        /// </summary>
        static string PathOf(GameObject go) => go.transform.parent is null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

        static GameObject Find(string path) => Lookup(path) ?? throw new ArgumentException("no object '" + path + "'");

        /// <summary>Creates the objects along a path that don't exist yet.</summary>
        static GameObject Make(string path)
        {
            GameObject current = null;
            foreach (var part in path.Split('/'))
            {
                var next = current is null
                    ? Engine.Objects.FirstOrDefault(go => go.transform.parent is null && go.name == part)
                    : current.transform.Find(part)?.gameObject;
                if (next is null)
                {
                    next = new GameObject(part);
                    if (current is not null) next.transform.SetParent(current.transform);
                }
                current = next;
            }
            return current;
        }

        /// <summary>
        /// The match is on the simple type name only; the first Component type found in the two
        /// assemblies wins.
        /// </summary>
        static Type FindType(string name) =>
            Assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("no component type '" + name + "'");

        static (object, MemberInfo) Member(GameObject go, string typeAndField)
        {
            // The split is at the last dot and FindType compares simple names, so the type part
            // must have no namespace.
            int dot = typeAndField.LastIndexOf('.');
            if (dot < 0) throw new ArgumentException("write the member as TYPE.FIELD");
            var type = FindType(typeAndField.Substring(0, dot));
            var name = typeAndField.Substring(dot + 1);
            var component = go.GetComponent(type) ?? throw new ArgumentException("no " + type.Name + " on '" + go.name + "'");
            // Each class from the component's type up its base chain is searched for members it
            // declares itself, so a private field of a base class is found. At each level a field
            // wins over a property.
            for (var t = type; t != null; t = t.BaseType)
            {
                var member = (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                if (member != null) return (component, member);
            }
            throw new ArgumentException("no member '" + name + "' in " + type.Name);
        }

        /// <summary>Turns the text of a command into a value of the type a field or parameter has.</summary>
        static object Convert(string raw, Type type)
        {
            // The order of tests matters. The cases before the null check also receive a missing
            // argument; every case after it needs text.
            if (type == typeof(string)) return raw;
            if (type == typeof(bool)) return bool.Parse(raw);
            if (type.IsEnum) return Enum.Parse(type, raw, true);
            if (type.IsPrimitive) return System.Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                // Missing parts become zero: "1,2" gives (1,2,0) for a Vector3.
                var n = raw.Split(',').Select(Number).Concat(new[] { 0f, 0f }).ToArray();
                return type == typeof(Vector3) ? new Vector3(n[0], n[1], n[2]) : new Vector2(n[0], n[1]);
            }
            if (type == typeof(Sprite)) return new Sprite(raw);
            if (typeof(BaseEventData).IsAssignableFrom(type))
                return new PointerEventData { button = raw is null ? default : Enum.Parse<PointerEventData.InputButton>(raw, true) };
            if (raw is null) throw new ArgumentException("an argument of type " + type.Name + " is needed");
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                // Blank entries are dropped and each item is converted by this same method. For
                // example, "A, B" for a GameObject[] finds or creates A and B. A List<T> is built
                // from the resulting typed array.
                var items = raw.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(s => Convert(s, element)).ToArray();
                var array = Array.CreateInstance(element, items.Length);
                Array.Copy(items, array, items.Length);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            // Any other text is taken as an object reference. An unknown name creates an empty
            // object, and a component type is fetched from that object or added to it.
            var go = Lookup(raw) ?? Make(raw);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            if (typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type) ?? go.AddComponent(type);
            throw new ArgumentException("can't make a " + type.Name + " from '" + raw + "'");
        }

        // ----- input and output -----

        /// <summary>What a UI button's On Click or an animation event does: calls the method on the
        /// object's scripts within one frame. A method of the GameObject itself (SetActive) runs at
        /// once, so that a scene can be built with objects inactive from its start.</summary>
        void Send(GameObject go, string method, string arg)
        {
            // Matches from all scripts are gathered first. The GameObject's own method is used
            // only when no script has one. Arguments are converted before the frame, so a
            // conversion error stops the command without running a frame.
            var calls = new List<(object, MethodInfo)>();
            foreach (var script in go.GetComponents(typeof(MonoBehaviour)))
            {
                var m = Method(script.GetType(), method, arg);
                if (m != null) calls.Add((script, m));
            }
            if (calls.Count == 0 && Method(typeof(GameObject), method, arg) is MethodInfo own)
            {
                own.Invoke(go, own.GetParameters().Select(p => Convert(arg, p.ParameterType)).ToArray());
                return;
            }
            if (calls.Count == 0) throw new ArgumentException("no method '" + method + "' on '" + go.name + "'");
            var args = calls.Select(c => c.Item2.GetParameters().Select(p => Convert(arg, p.ParameterType)).ToArray()).ToArray();
            Engine.Frame(() =>
            {
                for (int i = 0; i < calls.Count; i++)
                {
                    var (target, m) = calls[i];
                    var a = args[i];
                    // Each call is guarded on its own, so one script's exception is printed and
                    // the other calls still run.
                    Engine.Guard(() => m.Invoke(target, a));
                }
            });
        }

        static MethodInfo Method(Type type, string name, string arg)
        {
            var candidates = type.GetMethods(Members).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
            // Only methods with zero or one parameter qualify. The one whose parameter count fits
            // the given argument is preferred; otherwise the first candidate is used, and Convert
            // handles the null or surplus argument.
            return candidates.FirstOrDefault(m => m.GetParameters().Length == (arg is null ? 0 : 1)) ?? candidates.FirstOrDefault();
        }

        void Show(GameObject go, string member)
        {
            if (member != null)
            {
                var (target, info) = Member(go, member);
                var value = info is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)info).GetValue(target);
                output.WriteLine(member + " = " + Text(value));
                return;
            }
            var t = go.transform;
            // There are three states: active in the hierarchy, active itself under an inactive
            // ancestor, or inactive. The euler part appears only when the rotation is not zero.
            output.WriteLine(PathOf(go) + (go.activeInHierarchy ? " active" : go.activeSelf ? " active (parent inactive)" : " inactive")
                + " pos " + t.position + " scale " + t.localScale + (t.eulerAngles == Vector3.zero ? "" : " euler " + t.eulerAngles));
            // The first component, the transform, is skipped because its values were printed on
            // the line above.
            foreach (var c in go.GetComponents(typeof(Component)).Skip(1)) output.WriteLine("  " + c);
        }

        /// <summary>
        /// Unity objects are tested through their bool conversion, so destroyed ones print "null".
        /// Strings are matched before IEnumerable, so they are not printed character by character.
        /// Collections print their items recursively.
        /// </summary>
        static string Text(object value) => value switch
        {
            null => "null",
            Object o => o ? o.name : "null",
            string s => s,
            IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
            _ => System.Convert.ToString(value, CultureInfo.InvariantCulture),
        };
    }
}
