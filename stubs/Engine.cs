// Stand-in for the Unity engine: only the members that the game, its start and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject is accepted in this stub; Unity also takes a component and keeps that
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object {
            return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<RectTransform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Activating wakes the behaviours that now stand active for the first time.
        public void SetActive(bool value) {
            activeSelf = value;
            // Activating calls only Awake in this stub; Unity also calls OnEnable on activation
            // and OnDisable on deactivation.
            foreach(MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>()) behaviour.Wake();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            if(component is MonoBehaviour behaviour && activeInHierarchy) behaviour.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
            if(!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        internal void Destroy() {
            all.Remove(this);
            destroyed = true;
            foreach(Transform child in transform.children) child.gameObject.Destroy();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position {
            // Only the parents' positions are added in this stub; Unity's position also applies
            // the parents' rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This stub keeps localPosition, so the world position moves with the new parent; Unity's
        /// SetParent keeps the world position by default.
        /// </summary>
        public void SetParent(Transform newParent) {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform {
    }

    public class MonoBehaviour : Component {
        private class Routine {
            public string name;
            public IEnumerator body;
            public float wait;
        }

        private List<Routine> routines = new List<Routine>();
        private bool awoken, started;

        internal void Wake() {
            if(awoken) return;
            awoken = true;
            Call("Awake");
        }

        // Start before the first Update; then Update, and each coroutine whose wait is over.
        internal void Tick(bool update) {
            if(!started) {
                started = true;
                Call("Start");
            }
            if(!update) return;
            Call("Update");
            foreach(Routine routine in routines.ToArray()) {
                if(!routines.Contains(routine) || (routine.wait -= Time.deltaTime) > 0) continue;
                if(!Step(routine)) routines.Remove(routine);
            }
        }

        private object Call(string method) {
            return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        // Runs the routine to its next yield; false once it has ended.
        private static bool Step(Routine routine) {
            if(!routine.body.MoveNext()) return false;
            routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
            return true;
        }

        private void Run(IEnumerator body, string name) {
            Routine routine = new Routine { name = name, body = body };
            if(Step(routine)) routines.Add(routine);
        }

        public void StartCoroutine(IEnumerator routine) => Run(routine, null);
        public void StartCoroutine(string method) => Run((IEnumerator)Call(method), method);
        public void StopCoroutine(string method) => routines.RemoveAll(routine => routine.name == method);
        public void Invoke(string method, float time) => Run(After(method, time), null);

        private IEnumerator After(string method, float time) {
            yield return new WaitForSeconds(time);
            Call(method);
        }
    }

    // The engine's loop.
    public static class Engine {
        // Runs one frame, seconds long, on the active objects: every Start first, then the Updates.
        public static void Frame(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            foreach(bool update in new[] { false, true }) {
                foreach(MonoBehaviour behaviour in GameObject.all.ToArray().SelectMany(go => go.GetComponents<MonoBehaviour>())) {
                    if(!behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy) behaviour.Tick(update);
                }
            }
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }

    public static class Mathf {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Application {
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting in this stub; Unity also closes the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        /// <summary>
        /// This stub prints the address instead of opening it the way Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
    }

    public static class Social {
        public static void ShowLeaderboardUI() => Console.WriteLine("[social] leaderboard");
        public static void ShowAchievementsUI() => Console.WriteLine("[social] achievements");
    }

    public static class AudioListener {
        public static float volume = 1;
    }

    public class HideInInspector : Attribute {
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // The host's builder of scene i.
        public static Action<int> BuildScene;

        /// <summary>
        /// This stub destroys the roots and builds the new scene within the call itself; Unity
        /// finishes a LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(int index) {
            foreach(GameObject go in GameObject.all.ToArray()) {
                if(go.transform.parent == null && !go.kept) go.Destroy();
            }
            BuildScene(index);
        }
    }
}
