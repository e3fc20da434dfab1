// Stand-in for Unity's player loop, written for this project: it runs Awake, Start, Update,
// coroutines, animators and tweens frame by frame, destroys and loads scenes, and gives the host
// (example/ and tests/) the little it needs to drive the game. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string activeScene = "";
        private static string pendingScene;

        /// <summary>
        /// What SceneManager.LoadScene(name) builds, as the editor's scene would.
        /// </summary>
        public static void registerScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>
        /// A new prefab under a Resources path: an asset in no scene, never updated.
        /// </summary>
        public static GameObject prefab(string path)
        {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            go.asset = true;
            objects.Remove(go);
            Resources.assets[path] = go;
            return go;
        }

        public static void setPointer(Vector2 position, bool held)
        {
            Input.pointer = position;
            Input.held = held;
        }

        public static void setTouch(bool down, Vector2 position)
        {
            Input.touchDown = down;
            Input.touchPosition = position;
        }

        /// <summary>
        /// An object by name or path ("a/b"), active or not; an active one first.
        /// </summary>
        public static GameObject find(string path)
        {
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            GameObject found = null;
            foreach (GameObject go in objects)
            {
                if (go.name != first || !go.live)
                {
                    continue;
                }
                Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
                if (t != null && found == null)
                {
                    found = t.gameObject;
                }
            }
            return found;
        }

        /// <summary>
        /// Forgets every object, scene, prefab, preference, the time and the input.
        /// </summary>
        public static void reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            doomed.Clear();
            builders.Clear();
            DG.Tweening.Tweener.tweens.Clear();
            Resources.assets.Clear();
            PlayerPrefs.values.Clear();
            Time.reset();
            Input.reset();
            activeScene = "";
            pendingScene = null;
        }

        /// <summary>
        /// One frame: Start, Update, tweens (DOTween's own update), coroutines, animators, then
        /// the scene load and the destroys that are due.
        /// </summary>
        public static void frame()
        {
            Time.advance();
            Input.beginFrame();
            for (int i = 0; i < components.Count; i++)
            {
                MonoBehaviour b = components[i] as MonoBehaviour;
                if (b != null && !b.started && b.live)
                {
                    b.started = true;
                    call(b, "Start");
                }
            }
            int count = components.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour b = components[i] as MonoBehaviour;
                if (b != null && b.started && b.live)
                {
                    call(b, "Update");
                }
            }
            DG.Tweening.Tweener.updateAll();
            foreach (Coroutine c in coroutines.ToArray())
            {
                MonoBehaviour owner = c.owner;
                if (owner.destroyed || !owner.gameObject.running)
                {
                    coroutines.Remove(c);
                }
                else if (c.due && !c.step())
                {
                    coroutines.Remove(c);
                }
            }
            // Objects made by an event are added at the end; none is removed before the frame's end.
            count = components.Count;
            for (int i = 0; i < count; i++)
            {
                Animator animator = components[i] as Animator;
                if (animator != null && animator.live)
                {
                    animator.advance();
                }
            }
            if (pendingScene != null)
            {
                loadScene();
            }
            foreach (KeyValuePair<Object, double> entry in doomed.ToArray())
            {
                if (entry.Value <= Time.now + 1e-6)
                {
                    doomed.Remove(entry);
                    remove(entry.Key);
                }
            }
            components.RemoveAll(c => c.destroyed);
        }

        internal static void requestScene(string name)
        {
            pendingScene = name;
        }

        private static void loadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            Console.WriteLine("scene: " + name);
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept && !go.destroyed)
                {
                    remove(go);
                }
            }
            // An unregistered name still empties the scene and becomes the active scene name here.
            // Unity logs the error and keeps the current scene.
            activeScene = name;
            Action builder;
            if (builders.TryGetValue(name, out builder))
            {
                builder();
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
            }
        }

        internal static void destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            if (t <= 0 && go != null)
            {
                go.dying = true;
            }
            doomed.Add(new KeyValuePair<Object, double>(obj, t <= 0 ? double.MinValue : Time.now + t));
        }

        private static void remove(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            Component component = obj as Component;
            if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToArray())
            {
                remove(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>
        /// Runs Awake once for each behaviour whose object is now active in a scene.
        /// </summary>
        internal static void awaken()
        {
            for (int i = 0; i < components.Count; i++)
            {
                Behaviour b = components[i] as Behaviour;
                if (b != null && !b.awoken && !b.destroyed && b.gameObject.running)
                {
                    b.awoken = true;
                    call(b, "Awake");
                }
            }
        }

        /// <summary>
        /// Calls the parameterless method of that name, of any access, as Unity's messages do.
        /// </summary>
        internal static void call(Component target, string method)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + method;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                for (Type t = type; t != null && info == null; t = t.BaseType)
                {
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = info;
            }
            if (info != null)
            {
                try
                {
                    info.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        /// <summary>
        /// Copies the tree with its components and their field values; references inside the
        /// tree point at the copies.
        /// </summary>
        internal static GameObject instantiate(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = cloneTree(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    copyFields(pair.Key, pair.Value, copies);
                }
            }
            awaken();
            return copy;
        }

        private static GameObject cloneTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.setActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    Component clone = (Component)Activator.CreateInstance(c.GetType());
                    copy.attach(clone);
                    copies[c] = clone;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                cloneTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        private static void copyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied, private ones included, except the two lifecycle
                // flags. Unity's Instantiate copies only serialized fields, so a private
                // unserialized field that Unity would reset keeps its value in the copy here.
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name == "awoken" || field.Name == "started")
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    Object mapped;
                    if (value is Object && copies.TryGetValue((Object)value, out mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(to, value);
                }
            }
        }
    }

    public static class Time
    {
        private const float frameTime = 1f / 60;
        internal static double now;

        public static float timeScale = 1;

        public static float deltaTime
        {
            // Each frame is exactly 1/60 s times timeScale, unlike Unity, where deltaTime follows
            // the real time between frames. A timeScale of 0 therefore stops Time.now.
            get { return frameTime * timeScale; }
        }

        internal static int frameCount;

        internal static void advance()
        {
            frameCount++;
            now += deltaTime;
        }

        internal static void reset()
        {
            now = 0;
            frameCount = 0;
            timeScale = 1;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            // Errors are printed to standard output exactly like Log; Unity records them as errors
            // in its log.
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are cleared by EngineHost.reset, unlike Unity, which
        /// stores them between runs; only ints are supported here.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// A registered asset; a missing Sprite or AudioClip is a blank placeholder named after
        /// the path's last part, since the art is not here; else null.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset))
            {
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            if (type != typeof(Sprite) && type != typeof(AudioClip))
            {
                return null;
            }
            asset = (Object)Activator.CreateInstance(type);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = asset;
            return asset;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame: every object not kept is destroyed, then the scene's
        /// builder runs.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.requestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.name = EngineHost.activeScene;
            return scene;
        }
    }
}
