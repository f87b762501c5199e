// Stand-in for the Unity engine, not Unity itself: the scene's objects, their components and the
// messages, coroutines and timers that the engine runs for the scripts. Engine is the part that the
// player program drives: it loads scenes built in code, steps frames and feeds input and contacts.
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
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Destruction takes effect at once, so later lookups in the same frame miss the object,
        /// unlike Unity, which destroys at the end of the current frame and leaves the object
        /// usable until then.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            var behaviour = component as Behaviour;
            if (behaviour != null && activeInHierarchy) Engine.Wake(behaviour);
            return component;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }
        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value); }
        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// A tag that no live object carries gives null here, whether or not the tag is defined,
        /// unlike Unity, which throws when the tag is not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, enableCalled, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, (IEnumerator)Engine.Run(this, methodName)); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class Transform : Component
    {
        Vector3 localPos, localEuler;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // World position is the parent's world position plus the local position, so a parent's
            // rotation and scale never move the child, unlike Unity, which rotates and scales the
            // local offset first.
            get { return parent == null ? localPos : parent.position + localPos; }
            set { localPos = parent == null ? value : value - parent.position; }
        }

        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Normal(value); } }

        public Vector3 eulerAngles
        {
            // World angles are the parent's and the local angles added axis by axis and wrapped to
            // 0..360, unlike Unity, which composes the two rotations; the results can differ once
            // more than one axis is turned.
            get { return parent == null ? localEuler : Normal(parent.eulerAngles + localEuler); }
            set { localEuler = Normal(parent == null ? value : value - parent.eulerAngles); }
        }

        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Reparenting keeps the local position and angles, so the world placement jumps to
                // follow the new parent, unlike Unity's parent setter, which keeps the world
                // placement and recomputes the local values.
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// The angles are added to the local Euler angles, unlike Unity's Rotate, which turns about
        /// the object's own axes; the two can differ once more than one axis is turned.
        /// </summary>
        public void Rotate(Vector3 eulers) { localEulerAngles = localEuler + eulers; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        static float Wrap(float angle) { return ((angle % 360) + 360) % 360; }
        static Vector3 Normal(Vector3 e) { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }
    }

    public class RectTransform : Transform { }

    /// <summary>
    /// The engine's part that no script sees: the loaded scene, the frame loop and the physics contacts
    /// that the player program reports.
    /// </summary>
    public static class Engine
    {
        class Invocation { public MonoBehaviour owner; public string method; public float at; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<GameObject, Collider>> contacts = new List<KeyValuePair<GameObject, Collider>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static string pendingScene;
        static AsyncOperation pendingAsync;

        /// <summary>Scene names by build index.</summary>
        public static string[] scenesInBuild = new string[0];
        /// <summary>Builds the named scene's objects; the engine then wakes them.</summary>
        public static Action<string> sceneBuilder;
        public static string sceneName { get; private set; }
        static int frameCount;
        public static IEnumerable<GameObject> Objects { get { return objects; } }
        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }
        public static IEnumerable<Component> Components(GameObject go) { return go.components; }

        /// <summary>Forgets the scene, the prefs, the clock and the input: a fresh run of the player.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            pendingScene = null; pendingAsync = null; sceneName = null; frameCount = 0;
            Input.Clear();
        }

        public static void Load(string name) { pendingScene = name; pendingAsync = null; Settle(); }

        internal static void LoadLater(string name) { pendingScene = name; pendingAsync = null; }

        internal static AsyncOperation LoadAsync(string name)
        {
            pendingScene = name;
            return pendingAsync = new AsyncOperation();
        }

        /// <summary>Finishes the current frame's work: a scene load that a script asked for, and Start of new scripts.</summary>
        public static void Settle() { Settle(false); }

        static void Settle(bool withAsync)
        {
            while (true)
            {
                if (pendingScene != null && (pendingAsync == null || withAsync && pendingAsync.progress >= 0.9f))
                {
                    string name = pendingScene;
                    AsyncOperation operation = pendingAsync;
                    pendingScene = null; pendingAsync = null;
                    LoadNow(name);
                    if (operation != null) { operation.progress = 1; operation.isDone = true; }
                    continue;
                }
                List<Behaviour> fresh = Behaviours().Where(b => !b.started).ToList();
                if (fresh.Count == 0) return;
                foreach (Behaviour b in fresh)
                {
                    if (!Running(b) || b.started) continue;
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static void LoadNow(string name)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList()) Deactivate(root);
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear();
            Debug.Log("[scene " + name + "]");
            building = true;
            sceneName = name;
            try { sceneBuilder(name); }
            finally { building = false; }
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && g.activeSelf).ToList()) Activate(root);
        }

        /// <summary>One frame of the given length, scaled by Time.timeScale. An async load takes about a second.</summary>
        public static void Step(float seconds)
        {
            if (pendingAsync != null) pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + seconds * 0.9f);
            Settle(true);
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            // FixedUpdate runs once per Step and sees the frame's scaled deltaTime, unlike Unity,
            // which runs it zero or more times per frame on a fixed timestep, with Time.deltaTime
            // set to that step.
            foreach (Behaviour b in Behaviours()) if (Running(b)) Call(b, "FixedUpdate");
            contacts.RemoveAll(c => c.Key.destroyed || c.Value.gameObject.destroyed);
            foreach (var contact in contacts.ToList())
                if (contact.Key.activeInHierarchy && contact.Value.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour b in contact.Key.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerStay", contact.Value);
            foreach (Behaviour b in Behaviours()) if (Running(b)) Call(b, "Update");
            foreach (Invocation due in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed && !due.owner.gameObject.destroyed) Call(due.owner, due.method);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.frame == frameCount) continue;
                if (!Running(c.owner, false)) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Behaviour b in Behaviours()) if (Running(b)) Call(b, "LateUpdate");
            GUI.drawn = new List<string>();
            foreach (Behaviour b in Behaviours()) if (Running(b)) Call(b, "OnGUI");
        }

        public static void KeyDown(string key) { Input.Press(key); }
        public static void KeyUp(string key) { Input.Release(key); }
        public static void Click(float x, float y) { Input.Click(new Vector3(x, y, 0)); }

        /// <summary>The physics engine's report that other entered receiver's trigger; it stays until TriggerExit.</summary>
        public static void TriggerEnter(GameObject receiver, Collider other)
        {
            contacts.Add(new KeyValuePair<GameObject, Collider>(receiver, other));
            Deliver(receiver, "OnTriggerEnter", other);
        }

        public static void TriggerExit(GameObject receiver, Collider other)
        {
            contacts.RemoveAll(c => c.Key == receiver && c.Value == other);
            Deliver(receiver, "OnTriggerExit", other);
        }

        public static void CollisionEnter(GameObject receiver, Collider other)
        {
            Deliver(receiver, "OnCollisionEnter", new Collision(other));
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        static List<Behaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
        }

        static bool Running(Behaviour b, bool mustBeEnabled = true)
        {
            return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy && (b.enabled || !mustBeEnabled);
        }

        internal static void Wake(Behaviour b)
        {
            if (building) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.enableCalled && Running(b)) { b.enableCalled = true; Call(b, "OnEnable"); }
        }

        internal static void Activate(GameObject go)
        {
            if (building) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (go.activeInHierarchy) Wake(b);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (building) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Disable(b);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        static void Disable(Behaviour b)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == b)) c.done = true;
            if (!b.enableCalled) return;
            b.enableCalled = false;
            Call(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || b.gameObject == null || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b);
            else if (b.enableCalled) { b.enableCalled = false; Call(b, "OnDisable"); }
        }

        internal static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (GameObject g in Tree(go).ToList()) { g.destroyed = true; objects.Remove(g); }
                go.transform.parent = null;
                return;
            }
            var component = obj as Component;
            if (component == null) return;
            var behaviour = component as Behaviour;
            if (behaviour != null) Disable(behaviour);
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            bool wasBuilding = building;
            building = true;
            GameObject copy = Clone(source, null);
            building = wasBuilding;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf) Activate(copy);
            return original is GameObject ? (T)(object)copy : (T)(object)copy.GetComponent(original.GetType());
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies fields by reference, so lists and arrays are shared with
                // the original, and references to objects in the source hierarchy still point at
                // the source, unlike Unity, which copies serialized fields and remaps references
                // inside the copied hierarchy to the clones.
                var k = (Component)c.ShallowCopy();
                k.gameObject = copy;
                var b = k as Behaviour;
                if (b != null) b.awoken = b.enableCalled = b.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void SendMessage(GameObject go, string name, params object[] args)
        {
            if (!Deliver(go, name, args)) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        /// <summary>Calls the method on each script of the object; physics messages need no receiver.</summary>
        static bool Deliver(GameObject go, string name, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, args);
            return received;
        }

        /// <summary>Runs a message method by name, private ones included; an IEnumerator result runs as a coroutine.</summary>
        static bool Call(Behaviour b, string name, params object[] args)
        {
            MethodInfo method = Method(b.GetType(), name);
            if (method == null) return false;
            try
            {
                int count = method.GetParameters().Length;
                object result = method.Invoke(b, count == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
                var routine = result as IEnumerator;
                if (routine != null && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }

        internal static object Run(MonoBehaviour b, string name) { return Method(b.GetType(), name).Invoke(b, null); }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[key] = found;
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.frame = frameCount;
            try
            {
                while (c.stack.Count > 0)
                {
                    IEnumerator top = c.stack.Peek();
                    if (!top.MoveNext()) { c.stack.Pop(); continue; }
                    var nested = top.Current as IEnumerator;
                    if (nested != null) { c.stack.Push(nested); continue; }
                    c.wait = top.Current;
                    var seconds = c.wait as WaitForSeconds;
                    if (seconds != null) c.resumeAt = Time.time + seconds.seconds;
                    return;
                }
            }
            catch (Exception e) { LogException(e); }
            c.done = true;
        }

        static bool Ready(Coroutine c)
        {
            try
            {
                if (c.wait is WaitForSeconds) return Time.time >= c.resumeAt;
                if (c.wait is WaitUntil) return ((WaitUntil)c.wait).predicate();
                if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).isDone;
                if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
                return true;
            }
            catch (Exception e) { LogException(e); c.done = true; return false; }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay });
        }
    }
}
