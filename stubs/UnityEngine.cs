// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the parts the game calls,
// with a plain frame loop, 2D physics and scene loading that the host drives through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

#pragma warning disable 660, 661

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        //a destroyed object compares equal to null, as in Unity
        public static bool operator == (Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
        }

        public static bool operator != (Object a, Object b) {
            return !(a == b);
        }

        //copies the object with its children and components; references inside the copy point to the copies
        public static T Instantiate<T> (T original) where T : Object {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
            GameObject copy = copyTree (source, map);
            copy.transform.local = source.transform.position;
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values) {
                for (Type t = o.GetType (); t != typeof (Object); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object value = f.GetValue (o);
                        if (value is Object r && map.ContainsKey (r)) {
                            f.SetValue (o, map[r]);
                        } else if (value is UnityEventBase e) {
                            f.SetValue (o, e.copy ());
                        }
                    }
                }
            }
            if (!Engine.loading && copy.active) {
                Engine.wake (copy);
            }
            return (T)map[original];
        }

        public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
            // The rotation is ignored in this stub, unlike Unity, which also sets the copy's
            // rotation.
            GameObject copy = Instantiate (original);
            copy.transform.position = position;
            return copy;
        }

        static GameObject copyTree (GameObject source, Dictionary<Object, Object> map) {
            GameObject copy = new GameObject (source.name) { active = source.active };
            copy.transform.local = source.transform.local;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where (c => !(c is Transform))) {
                Component k = (Component)c.MemberwiseClone ();
                k.gameObject = copy;
                if (k is MonoBehaviour b) {
                    b.awoken = b.started = false;
                }
                copy.components.Add (k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) {
                Transform t = copyTree (child.gameObject, map).transform;
                t.parentT = copy.transform;
                copy.transform.children.Add (t);
            }
            return copy;
        }

        /// <summary>
        /// Destruction is immediate here: the object leaves Engine.objects with its children at
        /// once, and no OnDisable or OnDestroy is sent; Unity waits until the end of the frame and
        /// sends both.
        /// </summary>
        public static void Destroy (Object o) {
            if (o is GameObject go) {
                foreach (Transform child in go.transform.children.ToList ()) {
                    Destroy (child.gameObject);
                }
                go.transform.parentT?.children.Remove (go.transform);
                Engine.objects.Remove (go);
                go.components.ForEach (c => c.destroyed = true);
            } else if (o is Component c) {
                c.gameObject.components.Remove (c);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component> ();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject (string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add (transform);
            Engine.objects.Add (this);
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        //active objects only
        public static GameObject Find (string name) {
            return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
        }

        public T GetComponent<T> () {
            return components.OfType<T> ().FirstOrDefault ();
        }

        public T AddComponent<T> () where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add (c);
            if (!Engine.loading && activeInHierarchy && c is MonoBehaviour b) {
                Engine.awake (b);
            }
            return c;
        }

        /// <summary>
        /// Deactivating sends no OnDisable in this stub, unlike Unity; only becoming active is
        /// acted on.
        /// </summary>
        public void SetActive (bool value) {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.loading) {
                Engine.wake (this);
            }
        }

        /// <summary>
        /// A method that no behaviour declares is skipped silently here, where Unity's default
        /// SendMessage logs an error for a message without a receiver.
        /// </summary>
        public void SendMessage (string methodName, object value = null) {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
                Engine.send (b, methodName, value);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T> () {
            return gameObject.GetComponent<T> ();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public Coroutine StartCoroutine (IEnumerator routine) {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.step (c);
            return c;
        }
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds (float seconds) {
            this.seconds = seconds;
        }
    }

    public class Transform : Component {
        internal Vector3 local;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform> ();
        public Vector3 localScale = new Vector3 (1, 1, 1);

        public Transform parent { get { return parentT; } }

        //world position; moving a transform moves its children
        public Vector3 position {
            // Parents only offset their children here; unlike Unity, parent rotation and scale are
            // not applied.
            get { return parentT == null ? local : parentT.position + local; }
            set { local = parentT == null ? value : value - parentT.position; }
        }

        //keeps the world position
        public void SetParent (Transform p) {
            Vector3 world = position;
            parentT?.children.Remove (this);
            parentT = p;
            p?.children.Add (this);
            position = world;
        }

        public Transform GetChild (int index) {
            return children[index];
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2 (float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
        public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z = 0) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion {
    }

    public struct Color {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color (1, 1, 1, 1); } }
    }

    public struct Bounds {
        public Vector3 size;
    }

    public static class Mathf {
        public static float Clamp (float value, float min, float max) {
            return Math.Max (min, Math.Min (max, value));
        }
    }

    public static class Random {
        static System.Random random = new System.Random ();

        public static void InitState (int seed) {
            random = new System.Random (seed);
        }

        //max excluded
        public static int Range (int min, int max) {
            return random.Next (min, max);
        }

        /// <summary>
        /// Max is never returned, since NextDouble stays below 1; Unity's float Range includes max.
        /// </summary>
        public static float Range (float min, float max) {
            return min + (float)random.NextDouble () * (max - min);
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    //the host sets the finger for a frame
    public static class Input {
        public static Vector3 mousePosition;
        public static bool down, held, up;

        public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
        public static bool GetMouseButton (int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
    }

    public class Camera : Behaviour {
        //the first active camera
        public static Camera main {
            // Any active camera counts here, the first created winning; Unity picks the first
            // enabled camera tagged MainCamera.
            get { return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
        }
    }

    public class Sprite : Object {
    }

    public class Renderer : Component {
        //a unit sprite, scaled by its transform
        public Bounds bounds { get { return new Bounds { size = transform.localScale }; } }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag, which then stays true; in Unity isPlaying turns false again when the
        /// clip ends, and nothing plays here.
        /// </summary>
        public void Play () {
            isPlaying = true;
        }
    }

    public class CanvasRenderer : Component {
        float alpha = 1;

        public void SetAlpha (float alpha) {
            this.alpha = alpha;
        }

        public float GetAlpha () {
            return alpha;
        }
    }

    public enum ForceMode2D {
        Impulse
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        internal List<BoxCollider2D> contacts = new List<BoxCollider2D> ();

        /// <summary>
        /// Mode and mass are ignored: the force goes into velocity as it is, which matches Unity's
        /// Impulse only for a mass of 1.
        /// </summary>
        public void AddForce (Vector2 force, ForceMode2D mode) {
            velocity = velocity + force;
        }
    }

    public class BoxCollider2D : Component {
        public Vector2 size = new Vector2 (1, 1);
    }

    public class Collision2D {
    }

    public class TextAsset : Object {
        public TextAsset (string text) {
            this.text = text;
        }

        public string text { get; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes (text); } }
    }

    //what the host registered under a path; a sprite with no art here is a blank placeholder named after its path
    public static class Resources {
        static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

        //a registered prefab leaves the scene
        public static void register (string path, GameObject prefab) {
            assets[path] = prefab;
            leave (prefab);
        }

        static void leave (GameObject go) {
            Engine.objects.Remove (go);
            foreach (Transform t in go.transform.children) {
                leave (t.gameObject);
            }
        }

        public static Object Load (string path) {
            return Load (path, typeof (Object));
        }

        public static Object Load (string path, Type systemTypeInstance) {
            if (!assets.ContainsKey (path) && systemTypeInstance == typeof (Sprite)) {
                assets[path] = new Sprite { name = path };
            }
            return assets.GetValueOrDefault (path);
        }

        public static T Load<T> (string path) where T : Object {
            return (T)Load (path, typeof (T));
        }
    }

    //kept in a file under Application.persistentDataPath, so that they last between runs
    public static class PlayerPrefs {
        static string path { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> read () {
            return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
        }

        static void write (Dictionary<string, int> prefs) {
            Directory.CreateDirectory (Application.persistentDataPath);
            File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + p.Value));
        }

        public static int GetInt (string key) {
            return read ().GetValueOrDefault (key);
        }

        /// <summary>
        /// Every SetInt rewrites the whole file at once, while Unity's PlayerPrefs reach disk on
        /// PlayerPrefs.Save or on quit.
        /// </summary>
        public static void SetInt (string key, int value) {
            Dictionary<string, int> prefs = read ();
            prefs[key] = value;
            write (prefs);
        }

        public static void DeleteKey (string key) {
            Dictionary<string, int> prefs = read ();
            prefs.Remove (key);
            write (prefs);
        }
    }

    public static class Application {
        //PERSISTENT_DATA_PATH, else persistentData under the current folder
        public static string persistentDataPath {
            get { return Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH") ?? Path.Combine (Directory.GetCurrentDirectory (), "persistentData"); }
        }
    }

    //the host's side: the loaded scene's objects, the scene builders and the frames
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject> ();
        internal static bool loading;
        internal static string pendingScene;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
        static List<Coroutine> routines = new List<Coroutine> ();
        static int frameCount;

        public static void addScene (string name, Action builder) {
            scenes[name] = builder;
        }

        //builds objects as a scene file holds them, then wakes them, so that fields are wired first
        public static void build (Action builder) {
            List<GameObject> before = objects.ToList ();
            loading = true;
            builder ();
            loading = false;
            foreach (GameObject o in objects.Except (before).Where (o => o.transform.parent == null && o.active).ToList ()) {
                wake (o);
            }
        }

        //destroys the current scene's objects and builds the named one
        public static void load (string name) {
            objects.Where (o => o.transform.parent == null).ToList ().ForEach (Object.Destroy);
            routines.Clear ();
            build (scenes[name]);
        }

        //pending Starts, Updates, coroutines, physics, then a pending scene load and its Starts
        public static void frame (float deltaTime) {
            Time.deltaTime = deltaTime;
            frameCount++;
            start ();
            foreach (MonoBehaviour b in behaviours ().Where (b => b.started)) {
                if (running (b)) {
                    send (b, "Update");
                }
            }
            foreach (Coroutine c in routines.ToList ()) {
                if (c.frame < frameCount && (c.wait -= deltaTime) <= 0) {
                    step (c);
                }
            }
            // Physics runs here after the Updates and coroutines; Unity steps 2D physics and sends
            // collision messages before Update in a frame.
            physics (deltaTime);
            if (pendingScene != null) {
                string name = pendingScene;
                pendingScene = null;
                load (name);
                start ();
            }
        }

        static List<MonoBehaviour> behaviours () {
            return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
        }

        //every pending Start, those of objects made in a Start too
        static void start () {
            List<MonoBehaviour> pending;
            while ((pending = behaviours ().Where (b => b.awoken && !b.started && running (b)).ToList ()).Count > 0) {
                foreach (MonoBehaviour b in pending) {
                    b.started = true;
                    send (b, "Start");
                }
            }
        }

        static bool running (MonoBehaviour b) {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        //Awake once, then OnEnable, for each behaviour of an object that becomes active
        internal static void wake (GameObject go) {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) {
                awake (b);
            }
            foreach (Transform child in go.transform.children.ToList ()) {
                if (child.gameObject.active) {
                    wake (child.gameObject);
                }
            }
        }

        internal static void awake (MonoBehaviour b) {
            if (!b.awoken) {
                b.awoken = true;
                send (b, "Awake");
            }
            if (b.enabled) {
                send (b, "OnEnable");
            }
        }

        //calls a message the behaviour declares, at any access level
        internal static void send (MonoBehaviour b, string name, object value = null) {
            MethodInfo m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) {
                m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
            }
        }

        //runs a coroutine to its next yield; it stops with its behaviour, as in Unity
        internal static void step (Coroutine c) {
            routines.Remove (c);
            // Only destruction of the owner stops a coroutine here; Unity also stops it when the
            // owner's object is deactivated.
            if (c.owner.destroyed || !c.routine.MoveNext ()) {
                return;
            }
            // Any yield but WaitForSeconds resumes on the next frame here, while Unity makes a
            // yielded Coroutine wait until that one finishes.
            c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
            c.frame = frameCount;
            routines.Add (c);
        }

        //bodies fall; one that comes to overlap a collider without a body rests on top of it
        static void physics (float deltaTime) {
            List<GameObject> live = objects.Where (o => o.activeInHierarchy).ToList ();
            List<BoxCollider2D> walls = live.Where (o => o.GetComponent<Rigidbody2D> () == null).SelectMany (o => o.components.OfType<BoxCollider2D> ()).ToList ();
            foreach (Rigidbody2D body in live.Select (o => o.GetComponent<Rigidbody2D> ()).Where (b => b != null)) {
                body.velocity.y -= 9.81f * deltaTime;
                Transform t = body.transform;
                t.position = t.position + new Vector3 (body.velocity.x, body.velocity.y) * deltaTime;
                BoxCollider2D box = body.GetComponent<BoxCollider2D> ();
                if (box == null) {
                    continue;
                }
                foreach (BoxCollider2D wall in walls) {
                    Vector3 p = t.position, w = wall.transform.position;
                    float reach = (box.size.y + wall.size.y) / 2;
                    if (Math.Abs (p.x - w.x) >= (box.size.x + wall.size.x) / 2 || Math.Abs (p.y - w.y) >= reach) {
                        continue;
                    }
                    t.position = new Vector3 (p.x, w.y + reach, p.z);
                    body.velocity = new Vector2 (0, 0);
                    // Contacts are never removed, so a body gets OnCollisionEnter2D once per wall
                    // however often it lands there, where Unity sends it again after the two
                    // separate; bodies never collide with each other here.
                    if (!body.contacts.Contains (wall)) {
                        body.contacts.Add (wall);
                        body.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
                        wall.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
                    }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        //at the end of the frame
        public static void LoadScene (string sceneName) {
            Engine.pendingScene = sceneName;
        }
    }
}
