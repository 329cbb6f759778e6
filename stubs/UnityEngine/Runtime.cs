// The Unity stand-in's own frame loop (not part of Unity's API): the host and the tests drive it one
// frame at a time, as the engine's player loop would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        public static Action<string> SceneBuilder;
        public static readonly List<GameObject> Objects = new List<GameObject> ();
        public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object> ();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)> ();
        internal static string scene = "", sceneToLoad;

        public static void Reset ()
        {
            Objects.Clear ();
            Prefs.Clear ();
            invokes.Clear ();
            destroys.Clear ();
            scene = "";
            sceneToLoad = null;
            Time.time = 0;
            AudioListener.volume = 1;
            AudioListener.pause = false;
        }

        public static void Frame (float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Awake runs at the start of the first frame after an object is made, so a scene built
            // at the end of a frame wakes in the next; Unity runs Awake as soon as a scene loads
            // or a component is added.
            Each (b => !b.awoken, b => b.Wake ());
            Each (b => b.enabled && !b.started, b => { b.started = true; Call (b, "Start"); });
            Each (b => b.enabled && b.started, b => Call (b, "Update"));
            foreach (var due in invokes.Where (i => i.time <= Time.time).ToArray ())
                if (invokes.Remove (due) && due.behaviour) Call (due.behaviour, due.method);
            Each (b => b.enabled && b.started, b => Call (b, "LateUpdate"));
            foreach (var due in destroys.Where (d => d.time <= Time.time).ToArray ())
                if (destroys.Remove (due)) Remove (due.obj);
            if (sceneToLoad != null)
            {
                foreach (GameObject o in Objects.ToArray ()) Remove (o);
                invokes.Clear ();
                destroys.Clear ();
                scene = sceneToLoad;
                sceneToLoad = null;
                try { SceneBuilder (scene); }
                catch (Exception e) { Debug.LogError (e.Message); }
            }
        }

        public static bool Message (GameObject gameObject, string method, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour> ().ToArray ())
                received |= Call (b, method, value);
            return received;
        }

        public static List<Component> Components (GameObject gameObject) => gameObject.components;

        internal static MethodInfo Method (MonoBehaviour b, string method)
        {
            return b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }

        internal static bool Call (MonoBehaviour b, string method, object value = null)
        {
            MethodInfo m = Method (b, method);
            if (m == null) return false;
            try { m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value }); }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Debug.LogError (e.GetType ().Name + ": " + e.Message + " (" + b.GetType ().Name + "." + method + ")");
            }
            return true;
        }

        static void Each (Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (MonoBehaviour b in Behaviours (Objects.ToArray ()).ToArray ())
                if (b && b.gameObject.activeInHierarchy && when (b)) act (b);
        }

        static IEnumerable<MonoBehaviour> Behaviours (IEnumerable<GameObject> objects)
        {
            return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ());
        }

        internal static void WakeTree (GameObject root)
        {
            foreach (MonoBehaviour b in Behaviours (root.Tree ()).ToArray ()) b.Wake ();
        }

        /// <summary>
        /// Removed objects and components get no OnDisable or OnDestroy call, whether through
        /// Destroy or a scene load; Unity calls both.
        /// </summary>
        static void Remove (Object obj)
        {
            if (!obj) return;
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent?.children.Remove (gameObject.transform);
                foreach (GameObject o in gameObject.Tree ().ToArray ())
                {
                    Objects.Remove (o);
                    o.destroyed = true;
                    o.components.ForEach (c => c.destroyed = true);
                }
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove (component);
            }
            invokes.RemoveAll (i => i.behaviour.destroyed);
        }

        internal static T Copy<T> (T original) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
            GameObject copy = Clone (root, null, copies);
            copy.name = root.name + "(Clone)";
            foreach (var pair in copies.Where (p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (t != typeof (MonoBehaviour)) f.SetValue (pair.Value, Inside (f.GetValue (pair.Key), copies));
            if (copy.activeSelf) WakeTree (copy);
            return (T) copies[original];
        }

        static GameObject Clone (GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Where (c => !(c is Transform)))
                copies[c] = copy.Add ((Component) Activator.CreateInstance (c.GetType ()));
            foreach (Transform child in original.transform.children) Clone (child.gameObject, copy.transform, copies);
            return copy;
        }

        static object Inside (object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue (o, out Object copy)) return copy;
            if (!(value is Object[] array)) return value;
            Array copied = (Array) array.Clone ();
            for (int i = 0; i < array.Length; i++) copied.SetValue (Inside (array[i], copies), i);
            return copied;
        }
    }
}
