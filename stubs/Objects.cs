// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and the built-in components that the scripts use). Not the engine: plain objects
// that the frame loop in Engine.cs drives, with only the members that the scripts, the start and
// the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        /// <summary>A destroyed object counts as null, as in the engine.</summary>
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o) { if (Alive(o)) Engine.doomed.Add(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.go;
            if (Alive(go)) go.keep = true;
        }

        /// <summary>
        /// Clones the original's object with its children and components, points references inside
        /// the clone at the clone's own parts, and returns the clone's part of the original's type.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<Object, Object>();
            var clone = source.Clone(map);
            // Only fields that directly hold an Object are repointed at the clone's parts.
            // References inside arrays or lists still point at the original's parts, whereas Unity
            // remaps serialized references there too.
            foreach (var part in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = part.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(part) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(part, mapped);
            clone.name = source.name + "(Clone)";
            // The clone is always made active here, whereas Unity gives it the original's own
            // active state.
            clone.self = true;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Wake(clone);
            return map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool self = true, keep, asset;
        internal readonly List<Component> parts = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool register)
        {
            this.name = name;
            Attach(new Transform());
            if (register) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)parts[0];
        public GameObject gameObject => this;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();

        /// <summary>True while it and all its parents are active; setting it wakes what it holds.</summary>
        public bool active
        {
            get => self && (transform.parent == null || transform.parent.gameObject.active);
            set { self = value; Engine.Wake(this); }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (var go in Tree()) go.self = state;
            Engine.Wake(this);
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.kids.ToList().SelectMany(k => k.go.Tree()));

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Engine.Wake(this);
            return c;
        }

        T Attach<T>(T c) where T : Component { c.go = this; parts.Add(c); return c; }

        public Component GetComponent(Type type) => parts.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public Component GetComponent(string type) => parts.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>An active object of that name that is not destroyed; prefabs are not found.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.active);

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, true) { tag = tag, layer = layer, self = self };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.local = transform.local;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var c in parts.Skip(1).Where(c => !c.destroyed))
                map[c] = copy.Attach(c.Copy());
            foreach (var kid in transform.kids)
            {
                var k = kid.go.Clone(map);
                k.transform.p = copy.transform;
                copy.transform.kids.Add(k.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public Rigidbody rigidbody => go.rigidbody;
        public AudioSource audio => go.audio;
        public Renderer renderer => go.renderer;
        public Collider collider => go.GetComponent<Collider>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        /// <summary>
        /// MemberwiseClone copies every field, including private and unserialized ones, and shares
        /// any list a field holds. Unity copies only serialized fields into a fresh component.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Copy()
        {
            var c = (MonoBehaviour)base.Copy();
            c.awoken = c.started = false;
            return c;
        }

        /// <summary>Runs the routine to its first yield at once, then each frame as it asks.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Resume(c);
            return c;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    /// <summary>Waits that many seconds of scaled time.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Quaternion localRotation = Quaternion.identity;
        internal Transform p;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => p;
            set
            {
                var position0 = position;
                var rotation0 = rotation;
                p?.kids.Remove(this);
                p = value;
                p?.kids.Add(this);
                position = position0;
                rotation = rotation0;
            }
        }

        public Vector3 localPosition { get => local; set => local = value; }

        public Vector3 position
        {
            // Parent scale is left out, whereas Unity scales the local position by each parent's
            // scale. The two agree only where every parent's localScale is one.
            get => p == null ? local : p.position + p.rotation * local;
            set => local = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }

        public Quaternion rotation
        {
            get => p == null ? localRotation : p.rotation * localRotation;
            set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// The name must match whole, so a path such as "a/b" finds nothing here, whereas Unity's
        /// Transform.Find walks such paths.
        /// </summary>
        public Transform Find(string name) => kids.FirstOrDefault(k => k.name == name && !k.go.destroyed);

        /// <summary>Moves along its own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        /// <summary>Moves along the axes of relativeTo, or of the world where it is null.</summary>
        public void Translate(Vector3 translation, Transform relativeTo) =>
            position += relativeTo == null ? translation : relativeTo.rotation * translation;

        /// <summary>Turns about its own axes, by degrees.</summary>
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public enum ForceMode { Acceleration }

    /// <summary>Mass 1, no gravity, no drag; the physics step moves and turns it by its velocities.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity, angularVelocity;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddRelativeForce(float x, float y, float z) =>
            velocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime;
        public void AddRelativeTorque(float x, float y, float z, ForceMode mode) =>
            angularVelocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime;

        internal void Move(float dt)
        {
            transform.position += velocity * dt;
            float degrees = angularVelocity.magnitude * dt * 180 / MathF.PI;
            if (degrees > 0) transform.rotation = Quaternion.AngleAxis(degrees, angularVelocity) * transform.rotation;
        }
    }

    /// <summary>Every collider is a sphere of its radius about its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger, enabled = true;
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main =>
            Engine.Live().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A pinhole projection with a 60 degree view; y runs up from the bottom.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float focal = Screen.height / 2 / MathF.Tan(MathF.PI / 6);
            return new Vector3(Screen.width / 2f + v.x / v.z * focal, Screen.height / 2f + v.y / v.z * focal, v.z);
        }
    }

    /// <summary>Remembers the last clip played.</summary>
    public class Animation : Behaviour
    {
        public string played;
        public void Play(string animation) => played = animation;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// The body is empty, so nothing plays and the clip is ignored, unlike Unity, which plays
        /// it once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// A plain field that stays 0 unless set, whereas Unity's length is a read-only property
        /// giving the clip's duration.
        /// </summary>
        public float length;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleEmitter : Component
    {
        public float maxEmission;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class ExecuteInEditMode : Attribute { }
}
