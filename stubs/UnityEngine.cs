// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// plus what the host program (example/) needs to drive them.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color { }
    public class Sprite { }
    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, M }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }
    public class AudioSource : Component { public bool mute; }

    public class Animator : Component
    {
        readonly Dictionary<string, int> ints = new();
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.GetValueOrDefault(name);
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        readonly List<Transform> children = new();
        public void SetParent(Transform parent) => parent.children.Add(this);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class GameObject
    {
        // The loaded scene's objects.
        public static List<GameObject> scene = new();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new();

        public GameObject() { transform = AddComponent<Transform>(); scene.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string name, object arg = null)
        {
            foreach (var c in components.ToArray())
            {
                var m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A method no component has is skipped silently, whereas Unity's default
                // SendMessage logs an error when there is no receiver.
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }

        /// <summary>
        /// An undefined tag gives an empty array here, whereas Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public static class Input
    {
        static HashSet<string> held = new(), last = new();
        static Dictionary<string, float> axes = new();
        public static string[] joysticks = { };

        // The host says each frame which keys and buttons are held and the axis values.
        public static void Frame(IEnumerable<string> keys, Dictionary<string, float> axisValues)
        {
            last = held;
            held = new HashSet<string>(keys, StringComparer.OrdinalIgnoreCase);
            axes = axisValues;
        }

        static bool Down(string name) => held.Contains(name) && !last.Contains(name);
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
        public static bool GetKeyUp(KeyCode key) => last.Contains(key.ToString()) && !held.Contains(key.ToString());
        public static bool GetButtonDown(string name) => Down(name);
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static string[] GetJoystickNames() => joysticks;
    }

    public static class Time
    {
        // One frame is 1/60 s of game time, scaled by timeScale.
        public static float timeScale = 1;
        /// <summary>
        /// This is fixed at a sixtieth of a second times timeScale, whereas Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class Application
    {
        public static bool quitRequested;
        /// <summary>
        /// This only sets the flag that the host loop reads, whereas Unity ends the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        // Builds the named scene, as Unity loads it from its file; the host sets it.
        public static Action<string> build;
        public static void LoadScene(string name, LoadSceneMode mode) { GameObject.scene.Clear(); build(name); }
    }
}

namespace UnityEngine.Events { public delegate void UnityAction(); }
namespace UnityEngine.EventSystems { public interface ICancelHandler { } }
namespace UnityEngine.UI { public class Selectable { } }
