// Stand-in for the game engine (Unity 5 API): the value types and yield instructions that the
// game's scripts use.
using System.Globalization;

namespace UnityEngine {

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Bounds {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size) {
            this.center = center;
            extents = size * 0.5f;
        }
    }

    public struct Ray {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            // The direction is kept as given here, while Unity's Ray constructor normalizes it.
            this.direction = direction;
        }
    }

    public struct RaycastHit {
        public Transform transform;
    }

    public enum TextureFormat { RGB24 }

    /// <summary>
    /// Resumes a coroutine once this many seconds of scaled time have gone.
    /// </summary>
    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Resumes a coroutine at the end of the frame.
    /// </summary>
    public class WaitForEndOfFrame { }
}
