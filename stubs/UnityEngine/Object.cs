// Stand-in for the Unity engine (not rebuilt): its objects, components and behaviours, with only the
// members that the game's scripts call.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static void Destroy (Object obj, float t = 0)
        {
            Runtime.destroys.Add ((obj, Time.time + t));
        }

        /// <summary>
        /// Runtime.Copy copies every instance field the component classes declare, private and
        /// unserialized ones included; Unity's Instantiate copies only serialized fields and leaves
        /// the rest at their defaults.
        /// </summary>
        public static T Instantiate<T> (T original) where T : Object
        {
            return Runtime.Copy (original);
        }

        public static T FindObjectOfType<T> () where T : Object
        {
            return (T) FindObjectOfType (typeof (T));
        }

        public static Object FindObjectOfType (Type type)
        {
            return Runtime.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
        }

        static bool IsNull (Object o) => ReferenceEquals (o, null) || o.destroyed;
        public static bool operator == (Object a, Object b) => IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
        public static bool operator != (Object a, Object b) => !(a == b);
        public static implicit operator bool (Object o) => !IsNull (o);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T> () => gameObject.GetComponent<T> ();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke (string methodName, float time)
        {
            if (Runtime.Method (this, methodName) == null)
                Debug.LogError ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
            else
                Runtime.invokes.Add ((this, methodName, Time.time + time));
        }

        public void CancelInvoke (string methodName = null)
        {
            Runtime.invokes.RemoveAll (i => ReferenceEquals (i.behaviour, this) && (methodName == null || i.method == methodName));
        }

        public static void print (object message)
        {
            Debug.Log (message);
        }

        internal void Wake ()
        {
            if (!awoken)
            {
                awoken = true;
                Runtime.Call (this, "Awake");
            }
            if (enabled) Runtime.Call (this, "OnEnable");
        }
    }
}
