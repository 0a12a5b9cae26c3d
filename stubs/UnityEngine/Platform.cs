// Stand-in for the game engine (Unity 5 API): time, screen, random numbers, the log, the
// application, PlayerPrefs, the screenshot texture and the phone's Java side. It stands for the
// phone, so isEditor is false; links and Android intents are logged, not opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine {

    public static class Time {
        public static float timeScale = 1;

        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public static class Screen {
        public static int width => 480;
        public static int height => 800;
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Both ends can come out.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(random.Next() / (double)(int.MaxValue - 1));

        /// <summary>
        /// The top end never comes out.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Application {
        internal static string dataPath = Path.GetFullPath("data");

        /// <summary>
        /// data/ under the current folder unless the host sets another; made when first asked for.
        /// </summary>
        public static string persistentDataPath {
            get {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        public static bool isEditor => false;

        /// <summary>
        /// The scene is swapped at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) {
            Engine.pendingLevel = name;
        }

        public static void OpenURL(string url) {
            Debug.Log("OpenURL: " + url);
        }
    }

    /// <summary>
    /// Ints kept in a file in persistentDataPath: read at first use from there, written by Save.
    /// </summary>
    public static class PlayerPrefs {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> stored {
            get {
                if (loadedFrom != Application.dataPath) {
                    loadedFrom = Application.dataPath;
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => stored.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) {
            stored[key] = value;
        }

        public static void Save() {
            File.WriteAllLines(file, stored.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// RGB pixels; nothing is rendered, so the screen it reads is blank.
    /// </summary>
    public class Texture2D : Object {
        readonly int width;
        readonly int height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public void ReadPixels(Rect source, int destX, int destY) {
            Array.Clear(pixels);
        }

        public void Apply() { }

        public byte[] EncodeToPNG() {
            using (MemoryStream stream = new MemoryStream()) {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Stands for an object on the phone's Java side: it keeps its class name and the calls made
    /// on it, and logs the intent that startActivity is given.
    /// </summary>
    public class AndroidJavaObject {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) {
            this.className = className + (args.Length == 0 ? "" : "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args) {
            Record(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args) {
            Record(methodName, args);
            if (methodName == "startActivity") {
                Debug.Log("startActivity: " + args[0]);
            }
        }

        public T CallStatic<T>(string methodName, params object[] args) {
            Record(methodName, args);
            return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
        }

        /// <summary>
        /// A string field reads as its own name.
        /// </summary>
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(className + "." + fieldName);

        void Record(string methodName, object[] args) {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString() => string.Join(" ", new[] { className }.Concat(calls));
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
