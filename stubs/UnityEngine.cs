// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events).
// Unity is not on this machine. This keeps only what the game's scripts call: objects with their
// components and hierarchy, the Awake/Start/Update lifecycle, coroutines, scenes built by
// registered builders, Resources read from files beside the build, PlayerPrefs in a small file.
// Nothing is drawn: Host.Screen() gives a text picture of the active objects instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scripts run only when Host.Start and then Host.Frame are called, and Time.time moves by the
    /// seconds passed to each Frame rather than by a clock.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed;
            bool yNull = y is null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        // Gone at the end of the frame, with its children, as in Unity.
        public static void Destroy(Object obj)
        {
            if (obj is null)
            {
                return;
            }
            // Unlike Unity, where destroying a component removes only that component, passing a
            // component here takes its whole GameObject, children included, at the end of the
            // frame.
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null && !Host.toDestroy.Contains(go))
            {
                Host.toDestroy.Add(go);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null)
            {
                // The root of whatever object is passed is kept, where Unity keeps only root
                // objects and warns when given a child.
                go.transform.root.gameObject.kept = true;
            }
        }

        // A prefab that Resources.Load gave is brought to life and returned; no other object is
        // copied by the game's scripts.
        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            if (go != null && go.prefab)
            {
                Host.BringToLife(go);
            }
            // Unity returns a new copy, but here the original is returned, so a second Instantiate
            // of one loaded prefab gives back the same live object rather than another one.
            return original;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        internal bool prefab;
        internal List<GameObject> lifeList;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, where Unity gives a plain Transform to objects
            // without UI components.
            RectTransform t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            if (Host.building != null)
            {
                prefab = Host.buildingPrefab;
                Host.building.Add(this);
            }
            else
            {
                Host.objects.Add(this);
            }
        }

        public RectTransform transform
        {
            get { return (RectTransform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes, where Unity would also send OnEnable or OnDisable to the
            // object's scripts.
            active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (Host.building == null && !prefab)
            {
                Host.Awake(c);
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            // Only whole names match, so a path with slashes, which Unity follows down the
            // hierarchy, finds nothing unless some object has that exact name.
            return Host.Live().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object uses gives null here, where Unity throws for a tag that is not
            // defined in its tag list.
            return Host.Live().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public RectTransform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            // worldPositionStays is ignored, so localPosition is left as it was set, where Unity
            // by default changes it to keep the world position.
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
            }
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            // The rect is always centred on the object, with sizeDelta as its full size, where
            // Unity's rect also depends on anchors and pivot.
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f, MidpointRounding.ToEven);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();

        // The max is excluded, as in Unity's int Range.
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        // True in the frame after Host.PressKey.
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysThisFrame.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Host.Print("Error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";

        public static RuntimePlatform platform
        {
            // Always gives LinuxPlayer, whatever machine runs this.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL, and no browser opens.
            Debug.Log("Open URL: " + url);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            // Only logs, and nothing vibrates.
            Debug.Log("Vibrate");
        }
    }

    // Ints kept in prefs.txt in Application.persistentDataPath, written at each set.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    string file = Path.Combine(Application.persistentDataPath, "prefs.txt");
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int split = line.LastIndexOf('=');
                            if (split > 0)
                            {
                                values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        internal static void Forget()
        {
            values = null;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "prefs.txt"), Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Only logs the clip's name, and no sound plays.
            Debug.Log("Sound: " + (clip == null ? "none" : clip.name));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // TextAssets are read from Resources/<path>.txt beside the build; GameObjects come from the
    // prefab builders registered with the host; sprites and textures are blank placeholders.
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Host.prefabs.ContainsKey(path))
            {
                return Host.BuildPrefab(path);
            }
            return Load(path, typeof(TextAsset));
        }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                return Host.prefabs.ContainsKey(path) ? Host.BuildPrefab(path) : null;
            }
            if (type == typeof(Sprite))
            {
                // A sprite or texture is made for any path, so these never give null the way Unity
                // does for a missing asset, and each one carries only the path as its name.
                return new Sprite { name = path };
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                return new Texture2D { name = path };
            }
            if (type == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Runs to its first yield at once; then `yield return null` waits a frame and WaitForSeconds
    // waits on Time.time. It ends with its object.
    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        float resumeTime;
        int steppedFrame;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return steppedFrame != Host.frame && Time.time + 0.0001f >= resumeTime && (waitFor == null || waitFor.done); }
        }

        internal void Step()
        {
            if (done)
            {
                return;
            }
            // A coroutine stops only when its owner is destroyed, so deactivating its object,
            // which stops coroutines in Unity, leaves it running here.
            if (owner == null || !routine.MoveNext())
            {
                done = true;
                return;
            }
            steppedFrame = Host.frame;
            resumeTime = 0f;
            waitFor = null;
            if (routine.Current is WaitForSeconds wait)
            {
                resumeTime = Time.time + wait.seconds;
            }
            else if (routine.Current is Coroutine co)
            {
                waitFor = co;
            }
            else if (routine.Current is IEnumerator inner)
            {
                waitFor = owner.StartCoroutine(inner);
            }
        }
    }

    // The host's side: what Unity's player does around the scripts. Not Unity API.
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Action> prefabs = new Dictionary<string, Action>();
        internal static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();
        internal static List<GameObject> building;
        internal static bool buildingPrefab;
        internal static int frame;
        static string pendingScene;

        // Every line the engine and the scripts print, in order.
        public static readonly List<string> Lines = new List<string>();

        public static bool Echo = true;

        public static string LoadedScene { get; private set; }

        public static string DataFolder
        {
            get { return Application.persistentDataPath; }
            set
            {
                Directory.CreateDirectory(value);
                Application.persistentDataPath = value;
                PlayerPrefs.Forget();
            }
        }

        internal static void Print(string line)
        {
            Lines.Add(line);
            if (Echo)
            {
                Console.WriteLine(line);
            }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // The builder makes one object tree; Resources.Load gives its root as a prefab.
        public static void RegisterPrefab(string path, Action build)
        {
            prefabs[path] = build;
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                throw new ArgumentException("No scene registered as " + name);
            }
            pendingScene = name;
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => !go.destroyed).ToList();
        }

        internal static GameObject BuildPrefab(string path)
        {
            List<GameObject> outer = building;
            bool outerPrefab = buildingPrefab;
            building = new List<GameObject>();
            buildingPrefab = true;
            prefabs[path]();
            List<GameObject> made = building;
            building = outer;
            buildingPrefab = outerPrefab;
            GameObject root = made.First(go => go.transform.parent == null);
            root.prefab = true;
            root.lifeList = made;
            return root;
        }

        internal static void BringToLife(GameObject root)
        {
            List<GameObject> made = root.lifeList ?? new List<GameObject> { root };
            root.lifeList = null;
            foreach (GameObject go in made)
            {
                go.prefab = false;
                objects.Add(go);
            }
            AwakeAll(made);
        }

        static void AwakeAll(List<GameObject> made)
        {
            // Awake runs for every built object, active or not, where Unity holds it back until an
            // inactive object is first activated.
            foreach (GameObject go in made)
            {
                foreach (Component c in go.components.ToList())
                {
                    Awake(c);
                }
            }
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
        }

        static void Call(MonoBehaviour mb, string method)
        {
            // Only Awake, Start and Update are ever called, and only in forms without parameters,
            // so Unity messages such as OnEnable, OnDestroy or LateUpdate never run here.
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                // An exception in a script ends the whole frame and reaches whoever called
                // Host.Frame, where Unity would log it and go on with the other scripts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Loads the scene now, without waiting for a frame: for the start of a run.
        public static void Start(string scene)
        {
            LoadScene(scene);
            BuildPendingScene();
        }

        static void BuildPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in Live())
            {
                if (!go.transform.root.gameObject.kept)
                {
                    Kill(go);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            LoadedScene = name;
            building = new List<GameObject>();
            buildingPrefab = false;
            scenes[name]();
            List<GameObject> made = building;
            building = null;
            objects.AddRange(made);
            AwakeAll(made);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Kill(child.gameObject);
            }
        }

        // One frame of the given length: scene load, Start, Update, coroutines, then destroys.
        public static void Frame(float seconds = 0.1f)
        {
            frame++;
            Time.time += seconds;
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(keysNextFrame);
            keysNextFrame.Clear();
            BuildPendingScene();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours.Where(b => !b.started))
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.Where(b => b.started))
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.done && co.Ready)
                {
                    co.Step();
                }
            }
            EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToList();
        }

        static void EndFrame()
        {
            foreach (GameObject go in toDestroy.ToList())
            {
                go.transform.SetParent(null);
                Kill(go);
            }
            toDestroy.Clear();
            objects.RemoveAll(go => go.destroyed);
            foreach (Coroutine co in coroutines)
            {
                if (co.owner.destroyed)
                {
                    co.done = true;
                }
            }
            coroutines.RemoveAll(co => co.done);
        }

        public static void PressKey(KeyCode key)
        {
            keysNextFrame.Add(key);
        }

        // Taps the n-th (from 1) active button with that object name, in screen order.
        public static bool Tap(string name, int n = 1)
        {
            List<UI.Button> buttons = Hierarchy().Select(go => go.GetComponent<UI.Button>()).Where(b => b != null && b.name == name).ToList();
            if (n < 1 || n > buttons.Count)
            {
                Print("No button " + name + (n > 1 ? "#" + n : string.Empty));
                return false;
            }
            UI.Button button = buttons[n - 1];
            if (!button.interactable)
            {
                Print(name + " is not interactable");
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        // The active objects, depth first, in sibling order.
        static List<GameObject> Hierarchy()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Live().Where(go => go.transform.parent == null))
            {
                Walk(go, list, 0, null);
            }
            return list;
        }

        static void Walk(GameObject go, List<GameObject> list, int depth, List<string> lines)
        {
            if (!go.active)
            {
                return;
            }
            list.Add(go);
            if (lines != null)
            {
                lines.Add(new string(' ', depth * 2) + Describe(go));
            }
            foreach (Transform child in go.transform.children)
            {
                Walk(child.gameObject, list, depth + 1, lines);
            }
        }

        static string Describe(GameObject go)
        {
            string line = go.name;
            UI.Button button = go.GetComponent<UI.Button>();
            if (button != null)
            {
                line = "[" + line + "]" + (button.interactable ? string.Empty : " (not interactable)");
            }
            UI.Text text = go.GetComponent<UI.Text>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            }
            UI.Image image = go.GetComponent<UI.Image>();
            Sprite sprite = image == null ? null : image.overrideSprite ?? image.sprite;
            if (sprite != null)
            {
                line += " <" + sprite.name + ">";
            }
            UI.RawImage raw = go.GetComponent<UI.RawImage>();
            if (raw != null && raw.texture != null)
            {
                line += " <" + raw.texture.name + ">";
            }
            UI.Slider slider = go.GetComponent<UI.Slider>();
            if (slider != null)
            {
                line += " = " + slider.value;
            }
            return line;
        }

        // A text picture of the screen: each active object, indented under its parent.
        public static string Screen()
        {
            List<string> lines = new List<string> { "-- " + LoadedScene + " --" };
            foreach (GameObject go in Live().Where(go => go.transform.parent == null))
            {
                Walk(go, new List<GameObject>(), 0, lines);
            }
            return string.Join(Environment.NewLine, lines);
        }

        // Forgets every object, scene, prefab, key and printed line, for a fresh run.
        public static void Reset(string dataFolder)
        {
            foreach (GameObject go in objects)
            {
                Kill(go);
            }
            objects.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            scenes.Clear();
            prefabs.Clear();
            keysThisFrame.Clear();
            keysNextFrame.Clear();
            Lines.Clear();
            building = null;
            pendingScene = null;
            LoadedScene = null;
            Time.time = 0f;
            DataFolder = dataFolder;
            GooglePlayGames.PlayGamesPlatform.Reset();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the next frame.
        public static void LoadScene(string sceneName)
        {
            // A name with no registered builder throws ArgumentException at once, where Unity logs
            // an error instead.
            Host.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}
