// Stand-in for the engine's player loop and its static services (Time, Input, Application, Screen,
// RenderSettings, PlayerPrefs, LayerMask, Physics). Not the engine: Engine is the host's side, the
// few calls that the start (example/) and the tests use to build scenes, set input and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One thing that OnGUI drew in the last frame, with its rectangle on the screen.</summary>
    public sealed class Drawn
    {
        public string kind, text;
        public Rect rect;
        public override string ToString() => $"{kind} ({rect.x:0},{rect.y:0} {rect.width:0}x{rect.height:0}) {text}";
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static double time;
        internal static int frame;
        internal static int? pendingLevel;

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<Drawn> Drawn = new List<Drawn>();
        /// <summary>Each exception that a script threw: script, message and the exception's text.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit;

        public static void Scene(int index, string name, Action build) => scenes[index] = (name, build);
        public static void Layer(string name, int index) => layers[name] = index;

        /// <summary>Turns an object into a prefab: inactive, never found, kept across loads.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            go.active = false;
            return go;
        }

        /// <summary>
        /// The names held from the next frame on (keys and buttons share them); a name let go here
        /// and held again later counts as newly held.
        /// </summary>
        public static void Hold(params string[] names)
        {
            Input.held = new HashSet<string>(names);
            Input.up.UnionWith(Input.before.Except(names));
            Input.before.IntersectWith(names);
        }
        public static void Axis(string name, float value) => Input.axes[name] = value;
        /// <summary>A click at a point in GUI coordinates, for the next frame.</summary>
        public static void Click(float x, float y) => Input.click = new Vector2(x, y);
        /// <summary>Text typed into the focused field in the next frame.</summary>
        public static void Type(string text) => Input.typed += text;

        /// <summary>The active objects that are not destroyed.</summary>
        public static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed && o.active).ToList();

        internal static IEnumerable<T> Parts<T>() where T : Component => Live().SelectMany(o => o.parts.OfType<T>()).Where(c => !c.destroyed).ToList();
        static IEnumerable<MonoBehaviour> Scripts() => Parts<MonoBehaviour>().Where(s => s.enabled);

        /// <summary>Removes every object that is not kept, builds the scene and tells every script.</summary>
        public static void Load(int level)
        {
            if (!scenes.TryGetValue(level, out var scene))
            {
                Report("Application", "LoadLevel", new ArgumentException($"scene {level} is not in the build"));
                return;
            }
            foreach (var go in objects.ToList())
                if (!go.destroyed && !Kept(go)) Remove(go);
            Application.loadedLevel = level;
            scene.build();
            foreach (var s in Scripts()) Send(s, "OnLevelWasLoaded", level);
        }

        /// <summary>Kept by DontDestroyOnLoad, or a prefab, itself or through a parent.</summary>
        static bool Kept(GameObject go) => go.keep || go.asset || (go.transform.parent != null && Kept(go.transform.parent.gameObject));

        static void Remove(GameObject go)
        {
            foreach (var o in go.Tree())
            {
                o.destroyed = true;
                foreach (var c in o.parts) c.destroyed = true;
                objects.Remove(o);
            }
            go.transform.p?.kids.Remove(go.transform);
        }

        /// <summary>One frame of dt seconds (scaled by Time.timeScale), in the engine's order.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            foreach (var s in Scripts().Where(s => !s.started)) { s.started = true; Send(s, "Start", null); }
            foreach (var s in Scripts()) Send(s, "FixedUpdate", null);
            foreach (var body in Parts<Rigidbody>()) if (!body.isKinematic) body.Move(Time.deltaTime);
            Touch();
            foreach (var s in Scripts()) Send(s, "Update", null);
            foreach (var c in routines.ToList())
                if (!c.owner) routines.Remove(c);
                else if (c.frame < frame && time >= c.resumeAt - 1e-6) Resume(c);
            foreach (var s in Scripts()) Send(s, "LateUpdate", null);
            Drawn.Clear();
            foreach (var s in Scripts()) { GUI.Begin(); Send(s, "OnGUI", null); }
            foreach (var o in doomed.ToList())
                if (o is GameObject go) { if (!go.destroyed) Remove(go); }
                else { o.destroyed = true; ((Component)o).go.parts.Remove((Component)o); }
            doomed.Clear();
            Input.before = new HashSet<string>(Input.held);
            Input.up.Clear();
            Input.click = null;
            Input.typed = "";
            if (pendingLevel is int level) { pendingLevel = null; Load(level); }
        }

        /// <summary>Calls Awake once on each script of the object and its children that are active.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (var o in go.Tree().Where(o => o.active && !o.asset))
                foreach (var s in o.parts.OfType<MonoBehaviour>().ToList().Where(s => !s.awoken))
                {
                    s.awoken = true;
                    Send(s, "Awake", null);
                }
        }

        internal static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { routines.Remove(c); return; }
            }
            catch (Exception e)
            {
                routines.Remove(c);
                Report(c.owner.GetType().Name, "coroutine", e);
                return;
            }
            c.frame = frame;
            c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Starts each pair of enabled colliders' contact: trigger messages where either is a trigger.</summary>
        static void Touch()
        {
            var colliders = Parts<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.go == b.go || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger) { SendAll(a.go, "OnTriggerEnter", b); SendAll(b.go, "OnTriggerEnter", a); }
                    else
                    {
                        SendAll(a.go, "OnCollisionEnter", new Collision { gameObject = b.go });
                        SendAll(b.go, "OnCollisionEnter", new Collision { gameObject = a.go });
                    }
                }
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && a && b && a.go.active && b.go.active && a.enabled && b.enabled && (a.isTrigger || b.isTrigger))
                {
                    SendAll(a.go, "OnTriggerExit", b);
                    SendAll(b.go, "OnTriggerExit", a);
                }
            contacts = now;
        }

        static void SendAll(GameObject go, string message, object argument)
        {
            foreach (var s in go.parts.OfType<MonoBehaviour>().Where(s => s.enabled).ToList()) Send(s, message, argument);
        }

        /// <summary>
        /// Calls the script's method of that name, with the argument where it takes one; one that
        /// returns IEnumerator is started as a coroutine. An exception is reported and the frame goes on.
        /// </summary>
        internal static void Send(MonoBehaviour script, string message, object argument)
        {
            if (script.destroyed) return;
            var method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
            if (method == null) return;
            try
            {
                var result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine) script.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Report(script.GetType().Name, message, e.InnerException);
            }
        }

        static void Report(string script, string message, Exception e)
        {
            var line = $"{script}.{message}: {e.GetType().Name}: {e.Message}";
            Console.WriteLine(line);
            Errors.Add(line);
        }

        /// <summary>Clears objects, scenes, input, time, prefs and the error list.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) Remove(go);
            doomed.Clear();
            routines.Clear();
            scenes.Clear();
            layers.Clear();
            contacts.Clear();
            Drawn.Clear();
            Errors.Clear();
            time = 0;
            frame = 0;
            pendingLevel = null;
            Quit = false;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.held.Clear();
            Input.before.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            Input.click = null;
            Input.typed = "";
            Application.loadedLevel = 0;
            PlayerPrefs.prefs.Clear();
            GUI.skin = null;
        }
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { LeftArrow, RightArrow, Escape, Return }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector2? click;
        internal static string typed = "";

        static string Name(KeyCode key) =>
            key == KeyCode.LeftArrow ? "left" : key == KeyCode.RightArrow ? "right" : key == KeyCode.Escape ? "escape" : "return";

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        /// <summary>True in the first frame that the name is held.</summary>
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        /// <summary>True in the first frame after the key was let go.</summary>
        public static bool GetKeyUp(KeyCode key) => up.Contains(Name(key));
        public static bool GetButton(string name) => GetKey(name);
        public static bool GetButtonDown(string name) => GetKeyDown(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void LoadLevel(string name) =>
            LoadLevel(Engine.scenes.Where(s => s.Value.name == name).Select(s => s.Key).DefaultIfEmpty(-1).First());
        public static void Quit() => Engine.Quit = true;
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool showCursor = true, lockCursor;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    public static class LayerMask
    {
        /// <summary>The index the host named, or -1.</summary>
        public static int NameToLayer(string layerName) => Engine.layers.TryGetValue(layerName, out var i) ? i : -1;
    }

    public static class Physics
    {
        /// <summary>The nearest collider along the ray within the distance; one holding the start is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            var d = direction.normalized;
            float nearest = distance;
            foreach (var c in Engine.Parts<Collider>().Where(c => c.enabled))
            {
                var toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), r2 = c.radius * c.radius;
                float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
                if (Vector3.Dot(toCentre, toCentre) <= r2 || along < 0 || miss2 > r2) continue;
                float hit = along - MathF.Sqrt(r2 - miss2);
                if (hit <= nearest) { nearest = hit; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }
}
