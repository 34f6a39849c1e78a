// Stand-in for the Unity engine (not the real one): objects, components, messages, coroutines and
// the frame loop that the host's part (example/) runs in place of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public virtual string name { get; set; }

        public override string ToString() {
            return name;
        }

        /// <summary>
        /// At once, not at the end of the frame: sends OnDestroy and takes the object out of the scene.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject gameObject = obj as GameObject;
            Component component = obj as Component;
            if (gameObject != null) {
                scene.Remove(gameObject);
                foreach (Component c in gameObject.components.ToArray()) {
                    Destroy(c);
                }
            }
            else if (component != null && component.gameObject.components.Remove(component)) {
                component.destroyed = true;
                Send(component, "OnDestroy");
            }
        }

        public static void DontDestroyOnLoad(Object obj) {
            GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type) {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type) {
            return scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// Copies one GameObject without children: each component is a new instance with the
        /// original's public fields of value types, strings and Object references, a reference to
        /// one of the original's own components pointing at the clone's.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject();
            clone.name = source.name + "(Clone)";
            Dictionary<object, object> copies = new Dictionary<object, object> { { source, clone }, { source.transform, clone.transform } };
            foreach (Component c in source.components.Skip(1)) {
                copies[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (KeyValuePair<object, object> pair in copies) {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    object value = field.GetValue(pair.Key);
                    if (field.FieldType.IsValueType || value is string || value is Object) {
                        field.SetValue(pair.Value, value != null && copies.ContainsKey(value) ? copies[value] : value);
                    }
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in clone.components) {
                Send(c, "Awake");
                Send(c, "OnEnable");
            }
            return clone;
        }

        /// <summary>
        /// Calls the named parameterless method, private or inherited, as Unity sends its messages.
        /// </summary>
        internal static object Send(object target, string method) {
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null) {
                    return info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; private set; }

        public GameObject() {
            name = "New Game Object";
            scene.Add(this);
            transform = (Transform)Attach(new Transform());
        }

        internal Component Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component {
            T component = (T)Attach((Component)Activator.CreateInstance(typeof(T)));
            Send(component, "Awake");
            Send(component, "OnEnable");
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName) {
            foreach (Component c in components.ToArray()) {
                Send(c, methodName);
            }
        }
    }

    public class Component : Object {
        internal bool started;
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// No hierarchy: positions are world positions and the parent is only recorded.
    /// </summary>
    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public void SetParent(Transform parent) {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Component {
        /// <summary>
        /// Runs to the first yield at once; the frame loop steps it after that.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Step()) {
                Host.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject {
            T instance = Activator.CreateInstance<T>();
            Send(instance, "OnEnable");
            return instance;
        }
    }

    public sealed class Coroutine {
        internal bool done;
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private float waited;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// Resumes unless what it last yielded still holds; false once it has ended or its owner
        /// is destroyed.
        /// </summary>
        internal bool Step() {
            if (owner.destroyed) {
                return false;
            }
            WaitForSeconds seconds = routine.Current as WaitForSeconds;
            Coroutine other = routine.Current as Coroutine;
            if ((seconds != null && (waited += Time.deltaTime) < seconds.seconds) || (other != null && !other.done)) {
                return true;
            }
            waited = 0;
            done = !routine.MoveNext();
            return !done;
        }
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The stand-in's own entry points for the host's part, which plays the engine.
    /// </summary>
    public static class Host {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// The label of the GUI button that is pressed during the next frame.
        /// </summary>
        public static string pressedButton;

        /// <summary>
        /// Takes a GameObject out of the scene, as a prefab asset that Instantiate copies.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject) {
            Object.scene.Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// One frame: Start on new behaviours, Update, coroutines, then OnGUI.
        /// </summary>
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (Component c in Live()) {
                if (!c.started && !c.destroyed) {
                    c.started = true;
                    IEnumerator routine = Object.Send(c, "Start") as IEnumerator;
                    if (routine != null) {
                        ((MonoBehaviour)c).StartCoroutine(routine);
                    }
                }
            }
            Broadcast("Update");
            foreach (Coroutine coroutine in coroutines.ToArray()) {
                if (!coroutine.Step()) {
                    coroutines.Remove(coroutine);
                }
            }
            Broadcast("OnGUI");
            pressedButton = null;
        }

        private static void Broadcast(string method) {
            foreach (Component c in Live()) {
                if (!c.destroyed) {
                    Object.Send(c, method);
                }
            }
        }

        private static Component[] Live() {
            return Object.scene.SelectMany(g => g.components).ToArray();
        }
    }
}
