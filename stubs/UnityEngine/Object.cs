// Stand-in for the game engine (Unity 5 API): its objects and components, with only the members
// that the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject, with copies of its components, into the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components) {
                copy.Attach(component.Copy());
            }
            return copy;
        }

        /// <summary>
        /// A GameObject goes at the end of the frame; a texture holds nothing to free here.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj is GameObject gameObject) {
                Engine.Destroy(gameObject);
            }
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            transform.gameObject = this;
            if (inScene) {
                Engine.objects.Add(this);
            }
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Behaviours of this object and its children that stop running get OnDisable.
        /// </summary>
        public void SetActive(bool value) {
            List<GameObject> running = Engine.objects.Where(o => o.activeInHierarchy && o.IsIn(this)).ToList();
            activeSelf = value;
            foreach (GameObject o in running.Where(o => !o.activeInHierarchy)) {
                Engine.Disable(o);
            }
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
        }

        bool IsIn(GameObject root) {
            for (Transform t = transform; t != null; t = t.parent) {
                if (t.gameObject == root) {
                    return true;
                }
            }
            return false;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>
    /// Positions are world positions; the parent only decides whether a child is active.
    /// </summary>
    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            Engine.StartCoroutine(this, routine);
        }

        internal override Component Copy() {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }
}
