// Stand-in for the Unity engine, which can't run here: only the members the scripts and the
// example call, with the engine's behaviour kept plain. It renders nothing and runs no physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class MonoBehaviour {
        private static double now;
        private readonly List<(double at, string method)> invokes = new List<(double, string)>();

        public void Invoke(string methodName, float time) {
            invokes.Add((now + time, methodName));
        }

        public bool IsInvoking(string methodName) => invokes.Any(i => i.method == methodName);

        public static void print(object message) {
            Console.WriteLine(message);
        }

        // One frame of the player loop: time moves, Update runs, then every Invoke that is due.
        public void PlayFrame(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            // GetMethod finds only a public Update or invoked method here, unlike Unity, which
            // also calls private ones.
            GetType().GetMethod("Update")?.Invoke(this, null);
            var due = invokes.Where(i => i.at <= now).OrderBy(i => i.at).ToList();
            invokes.RemoveAll(i => i.at <= now);
            foreach (var i in due)
                GetType().GetMethod(i.method).Invoke(this, null);
        }
    }

    public class GameObject {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) {
            activeSelf = value;
        }
    }

    public class Collision {
        public GameObject gameObject;
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Application {
        /// <summary>
        /// This is settable here, while in Unity it is read-only.
        /// </summary>
        public static int loadedLevel;
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Values stay in memory for this process only, unlike Unity, which saves them to disk.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.UI {
    public class Text {
        public string text = "";
    }

    public class Image {
        private float fill = 1;
        public bool active = true;

        public float fillAmount {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }
}
