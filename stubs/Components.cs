// Stand-in for Unity's built-in components, input, physics and the Android bridge, written for
// this project from what its scripts call. Sound and the phone's activity are not here: they
// print "sound: CLIP" and "android: METHOD". Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic: a 1280 x 720 screen centred on the camera, 100 pixels a unit.
    /// </summary>
    public class Camera : Behaviour
    {
        private const float width = 1280, height = 720, pixelsPerUnit = 100;

        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.components)
                {
                    Camera camera = c as Camera;
                    if (camera != null && camera.live && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position + transform.right * ((position.x - width / 2) / pixelsPerUnit)
                + transform.up * ((position.y - height / 2) / pixelsPerUnit);
            return new Ray(origin, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(width / 2 + Vector3.Dot(d, transform.right) * pixelsPerUnit,
                height / 2 + Vector3.Dot(d, transform.up) * pixelsPerUnit, Vector3.Dot(d, transform.forward));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box on an active object that the ray crosses; each box is centred
        /// on its position, sized by its lossy scale, along the world's axes.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Component c in EngineHost.components)
            {
                BoxCollider box = c as BoxCollider;
                if (box == null || !box.enabled || box.destroyed || !box.gameObject.running)
                {
                    continue;
                }
                Vector3 centre = box.transform.position;
                Vector3 size = box.transform.lossyScale;
                // A ray that starts inside a box hits it at distance 0 here, whereas Unity's
                // Physics.Raycast does not detect a collider that contains the ray's origin.
                float enter = 0, exit = float.MaxValue;
                float[] o = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] half = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    if (Math.Abs(d[axis]) < 1e-9f)
                    {
                        if (Math.Abs(o[axis]) > half[axis])
                        {
                            exit = -1;
                        }
                        continue;
                    }
                    float t1 = (-half[axis] - o[axis]) / d[axis];
                    float t2 = (half[axis] - o[axis]) / d[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>
    /// One clip whose length and events the host sets; while enabled with speed above 0 its
    /// normalized time runs on, and each event crossed calls its method on the object's
    /// behaviours.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        private float clipLength = 1;
        private float normalizedTime;
        private List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();

        public void setClip(float length)
        {
            clipLength = length;
        }

        public void addEvent(float time, string method)
        {
            events.Add(new KeyValuePair<float, string>(time, method));
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // Only the normalized time is set: the state name and layer are ignored, unlike Unity,
            // which switches to the named state.
            this.normalizedTime = normalizedTime;
        }

        internal void advance()
        {
            if (speed <= 0)
            {
                return;
            }
            float before = normalizedTime;
            normalizedTime += Time.deltaTime * speed / clipLength;
            foreach (KeyValuePair<float, string> e in events)
            {
                if (before < e.Key - 1e-4f && normalizedTime >= e.Key - 1e-4f)
                {
                    foreach (Component c in gameObject.components.ToArray())
                    {
                        if (c is MonoBehaviour)
                        {
                            EngineHost.call(c, e.Value);
                        }
                    }
                }
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        public void Play()
        {
            // Only the clip's name is printed; volume and loop change nothing here, while Unity
            // plays the clip at the source's volume.
            Console.WriteLine("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    /// <summary>
    /// The pointer and touch 0 as the host sets them; a button press and a touch phase are read
    /// off the change from the frame before.
    /// </summary>
    public static class Input
    {
        internal static Vector2 pointer;
        internal static bool held;
        internal static bool touchDown;
        internal static Vector2 touchPosition;
        private static bool wasHeld;
        private static bool pressed;
        private static bool touchWasDown;
        private static Vector2 lastTouch;
        private static Touch[] current = new Touch[0];

        public static Vector3 mousePosition
        {
            get { return pointer; }
        }

        public static bool GetMouseButton(int button)
        {
            // Both mouse reads ignore the button number, so buttons 1 and 2 report the same as 0,
            // unlike Unity, which tracks each button separately.
            return held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return pressed;
        }

        public static int touchCount
        {
            get { return current.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])current.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return current[index];
        }

        internal static void beginFrame()
        {
            pressed = held && !wasHeld;
            wasHeld = held;
            current = new Touch[0];
            if (touchDown || touchWasDown)
            {
                Touch touch = new Touch();
                touch.position = touchPosition;
                bool moved = touchPosition.x != lastTouch.x || touchPosition.y != lastTouch.y;
                touch.phase = !touchDown ? TouchPhase.Ended : (!touchWasDown ? TouchPhase.Began : (moved ? TouchPhase.Moved : TouchPhase.Stationary));
                current = new[] { touch };
            }
            touchWasDown = touchDown;
            lastTouch = touchPosition;
        }

        internal static void reset()
        {
            pointer = Vector2.zero;
            held = wasHeld = pressed = touchDown = touchWasDown = false;
            touchPosition = lastTouch = Vector2.zero;
            current = new Touch[0];
        }
    }

    /// <summary>
    /// The phone's Java side is not here: a call prints "android: METHOD".
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className)
        {
        }

        public void Call(string methodName)
        {
            Console.WriteLine("android: " + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            // Any field name yields a fresh AndroidJavaObject, unlike Unity, which reads the Java
            // static field. A T other than AndroidJavaObject or its base types makes the cast
            // throw InvalidCastException.
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
