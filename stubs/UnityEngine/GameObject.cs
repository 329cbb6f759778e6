// Stand-in for Unity's GameObject (not rebuilt): only the members that the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component> ();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject (string name)
        {
            this.name = name;
            transform = AddComponent<Transform> ();
            Runtime.Objects.Add (this);
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive (bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy) Runtime.WakeTree (this);
        }

        /// <summary>
        /// Awake and OnEnable wait for the next Runtime.Frame here; Unity runs them inside
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T> () where T : Component, new ()
        {
            return (T) Add (new T ());
        }

        internal Component Add (Component component)
        {
            component.gameObject = this;
            components.Add (component);
            return component;
        }

        public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

        public void SendMessage (string methodName, object value = null)
        {
            if (!Runtime.Message (this, methodName, value)) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag (string tag)
        {
            return Runtime.Objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
        }

        internal IEnumerable<GameObject> Tree ()
        {
            return new[] { this }.Concat (transform.children.ToArray ().SelectMany (t => t.gameObject.Tree ()));
        }
    }
}
