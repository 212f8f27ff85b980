// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only the
// members the game's scripts call. It holds no scene, frame loop or renderer; the player in example/
// builds the scenes, calls Awake, Start, Update and OnApplicationPause, and sets Time.deltaTime.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class GameObject {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class {
            foreach (MonoBehaviour component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class {
            List<T> found = new List<T>();
            foreach (MonoBehaviour component in components) {
                if (component is T t) {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }
    }

    public class MonoBehaviour {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }

    public static class Debug {
        /// <summary>Unity writes this to its log; the stand-in writes it to standard error.</summary>
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>Set by the player every frame: the frame's length times timeScale.</summary>
        public static float deltaTime;
    }

    public static class Random {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) {
            generator = new System.Random(seed);
        }

        /// <summary>Whole numbers from min up to but not including max.</summary>
        public static int Range(int min, int max) {
            return max <= min ? min : generator.Next(min, max);
        }

        public static float Range(float min, float max) {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Application {
        /// <summary>Where the game keeps its save file; a test points it at its own folder.</summary>
        public static string persistentDataPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "investment-game");
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>Set by the player, which replaces the current scene with the named one.</summary>
        public static Action<string> sceneLoader;

        public static void LoadScene(string sceneName) {
            sceneLoader(sceneName);
        }
    }
}

namespace UnityEngine.UI {
}
