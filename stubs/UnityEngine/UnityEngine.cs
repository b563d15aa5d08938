// A stand-in for the Unity engine, which these machines lack: only what the piano's scripts,
// Physics.Raycast and the host in examples/Piano call. It is not Unity's code.
// The speaker is standard output: AudioSource.Play writes "play <clip name>".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// In this stub Object holds one static list of GameObjects, so every load and every test
    /// shares the same scene.
    /// </summary>
    public class Object
    {
        static List<GameObject> scene = new List<GameObject>();

        public string name { get; set; }

        internal static void Add(GameObject gameObject)
        {
            scene.Add(gameObject);
        }

        /// <summary>
        /// The rotation argument is ignored here, and only the components of the original's own
        /// GameObject are copied, unlike Unity, which also applies the rotation and copies child
        /// objects.
        /// </summary>
        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.gameObject.name + "(Clone)");
            clone.tag = original.gameObject.tag;
            foreach (Component component in original.gameObject.components)
                if (!(component is Transform))
                    clone.components.Add(component.CloneFor(clone));
            clone.transform.position = position;
            return clone.transform;
        }

        /// <summary>
        /// Here a GameObject leaves the scene at once and any other Object, such as a component, is
        /// ignored, unlike Unity, which destroys components too and defers destruction to the end
        /// of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            scene.Remove(obj as GameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return scene.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform;

        // A new GameObject joins the scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        internal Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// Any index other than 0 or 1 gives z here, unlike Unity, which throws for an index
        /// outside 0 to 2.
        /// </summary>
        public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen here is always 1920 by 1080, unlike Unity, which reports the real window
        /// size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    // Sound files are not in the project: a clip is a blank placeholder known by its name.
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("play " + clip.name);
        }
    }

    public enum KeyCode { Tab, RightShift, LeftArrow, RightArrow }

    // The host sets what went down or up in the current frame, and clears it after the frame.
    public static class Input
    {
        public static HashSet<string> keysDown = new HashSet<string>();
        public static HashSet<string> keysUp = new HashSet<string>();
        public static int mouseButtonDown = -1;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
        public static bool GetKeyUp(string name) { return keysUp.Contains(name); }
        public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return mouseButtonDown == button; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;

        // The first camera of the scene tagged MainCamera.
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
        }

        // An orthographic camera looks along +z; one screen pixel is 2 * orthographicSize / Screen.height world units.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // Every camera is treated as orthographic and unrotated here, unlike Unity, where a
            // new camera is perspective unless set otherwise.
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 point = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.height / 2f) * unit, 0f);
            return new Ray(transform.position + point, new Vector3(0f, 0f, 1f));
        }
    }

    // A box of the given size, centred on its transform's position.
    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public static class Physics
    {
        // The nearest box that the ray passes through within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                // With enter starting at 0, a ray whose origin lies inside a box hits it here,
                // unlike Unity, which does not detect colliders that contain the ray's origin.
                float enter = 0f, exit = nearest;
                for (int i = 0; i < 3; i++)
                {
                    float low = box.transform.position[i] - box.size[i] / 2f, high = low + box.size[i];
                    if (ray.direction[i] == 0f)
                    {
                        if (ray.origin[i] < low || ray.origin[i] > high) exit = -1f;
                        continue;
                    }
                    float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}
