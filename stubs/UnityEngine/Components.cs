// Stand-in for the game engine (Unity 5 API): the components, input and raycast that the game's
// scripts use. The camera is orthographic; every box is an object's position plus or minus half
// its scale.
using System.Linq;

namespace UnityEngine {

    public class Camera : Behaviour {
        public float orthographicSize = 5;

        /// <summary>
        /// The active camera tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.Active.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

        float halfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x * 2 / Screen.width - 1) * halfWidth, centre.y + (position.y * 2 / Screen.height - 1) * orthographicSize, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 centre = transform.position;
            return new Vector3(((position.x - centre.x) / halfWidth + 1) * Screen.width / 2, ((position.y - centre.y) / orthographicSize + 1) * Screen.height / 2, position.z - centre.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
    }

    public class Renderer : Component {
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class Rigidbody2D : Component {
        public float gravityScale = 1;
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class GUITexture : Behaviour {
        public bool HitTest(Vector3 screenPosition) => Engine.Contains(gameObject, Camera.main.ScreenToWorldPoint(screenPosition));
    }

    public static class Physics {
        /// <summary>
        /// Hits the same top-most collider that a tap at the ray's origin would.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            // Unlike Unity, whose Physics.Raycast is 3D and never hits a Collider2D, this stub
            // returns the top-most 2D collider under the ray's origin and ignores the direction.
            GameObject hit = Engine.TopMost(ray.origin);
            hitInfo = new RaycastHit { transform = hit == null ? null : hit.transform };
            return hit != null;
        }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input {
        static bool down;
        static bool up;

        public static Touch[] touches { get; private set; } = new Touch[0];
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reads as pressed here, unlike Unity, which reports the other mouse
        /// buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void Set(Vector3 screenPoint, TouchPhase phase) {
            touches = new[] { new Touch { position = new Vector2(screenPoint.x, screenPoint.y), phase = phase } };
            mousePosition = screenPoint;
            down = phase == TouchPhase.Began;
            up = phase == TouchPhase.Ended;
        }

        internal static void Clear() {
            touches = new Touch[0];
            down = false;
            up = false;
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text = "";
    }
}
