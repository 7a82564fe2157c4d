// Stand-in for the Unity engine: only the types and members that Martial_Mod reaches, with a working component model
// (hierarchy, Instantiate as a deep copy), the frame loop that the host calls (PlayerLoop.Frame), coroutines and messages.
// It draws nothing and has no physics; a child's world position is its parent's plus its own local one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }
    public enum MotionVectorGenerationMode { Camera, Object, ForceNoMotion }
    public enum LineAlignment { View, TransformZ }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        [NonSerialized] internal bool destroyed;

        /// <summary>
        /// This covers if (o) only: == is not overloaded here, so a destroyed object still differs
        /// from null, while in Unity it equals null.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        /// <summary>
        /// This takes effect at once; Unity defers Destroy to the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) g.Kill();
            else if (o is Component c) c.gameObject.components.Remove(c);
            if (o) o.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Only components are gathered, so FindObjectsOfType&lt;GameObject&gt;() finds nothing
        /// here, while Unity returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>
        /// Copies keep the original's name and no Awake runs on them; Unity appends (Clone) to the
        /// name and calls Awake on an active copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null)
            {
                var copy = Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map);
                return (T)copy;
            }
            Clone(go, parent, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            var copy = Instantiate(original, parent);
            var t = (copy as GameObject)?.transform ?? (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static void Clone(GameObject g, Transform parent, Dictionary<object, object> map)
        {
            var c = new GameObject(g.name) { hideFlags = g.hideFlags, activeSelf = g.activeSelf };
            c.transform.SetParent(parent);
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (var comp in g.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(comp.GetType(), true);
                n.gameObject = c;
                c.components.Add(n);
                map[comp] = n;
            }
            foreach (var child in g.transform.children) Clone(child.gameObject, c.transform, map);
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            map[from] = to;
            // Private fields are copied too; Unity's Instantiate copies only serialized fields
            // (public or [SerializeField]) and leaves the rest as a new instance has them.
            for (var t = from.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        // Objects inside the copied hierarchy are mapped to their copies; arrays, lists and [Serializable] objects are copied;
        // assets (materials, meshes, prefabs) stay shared, as in Unity.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var mapped)) return mapped;
            var type = v.GetType();
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                map[v] = n;
                for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList list && type.IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(type);
                map[v] = n;
                foreach (var e in list) n.Add(CopyValue(e, map));
                return n;
            }
            if (v is Object || v is string || v is Delegate || type.IsValueType || !type.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copy = RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag; Unity's SetActive also runs OnEnable or OnDisable and, on first
        /// activation, Awake, which here never runs for a component added while inactive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour b) b.Call("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        /// <summary>
        /// Inactive children are included; Unity's GetComponentsInChildren and
        /// GetComponentInChildren skip them unless includeInactive is true.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SendMessage(string methodName)
        {
            // A message with no receiver passes silently, and inactive objects get it too; Unity
            // logs an error for no receiver and sends nothing to inactive objects.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName);
        }

        internal void Kill()
        {
            foreach (var child in transform.children.ToArray()) child.gameObject.Kill();
            transform.SetParent(null);
            foreach (var c in components) c.destroyed = true;
            all.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parent_;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => parent_;
        public Transform root => parent_ == null ? this : parent_.root;
        public bool IsChildOf(Transform p) => this == p || (parent_ != null && parent_.IsChildOf(p));

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + localPosition;
            set => localPosition = parent_ == null ? value : value - parent_.position;
        }

        public Quaternion rotation
        {
            get => parent_ == null ? localRotation : parent_.rotation * localRotation;
            set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }

        /// <summary>
        /// localPosition is kept, so the world position follows the new parent; Unity's SetParent
        /// keeps the world position by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        [NonSerialized] readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            coroutines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal void StepCoroutines()
        {
            // Only a CustomYieldInstruction is waited on; a yielded Coroutine resumes the next
            // frame, while Unity waits for it to finish.
            foreach (var r in coroutines.ToArray())
                if (!(r.Current is CustomYieldInstruction y && y.keepWaiting)) Step(r);
        }

        void Step(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) return;
            }
            catch (Exception e) { Debug.LogException(e); }
            coroutines.Remove(routine);
        }

        // Calls a message method by name, whatever its access; an exception is logged, as Unity does.
        internal object Call(string methodName)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                try { return m.Invoke(this, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            }
            return null;
        }
    }

    public static class PlayerLoop
    {
        // One frame: Start once, then Update, on every enabled MonoBehaviour of an active GameObject; coroutines go on.
        public static void Frame(float deltaTime = 1f / 60)
        {
            // FixedUpdate, LateUpdate and OnEnable, which Unity also calls, never run.
            Time.deltaTime = deltaTime;
            // This advances by the frame's deltaTime, not wall-clock time as in Unity, so
            // WaitForSecondsRealtime counts simulated frames.
            Time.realtimeSinceStartup += deltaTime;
            // Coroutines of an inactive object pause here and go on when it is reactivated; Unity
            // stops them on deactivation.
            foreach (var b in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (b.destroyed) continue;
                if (b.enabled)
                {
                    if (!b.started)
                    {
                        b.started = true;
                        // A Start returning IEnumerator never runs its body here; Unity starts it
                        // as a coroutine.
                        b.Call("Start");
                    }
                    b.Call("Update");
                }
                b.StepCoroutines();
            }
        }
    }

    public class Coroutine { }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => !predicate();
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) => until = Time.realtimeSinceStartup + time;
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float realtimeSinceStartup;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Console.WriteLine(e);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static float value => (float)random.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        // Degrees, turned about z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion Axis(float deg, float ax, float ay, float az)
            {
                float h = deg * MathF.PI / 360;
                return new Quaternion(ax * MathF.Sin(h), ay * MathF.Sin(h), az * MathF.Sin(h), MathF.Cos(h));
            }
            return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        }

        public static Quaternion LookRotation(Vector3 forward) => Euler(
            -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / MathF.PI,
            MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        public float Evaluate(float time)
        {
            // This interpolates linearly between keys; Unity's curves are Hermite splines shaped
            // by each key's tangents.
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            return keys[keys.Length - 1].value;
        }
    }

    public class Collision
    {
        public Transform transform;
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always gives a new shader; Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public int renderQueue;
        readonly Dictionary<string, object> properties = new Dictionary<string, object> { ["_Color"] = new Color(1, 1, 1) };
        readonly HashSet<string> keywords = new HashSet<string>();
        internal Renderer owner;

        public Material(Shader shader) => this.shader = shader;

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            properties = new Dictionary<string, object>(source.properties);
            keywords = new HashSet<string>(source.keywords);
        }

        public Color color { get => (Color)properties["_Color"]; set => properties["_Color"] = value; }
        public void SetColor(string name, Color value) => properties[name] = value;
        public void SetFloat(string name, float value) => properties[name] = value;
        public void SetInt(string name, int value) => properties[name] = value;
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public bool enabled = true, receiveShadows = true, allowOcclusionWhenDynamic;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public int rendererPriority;
        Material[] shared = new Material[0];

        // The renderer's own materials: a material it shares with others is copied for it on first use, as in Unity.
        public Material[] materials
        {
            get
            {
                // The copy keeps its source's name; Unity adds (Instance) to a material it
                // instantiates for a renderer.
                for (int i = 0; i < shared.Length; i++)
                    if (shared[i] != null && shared[i].owner != this) shared[i] = new Material(shared[i]) { owner = this };
                return (Material[])shared.Clone();
            }
            set => shared = (Material[])value.Clone();
        }

        public Material material
        {
            get => materials.FirstOrDefault();
            set
            {
                if (shared.Length == 0) shared = new Material[1];
                shared[0] = value;
            }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public bool autodestruct, emitting = true;
        public float time = 5, startWidth = 1, endWidth = 1, minVertexDistance = 0.1f, shadowBias;
        public Color startColor = new Color(1, 1, 1), endColor = new Color(1, 1, 1);
        public LineAlignment alignment;
        public TrailRenderer() => materials = new[] { new Material(Shader.Find("Default-Line")) };
    }

    public class LineRenderer : Renderer
    {
        public Color startColor, endColor;
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Material trailMaterial;
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public Color startColor = new Color(1, 1, 1);
        public float time, gravityModifier;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
    }

    public static class ImageConversion
    {
        // Reads a PNG's size from its IHDR chunk; the pixels are not kept.
        public static bool LoadImage(Texture2D texture, byte[] data)
        {
            // Only PNG data is accepted; Unity's LoadImage also decodes JPG.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            texture.width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            texture.height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }
}
