// Stand-in for the Unity engine: objects, components, cloning, messages and the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference tests false here, whereas in Unity a destroyed object also tests
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        /// <summary>
        /// Clones the original's GameObject with all its children and components, places the clone
        /// at position/rotation with no parent, and returns the clone's counterpart of original.
        /// References into the cloned hierarchy point at the clones.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, map);
            foreach (object clone in map.Values)
                if (clone is Component && !(clone is Transform)) Remap((Component)clone, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in copy.components) c.name = copy.name;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var cc = (Component)c.MemberwiseClone();
                cc.Cloned();
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children.ToArray())
            {
                Transform cchild = CloneTree(child.gameObject, map).transform;
                ct.Adopt(cchild);
            }
            return copy;
        }

        static void Remap(Component clone, Dictionary<object, object> map)
        {
            for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(clone);
                    if (v is Array)
                    {
                        var a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                        {
                            object e = a.GetValue(i);
                            if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i);
                        }
                        f.SetValue(clone, a);
                    }
                    else if (v != null && map.ContainsKey(v)) f.SetValue(clone, map[v]);
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.components.Find(c => c.GetType().Name == type); }
        internal virtual void Cloned() { }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour) Frames.scripts.Add((MonoBehaviour)c);
        }

        /// <summary>As the editor does, an unassigned public array field starts empty.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            Attach(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

        /// <summary>Calls the method on each of its scripts; one that returns IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName)
        {
            // A script without a parameterless method of that name is skipped with no message.
            // Unity's SendMessage by default logs an error when nothing receives it.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Writes straight to the console, where Unity sends the message to its log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            if (Frames.Advance(co)) Frames.coroutines.Add(co);
            return co;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        internal override void Cloned() { started = false; }

        internal void Call(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                object result = m.Invoke(this, null);
                if (result is IEnumerator) StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Frames.Report(this, methodName, e.InnerException); }
        }
    }

    /// <summary>
    /// The host's frame loop. Each Step: Start once for every script not yet started (also those
    /// created during the frame), then Update on each, then every coroutine whose wait is over
    /// resumes, in the order they were started.
    /// </summary>
    public static class Frames
    {
        public static float dt = 1f / 30;
        public static int frame;
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        public static double time { get { return frame * (double)dt; } }

        /// <summary>Forgets every script, coroutine, request and input: a new scene.</summary>
        public static void Reset()
        {
            frame = 0;
            scripts.Clear();
            coroutines.Clear();
            Application.requestedLevel = -1;
            Application.quitRequested = false;
            Input.held.Clear();
            Input.mousePosition = Vector3.zero;
        }

        public static void Step()
        {
            for (int i = 0; i < scripts.Count; i++)
                if (!scripts[i].started)
                {
                    scripts[i].started = true;
                    scripts[i].Call("Start");
                }
            foreach (MonoBehaviour s in scripts.ToArray()) s.Call("Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (co.resumeAt <= time + 1e-4 && !Advance(co)) coroutines.Remove(co);
            frame++;
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / dt); n > 0; n--) Step();
        }

        // Runs the coroutine to its next yield; false once it has ended or thrown.
        internal static bool Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(co.owner, "coroutine", e);
                return false;
            }
            var wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = time + (wait == null ? dt / 2 : wait.seconds);
            return true;
        }

        internal static void Report(MonoBehaviour script, string where, Exception e)
        {
            Console.Error.WriteLine(script.GetType().Name + "." + where + ": " + e);
        }
    }
}
