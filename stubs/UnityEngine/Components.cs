// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), which can't be had here: the components and
// engine services that the project's scripts use, only the members they call, plus the HOST members marked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        internal Vector3 force;
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 f) => force = force + f;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    public class Camera : Component { public float fieldOfView = 60; }
    public class TextMesh : Component { public string text = ""; }
    public class Renderer : Component { public Material material = new Material(); }
    public class MeshRenderer : Renderer { }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color = Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class Animator : Component
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public bool GetBool(string name) => triggers.Contains(name);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { A, D, F, G, N, O, P, S, U, W, Space, Mouse0, Mouse1 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        // HOST: a key held from now on, and down for the next frame; a release; an axis held at a value.
        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) => held.Remove(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame() => down.Clear();
        internal static void Reset() { held.Clear(); down.Clear(); axes.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        public static Object Load(string path) => prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;

        // HOST: stores a prefab; it leaves the scene, like an asset.
        public static void Add(string path, GameObject prefab)
        {
            foreach (GameObject part in Engine.Tree(prefab))
            {
                part.asset = true;
                Engine.objects.Remove(part);
            }
            prefabs[path] = prefab;
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Live<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum CursorLockMode { None, Locked }
    public static class Cursor { public static CursorLockMode lockState { get; set; } }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; public int fontSize; }
    public class Slider : Component { public float value; }
}

// The scripts name these namespaces without using anything in them; a namespace with no type is not seen from another assembly.
namespace UnityEngine.SceneManagement { class Placeholder { } }
namespace UnityEngine.Events { class Placeholder { } }
namespace UnityEngine.Rendering { class Placeholder { } }
