// Stand-in for the game engine (Unity 5 API): the host's part, which runs a scene frame by frame
// with scaled time, messages found by name, coroutines, a plain falling and trigger step and taps.
// Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    /// <summary>
    /// Not in the engine's API: what a host program uses to register and load scenes, run frames
    /// and tap the screen.
    /// </summary>
    public static class Engine {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        internal static double clock;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;

        class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public bool endOfFrame;
        }

        public static IEnumerable<GameObject> Active => objects.Where(o => o.activeInHierarchy);

        public static void AddScene(string name, Action build) {
            scenes[name] = build;
        }

        /// <summary>
        /// Unloads the scene, sending OnDisable to what was running, and builds the named one.
        /// </summary>
        public static void LoadScene(string name) {
            foreach (GameObject o in Active.ToList()) {
                Disable(o);
            }
            objects.Clear();
            routines.Clear();
            overlaps.Clear();
            destroyed.Clear();
            pressed = null;
            scenes[name]();
        }

        /// <summary>
        /// An object kept outside the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);

        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) {
                Frame();
            }
        }

        /// <summary>
        /// A tap is two frames, as a phone gives both a touch and the mouse button.
        /// </summary>
        public static void Tap(Vector3 screenPoint) {
            Press(screenPoint);
            Release(screenPoint);
        }

        public static void Press(Vector3 screenPoint) => Touch(screenPoint, TouchPhase.Began);

        public static void Release(Vector3 screenPoint) => Touch(screenPoint, TouchPhase.Ended);

        static void Touch(Vector3 screenPoint, TouchPhase phase) {
            Input.Set(screenPoint, phase);
            Frame();
            Input.Clear();
        }

        public static void Frame() {
            clock += Time.deltaTime;
            Broadcast("Start");
            if (Time.timeScale > 0) {
                Broadcast("FixedUpdate");
                Fall();
            }
            if (Input.GetMouseButtonDown(0)) {
                pressed = TopMost(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                Send(pressed, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0)) {
                Send(pressed, "OnMouseUp");
            }
            Broadcast("Update");
            Resume(false);
            Resume(true);
            objects.RemoveAll(destroyed.Contains);
            routines.RemoveAll(r => destroyed.Contains(r.owner.gameObject));
            destroyed.Clear();
            if (pendingLevel != null) {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        internal static void Destroy(GameObject o) {
            destroyed.Add(o);
        }

        internal static void Disable(GameObject o) {
            Send(o, "OnDisable");
            routines.RemoveAll(r => r.owner.gameObject == o);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>
        /// The object's box: its position plus or minus half its scale.
        /// </summary>
        internal static bool Contains(GameObject o, Vector3 point) {
            Vector3 half = o.transform.localScale * 0.5f;
            return Math.Abs(point.x - o.transform.position.x) <= half.x && Math.Abs(point.y - o.transform.position.y) <= half.y;
        }

        /// <summary>
        /// The collider under the point nearest the camera (lowest z); of equals, the last made.
        /// </summary>
        internal static GameObject TopMost(Vector3 point) {
            GameObject top = null;
            foreach (GameObject o in Colliders().Select(c => c.gameObject)) {
                if (Contains(o, point) && (top == null || o.transform.position.z <= top.transform.position.z)) {
                    top = o;
                }
            }
            return top;
        }

        static IEnumerable<Collider2D> Colliders() => Active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled);

        /// <summary>
        /// Start goes once to each running behaviour not yet started; the other messages only to
        /// started ones.
        /// </summary>
        static void Broadcast(string message) {
            bool first = message == "Start";
            foreach (GameObject o in objects.ToList()) {
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList()) {
                    if (o.activeInHierarchy && behaviour.enabled && behaviour.started != first) {
                        behaviour.started = true;
                        Call(behaviour, message);
                    }
                }
            }
        }

        static void Send(GameObject o, string message, params object[] args) {
            if (o == null) {
                return;
            }
            foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) {
                Call(behaviour, message, args);
            }
        }

        /// <summary>
        /// Messages are found by name, public or private, as the engine does.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string message, params object[] args) {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            }
        }

        static void Advance(Routine routine) {
            if (!routine.body.MoveNext()) {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
            routine.until = clock + (wait == null ? 0 : wait.seconds);
        }

        static void Resume(bool endOfFrame) {
            foreach (Routine routine in routines.ToList()) {
                if (routine.endOfFrame == endOfFrame && clock + 1e-6 >= routine.until && routines.Contains(routine)) {
                    Advance(routine);
                }
            }
        }

        /// <summary>
        /// Bodies fall; two boxes that start to overlap, one of them with a body, both get
        /// OnTriggerEnter2D with the other's collider, once per overlap.
        /// </summary>
        static void Fall() {
            foreach (Rigidbody2D body in Active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                body.transform.position.y += body.velocity.y * Time.deltaTime;
            }
            List<Collider2D> colliders = Colliders().ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++) {
                for (int j = i + 1; j < colliders.Count; j++) {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || !Overlap(a.transform, b.transform)) {
                        continue;
                    }
                    now.Add((a, b));
                    if (!overlaps.Contains((a, b))) {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            overlaps = now;
        }

        static bool Overlap(Transform a, Transform b) {
            Vector3 size = (a.localScale + b.localScale) * 0.5f;
            return Math.Abs(a.position.x - b.position.x) < size.x && Math.Abs(a.position.y - b.position.y) < size.y;
        }
    }
}
