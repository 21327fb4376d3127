// Stand-in for the Unity engine's object model: objects, components, behaviours, coroutines and the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        /// <summary>
        /// Equals compares references only, so a destroyed object's Equals(null) is false in this
        /// stub; in Unity it is true, since Unity's Equals also treats destroyed objects as null.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // An asset such as a texture only becomes null.
        public static void Destroy(Object o)
        {
            // Destruction happens at once and sends OnDisable but never OnDestroy, whereas Unity
            // defers Destroy to the end of the current frame and calls OnDestroy.
            if (o is GameObject || o is Component) ((o as GameObject) ?? ((Component)o).gameObject).Kill();
            else o.destroyed = true;
        }

        /// <summary>
        /// Marks the root of the object's parent chain to be kept, whereas Unity accepts only root
        /// objects and warns on a child without keeping it.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((o as GameObject) ?? ((Component)o).gameObject).Root.keep = true;

        /// <summary>Clones a GameObject's components with their serialized values (assets shared, child placeholders new).</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original works here, because a Component original leaves source
            // null and throws, while Unity clones components too. The clone keeps the source's
            // parent and gets no children, whereas Unity's one-argument Instantiate copies the
            // whole hierarchy and places it at the scene root.
            GameObject source = original as GameObject, clone = new GameObject(source.name + "(Clone)") { parent = source.parent };
            clone.active = false;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component copy = clone.AddComponent(c.GetType());
                foreach (FieldInfo f in Serialized.Fields(c.GetType()))
                {
                    object v = f.GetValue(c);
                    GameObject owner = v is Component vc ? vc.gameObject.parent : (v as GameObject)?.parent;
                    if (!ReferenceEquals(owner, source)) f.SetValue(copy, v);
                }
            }
            clone.SetActive(source.active);
            return clone as T;
        }

        /// <summary>Live objects of a type on active objects.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<GameObject> live = GameObject.all.Where(g => g.activeInHierarchy);
            return (type == typeof(GameObject) ? live.Cast<Object>() : live.SelectMany(g => g.components).Where(type.IsInstanceOfType)).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;

        /// <summary>Stand-in only: the object that owns this one; activity and scene lifetime follow it (positions don't).</summary>
        public GameObject parent;

        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (parent is null || parent.activeInHierarchy);
        internal GameObject Root => parent is null ? this : parent.Root;

        IEnumerable<GameObject> Tree() => new[] { this }.Concat(all.Where(g => ReferenceEquals(g.parent, this)).ToList().SelectMany(g => g.Tree()));

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            if (was) Behaviours(false);
            active = value;
            if (!was && activeInHierarchy) Behaviours(true);
        }

        void Behaviours(bool on)
        {
            foreach (GameObject g in Tree().Where(g => g.active).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (on) b.Enable(); else b.Disable();
        }

        internal void Kill()
        {
            if (destroyed) return;
            if (activeInHierarchy) Behaviours(false);
            foreach (GameObject g in Tree().ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                all.Remove(g);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Serialized.Fill(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Enable();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value)
        {
            // A method that no component declares is skipped silently, whereas Unity's SendMessage
            // with default options logs an error when there is no receiver.
            foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal void Enable()
        {
            if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
            Engine.Call(this, "OnEnable");
        }

        internal void Disable()
        {
            Engine.Call(this, "OnDisable");
            StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);
        public Coroutine StartCoroutine(string methodName) => Run((IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null), methodName);

        /// <summary>
        /// A coroutine starts even on an inactive object, whereas Unity refuses to start it and
        /// logs an error.
        /// </summary>
        Coroutine Run(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this, name = methodName };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName) => coroutines.Where(c => c.name == methodName).ToList().ForEach(c => c.Stop());
        public void StopCoroutine(Coroutine routine) => routine.Stop();
        public void StopAllCoroutines() => coroutines.ToList().ForEach(c => c.Stop());
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A coroutine resumes on a later frame: null next frame, WaitForSeconds in scaled time, a Coroutine when it ends, a request when done.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        object wait;
        int frame;
        float until;

        internal bool Ready => Engine.frame > frame && (wait is WaitForSeconds ? Time.time >= until : wait is Coroutine c ? c.done : !(wait is AsyncOperation a) || a.isDone);

        internal void Step()
        {
            bool more = false;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Report(e); }
            if (!more) { Stop(); return; }
            wait = routine.Current;
            frame = Engine.frame;
            until = Time.time + ((wait as WaitForSeconds)?.seconds ?? 0);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Serialized references left empty are filled with blank placeholders when the component is added.</summary>
    static class Serialized
    {
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        yield return f;
        }

        internal static void Fill(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType()).Where(f => f.DeclaringType.Assembly != typeof(Object).Assembly && f.GetValue(c) == null))
                f.SetValue(c, Placeholder(c.gameObject, f.FieldType, c.gameObject.name + "." + f.Name));
        }

        static object Placeholder(GameObject owner, Type type, string name)
        {
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(AnimationCurve)) return AnimationCurve.Linear(0, 0, 1, 1);
            if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Sprite) || type == typeof(AudioClip)) { Object o = (Object)Activator.CreateInstance(type, true); o.name = name; return o; }
            if (type == typeof(GameObject)) return new GameObject(name) { parent = owner, active = false };
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            GameObject g = new GameObject(name) { parent = owner };
            return type == typeof(Transform) ? g.transform : g.AddComponent(type);
        }
    }

    /// <summary>Stand-in only: the player loop, driven by the host on a virtual clock.</summary>
    public static class Engine
    {
        public static int frame;
        public static readonly List<Exception> errors = new List<Exception>();

        public static void Tick(float seconds)
        {
            frame++;
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started && !b.destroyed)) { b.started = true; Call(b, "Start"); }
            // Only Start and Update are sent each frame, whereas Unity's player loop also sends
            // FixedUpdate and LateUpdate.
            foreach (MonoBehaviour b in live.Where(b => !b.destroyed)) Call(b, "Update");
            foreach (Coroutine c in live.SelectMany(b => b.coroutines).ToList()) if (!c.done && c.Ready) c.Step();
            DG.Tweening.DOTween.Update(Time.deltaTime);
            Input.down.Clear();
            SceneManagement.SceneManager.EndOfFrame();
        }

        /// <summary>Destroys every object, tween and pending load, for a fresh start.</summary>
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(g => g.Kill());
            DG.Tweening.DOTween.tweens.Clear();
            SceneManagement.SceneManager.Reset();
            Input.down.Clear();
            errors.Clear();
            Time.timeScale = 1;
        }

        /// <summary>Runs the host's clock forward in frames of 1/32 second, a step that adds up exactly.</summary>
        public const float frameTime = 1f / 32;

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += frameTime) Tick(frameTime);
        }

        // Unity calls a message on the most derived class that declares it.
        internal static MethodInfo Find(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        internal static void Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null || m.DeclaringType.Assembly == typeof(Object).Assembly) return;
            try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null); }
            catch (Exception e) { Report(e); }
        }

        internal static void Report(Exception e)
        {
            errors.Add(e);
            Debug.LogError(e);
        }
    }
}
