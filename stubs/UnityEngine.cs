// Stand-in for the Unity engine (UnityEngine): its objects, components and hierarchy, and the engine's loop
// (Awake, Start, Update, coroutines, scene loading). It draws nothing: the host (example/) builds each scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, where a destroyed object compares equal to null through the == operator but
    /// Equals is also overridden, here Equals and GetHashCode are plain reference identity, so a
    /// destroyed object equals null only through == and !=.
    /// </summary>
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        // Como en Unity, un objeto destruido es igual a null
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object CopyFields()
        {
            return (Object)MemberwiseClone();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Copy(original);
        }

        public static void Destroy(Object obj)
        {
            // Unity defers destruction until after the current Update loop and accepts any Object,
            // including a component. This stub destroys the object and its children at once, and a
            // Component argument fails the cast to GameObject.
            Engine.Destroy((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool keep;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(g => g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Unity throws for a tag that is not defined; this stub returns an empty array
            // instead. As in Unity, inactive objects are skipped.
            return Engine.Active().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = Vector2.one;

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(Math.Clamp(index, 0, parent.children.Count), this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive GameObject and returns a Coroutine
            // handle. This stub returns nothing and starts it anyway, running its first step at
            // once; the next frame then drops it.
            Engine.StartCoroutine(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // El bucle del motor: el host registra cada escena por nombre y corre los cuadros
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string activeScene = "";
        internal static string pendingScene;
        /// <summary>
        /// Every frame advances the clock by exactly this step, whatever real time has passed,
        /// whereas Unity's frame time varies. WaitForSeconds therefore resumes once the summed
        /// steps reach its delay.
        /// </summary>
        private const double deltaTime = 0.02;
        private static double time;
        private static bool loading;
        private static List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
        }

        // Los objetos activos, en el orden de la jerarquia
        public static IEnumerable<GameObject> Active()
        {
            return Walk(objects.Where(g => g.transform.parent == null).Select(g => g.transform).ToList());
        }

        private static IEnumerable<GameObject> Walk(IEnumerable<Transform> level)
        {
            foreach (Transform t in level)
            {
                if (!t.gameObject.active) continue;
                yield return t.gameObject;
                foreach (GameObject g in Walk(t.children)) yield return g;
            }
        }

        // Corre cuadros hasta que no quede una escena, un Start o una corrutina pendiente
        public static void RunFrames()
        {
            do Frame();
            while (pendingScene != null || routines.Count > 0 || Behaviours().Any(b => !b.started));
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        private static void Frame()
        {
            if (pendingScene != null) Load();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live.Where(b => !b.started && !b.destroyed))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => !b.destroyed)) Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.resumeAt) Step(r);
            }
            time += deltaTime;
        }

        private static void Load()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Destroy(g);
            activeScene = pendingScene;
            pendingScene = null;
            loading = true;
            scenes[activeScene]();
            loading = false;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Wake(g);
        }

        // Awake de cada componente que cobra vida en un objeto activo
        internal static void Wake(GameObject g)
        {
            if (loading || g.destroyed || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform t in g.transform.children.ToList()) Wake(t.gameObject);
        }

        private static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Un Start que devuelve IEnumerator corre como corrutina
            if (m != null && m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator steps) StartCoroutine(b, steps);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        private static void Step(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.resumeAt = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Destroy(GameObject g)
        {
            foreach (Transform t in g.transform.children.ToList()) Destroy(t.gameObject);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            g.transform.SetParent(null);
            objects.Remove(g);
        }

        // Copia toda la jerarquia con sus componentes, y apunta las referencias internas a las copias
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (Component c in copies.Values.OfType<Component>()) Repoint(c, copies);
            Wake(copy);
            return copy;
        }

        private static GameObject Clone(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                Component cc = (Component)c.CopyFields();
                cc.gameObject = copy;
                if (cc is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(cc);
                copies[c] = cc;
            }
            foreach (Transform t in original.transform.children) Clone(t.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        private static void Repoint(Component c, Dictionary<Object, Object> copies)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && copies.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (value is UnityEvent e) f.SetValue(c, e.Copy(copies));
                }
            }
        }
    }
}
