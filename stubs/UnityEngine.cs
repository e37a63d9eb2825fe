// Stand-in for the Unity engine (not Unity): its object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) and the engine's own part that runs the scripts: scenes
// built by the host, script messages found by name, frames, coroutines, Instantiate and Destroy,
// collisions of boxes. Nothing is drawn. Engine is the small entry the host and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Copies the whole hierarchy with its components and their field values; references
        /// inside the copied hierarchy point at the copy. The copy is put into the scene, active,
        /// and its scripts get Awake at once.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The cast means only a GameObject can be cloned, and passing a component throws
            // InvalidCastException. Unity instead clones that component's whole object and returns
            // the copied component.
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(c) as Object;
                        if (value != null && map.ContainsKey(value))
                        {
                            f.SetValue(c, map[value]);
                        }
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            copy.active = true;
            Engine.roots.Add(copy);
            Engine.Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = (GameObject)source.Clone();
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (Component c in source.components)
            {
                Component k = (Component)c.Clone();
                k.gameObject = copy;
                MonoBehaviour m = k as MonoBehaviour;
                if (m != null)
                {
                    m.awoken = m.started = false;
                }
                copy.components.Add(k);
                map[c] = k;
            }
            copy.transform.children = new List<Transform>();
            foreach (Transform child in source.transform.children)
            {
                GameObject c = Copy(child.gameObject, map);
                c.transform.parentTransform = copy.transform;
                copy.transform.children.Add(c.transform);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Destroys after that many scaled seconds, at the end of a frame; OnDestroy runs.</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// An object that becomes active for the first time gets Awake at once. As in Unity, a
        /// destroyed object throws.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new MissingReferenceException("SetActive on the destroyed object " + name);
            }
            // Only the active flag changes. Deactivating sends no OnDisable, and reactivating an
            // object that is already awake sends no OnEnable. Unity sends both each time the
            // object's active state in the hierarchy changes.
            active = value;
            if (value && activeInHierarchy)
            {
                Engine.Awaken(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Self first, then children depth first; active objects only.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject g in Engine.Tree(this))
            {
                if (g.activeInHierarchy)
                {
                    found.AddRange(g.components.OfType<T>());
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
            {
                Engine.Awaken(this);
            }
            return component;
        }

        /// <summary>An active object by name; a name with '/' is a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (!name.Contains("/"))
            {
                return Engine.Active().FirstOrDefault(g => g.name == name);
            }
            string[] parts = name.Split('/');
            foreach (GameObject root in Engine.roots.Where(r => r.name == parts[0]))
            {
                Transform t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    t = t.FindChild(parts[i]);
                }
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(g => g.tag == tag).ToArray();
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it sends neither OnEnable nor OnDisable. In Unity,
        /// enabled is a property whose change calls those messages.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            if (Engine.Step(c))
            {
                Engine.coroutines.Add(c);
            }
            return c;
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }

        /// <summary>Nothing is invoked by name here, so there is nothing to cancel.</summary>
        public void CancelInvoke()
        {
        }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int yieldFrame;
        internal float resumeAt;
    }

    /// <summary>Resumes the coroutine after that many scaled seconds.</summary>
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>World values follow the parent chain; there is no scale.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>Set by the host; the local position and rotation are kept.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Unity's parent setter keeps the world position and rotation and adjusts the
                // local values instead. Here the object moves in the world when it is put under an
                // offset or rotated parent.
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value, Vector3.up); }
        }

        public int childCount { get { return children.Count; } }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 point)
        {
            Vector3 direction = point - position;
            if (direction.magnitude > 0f)
            {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }

        /// <summary>Degrees about the local axes.</summary>
        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }
    }

    /// <summary>
    /// The engine's part. The host registers a builder per scene index, loads a scene, runs
    /// frames of 1/60 s, and puts a key or a touch on the next frame.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int scene = -1;
        public static bool quit;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static int pendingScene = -1;
        static bool building;
        static int frame;
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        /// <summary>Destroys the current scene, has the builder fill the new one, then wakes it.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in roots.ToList())
            {
                Kill(g);
            }
            roots.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            pendingScene = -1;
            scene = index;
            building = true;
            scenes[index]();
            building = false;
            foreach (GameObject g in roots.ToList())
            {
                Awaken(g);
            }
        }

        /// <summary>Takes a built object out of the scene as a template for Instantiate.</summary>
        public static GameObject Prefab(GameObject g)
        {
            roots.Remove(g);
            return g;
        }

        public static void Press(KeyCode key)
        {
            Input.key = key;
        }

        public static void Touch(Vector2 position, Vector2 delta)
        {
            Input.touch = new Touch { position = position, deltaPosition = delta };
        }

        /// <summary>Every object of the scene, roots in order, each followed by its children.</summary>
        public static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                Add(root, all);
            }
            return all;
        }

        internal static List<GameObject> Tree(GameObject g)
        {
            List<GameObject> tree = new List<GameObject>();
            Add(g, tree);
            return tree;
        }

        static void Add(GameObject g, List<GameObject> tree, bool activeOnly = false)
        {
            if (activeOnly && !g.active)
            {
                return;
            }
            tree.Add(g);
            foreach (Transform child in g.transform.children)
            {
                Add(child.gameObject, tree, activeOnly);
            }
        }

        /// <summary>The objects that are active in the hierarchy, in the same order as All.</summary>
        internal static List<GameObject> Active()
        {
            List<GameObject> active = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                Add(root, active, true);
            }
            return active;
        }

        /// <summary>Calls a script message on every script of the object, as Unity does by name.</summary>
        public static void Send(GameObject g, string message, params object[] args)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                Call(m, message, args);
            }
        }

        static void Call(MonoBehaviour m, string message, params object[] args)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(m.GetType(), message);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // An iterator method such as IEnumerator Start only has its enumerator created and
                // dropped here, so its body never runs. Unity runs an IEnumerator Start as a
                // coroutine.
                method.Invoke(m, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Awaken(GameObject g)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject d in Tree(g).ToList())
            {
                foreach (MonoBehaviour m in d.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!m.awoken && d.activeInHierarchy)
                    {
                        m.awoken = true;
                        Call(m, "Awake");
                        Call(m, "OnEnable");
                    }
                }
            }
        }

        static List<MonoBehaviour> Running()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && m.awoken).ToList();
        }

        static bool Runs(MonoBehaviour m)
        {
            return m.enabled && m.awoken && m.gameObject.activeInHierarchy;
        }

        /// <summary>Runs a routine up to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.yieldFrame = frame;
            c.resumeAt = wait == null ? float.MinValue : Time.time + wait.seconds;
            return true;
        }

        /// <summary>
        /// One frame: Start, Update, due coroutines, OnGUI, collisions, timed destroys, then a
        /// pending scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            // deltaTime is always a sixtieth of a second times timeScale, whereas Unity's is the
            // measured time of the last frame, scaled.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Running())
            {
                if (!m.started && Runs(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (MonoBehaviour m in Running())
            {
                if (m.started && Runs(m))
                {
                    Call(m, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!coroutines.Contains(c))
                {
                    continue;
                }
                if (!c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (c.yieldFrame < frame && Time.time >= c.resumeAt && !Step(c))
                {
                    coroutines.Remove(c);
                }
            }
            foreach (MonoBehaviour m in Running())
            {
                Call(m, "OnGUI");
            }
            // Collisions are checked after Update, coroutines and OnGUI, while Unity runs its
            // physics step and OnCollisionEnter before Update.
            Collide();
            foreach (KeyValuePair<Object, float> d in destroys.ToList())
            {
                if (Time.time >= d.Value)
                {
                    destroys.Remove(d);
                    Kill(d.Key);
                }
            }
            Input.key = null;
            Input.touch = null;
            if (pendingScene >= 0)
            {
                LoadScene(pendingScene);
            }
        }

        /// <summary>An object with a Rigidbody whose box starts to overlap another box gets OnCollisionEnter.</summary>
        static void Collide()
        {
            List<BoxCollider> boxes = Active().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (BoxCollider a in boxes.Where(b => b.GetComponent<Rigidbody>() != null))
            {
                foreach (BoxCollider b in boxes)
                {
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    if (a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair) && a.gameObject.activeInHierarchy)
                        {
                            // Only an object whose box has a Rigidbody is told of the hit. The box
                            // it hits hears of it only if it has a Rigidbody too, whereas Unity
                            // sends OnCollisionEnter to both objects of the pair.
                            Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                        }
                    }
                }
            }
            touching = now;
        }

        static void Kill(Object obj)
        {
            GameObject g = obj as GameObject;
            if (g == null)
            {
                // A destroyed component is only removed, and its OnDestroy is not called. Unity
                // calls OnDestroy on a script that is destroyed.
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                return;
            }
            if (g.destroyed)
            {
                return;
            }
            foreach (GameObject d in Tree(g).ToList())
            {
                foreach (MonoBehaviour m in d.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                {
                    Call(m, "OnDestroy");
                }
                d.destroyed = true;
            }
            g.transform.parent = null;
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
        }
    }
}
