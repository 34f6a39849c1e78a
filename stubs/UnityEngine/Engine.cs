// Stand-in for the Unity engine (not the real one): levels, saved prefs, input, GUI, animation,
// raycasts, logging and the UI types that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
    public static class Application {
        public static string loadedLevelName = string.Empty;

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad; the host's part builds the new level.
        /// </summary>
        public static void LoadLevel(string name) {
            foreach (GameObject gameObject in Object.scene.ToArray()) {
                if (!gameObject.kept) {
                    Object.Destroy(gameObject);
                }
            }
            loadedLevelName = name;
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Save writes the prefs to a file in the working directory; the first read loads it.
    /// </summary>
    public static class PlayerPrefs {
        private const string FILE = "PlayerPrefs.json";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs {
            get {
                if (prefs == null) {
                    prefs = File.Exists(FILE) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FILE)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        public static bool HasKey(string key) {
            return Prefs.ContainsKey(key);
        }

        public static string GetString(string key) {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value) {
            Prefs[key] = value;
        }

        public static void DeleteAll() {
            prefs = new Dictionary<string, string>();
        }

        public static void Save() {
            File.WriteAllText(FILE, JsonSerializer.Serialize(Prefs));
        }
    }

    /// <summary>
    /// Set by the host's part.
    /// </summary>
    public static class Input {
        public static Vector3 mousePosition;
        public static bool mouseHeld;

        public static bool GetMouseButton(int button) {
            return button == 0 && mouseHeld;
        }
    }

    public static class Screen {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class GUI {
        public static bool Button(Rect position, GUIContent content) {
            return content.text == Host.pressedButton;
        }
    }

    public class GUIContent {
        public string text;

        public GUIContent(string text) {
            this.text = text;
        }
    }

    public class GUIStyle {
        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
    }

    public enum TextAnchor { MiddleCenter }

    public enum FontStyle { BoldAndItalic }

    public enum KeyCode { Space }

    /// <summary>
    /// Every clip lasts one second: normalizedTime grows by deltaTime each frame.
    /// </summary>
    public class Animator : Component {
        private string state;
        private float time;

        /// <summary>
        /// A new state starts at 0; the playing one restarts only when a time is given.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) {
            if (stateName != state || normalizedTime > float.NegativeInfinity) {
                time = Math.Max(normalizedTime, 0);
            }
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
            return new AnimatorStateInfo(state, time);
        }

        private void Update() {
            time += Time.deltaTime;
        }
    }

    public struct AnimatorStateInfo {
        private readonly string state;
        public readonly float normalizedTime;

        internal AnimatorStateInfo(string state, float normalizedTime) {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) {
            return name == state;
        }
    }

    /// <summary>
    /// Screen x, y are world x, y; the ray starts at the camera's z and runs along +z.
    /// </summary>
    public class Camera : Component {
        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
        }
    }

    public struct Ray {
        public Vector3 origin;
    }

    public struct RaycastHit {
        public Transform transform;
    }

    /// <summary>
    /// A box of the given size around its transform's position.
    /// </summary>
    public class Collider : Component {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
    }

    public static class Physics {
        /// <summary>
        /// The nearest enabled collider that the ray crosses.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) {
                Vector3 p = c.transform.position;
                Vector3 half = c.size * 0.5f;
                if (c.enabled && Math.Abs(ray.origin.x - p.x) <= half.x && Math.Abs(ray.origin.y - p.y) <= half.y && p.z + half.z >= ray.origin.z && p.z < nearest) {
                    nearest = p.z;
                    hit.transform = c.transform;
                }
            }
            return hit.transform != null;
        }
    }

    public class TextMesh : Component {
        public string text;
    }

    public class SpriteRenderer : Component { }

    public class PropertyAttribute : Attribute { }

    public class RangeAttribute : PropertyAttribute {
        public RangeAttribute(float min, float max) { }
    }

    public class TooltipAttribute : PropertyAttribute {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.Events {
    public class UnityEvent<T0> {
        private Action<T0> calls;

        public void AddListener(Action<T0> call) {
            calls += call;
        }

        public void RemoveAllListeners() {
            calls = null;
        }

        public void Invoke(T0 arg0) {
            if (calls != null) {
                calls(arg0);
            }
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Button : Component {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public Vector2 position;
    }
}
