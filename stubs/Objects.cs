// Stand-in for the Unity engine (not Unity's code): objects, components, the hierarchy and plain values,
// with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy of the object with copies of its components and children, in the loaded scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, while Unity applies it to the copy.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                // Fields are copied shallow, so references to the original's own objects still
                // point at the original, while Unity remaps them to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                Transform child = original.transform.GetChild(i);
                Instantiate(child.gameObject, position + child.localPosition, rotation).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// The tree is marked destroyed and detached at once, while Unity destroys after the
        /// current Update loop; a component passed in is ignored here, where Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is not GameObject gameObject) return;
            foreach (GameObject destroyed in gameObject.Tree(true)) destroyed.destroyed = true;
            Transform parent = gameObject.transform.parent;
            (parent == null ? Engine.roots : parent.children).Remove(gameObject.transform);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A new object at the root of the loaded scene; RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Engine.roots.Add(transform);
            foreach (Type type in components.Where(type => type != typeof(RectTransform))) AddComponent(type);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>This object, then its children depth-first in hierarchy order; inactive children are skipped unless all.</summary>
        internal IEnumerable<GameObject> Tree(bool all)
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                if (all || child.gameObject.activeSelf)
                    foreach (GameObject gameObject in child.gameObject.Tree(all)) yield return gameObject;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(gameObject => gameObject.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// Any tag is accepted here, while Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(gameObject => gameObject.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            gameObject.Tree(includeInactive).SelectMany(child => child.components.OfType<T>()).ToArray();
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // The parents' rotation and scale are ignored here, while Unity's position goes
            // through them.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            (parent == null ? Engine.roots : parent.children).Remove(this);
            parent = newParent;
            (parent == null ? Engine.roots : parent.children).Add(this);
            position = world;
        }

        /// <summary>
        /// The angles are simply added here, while Unity composes the rotation in local space.
        /// </summary>
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

        /// <summary>Turns the object about the y axis to face the point.</summary>
        public void LookAt(Vector3 point) =>
            eulerAngles = new Vector3(0, (float)(Math.Atan2(point.x - position.x, point.z - position.z) * 180 / Math.PI), 0);
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component { }

    public class Canvas : Component { }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        /// <summary>There is no sound device: the clip's name goes to the console.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip?.name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum KeyCode { None, Escape }

    /// <summary>Physics.Raycast hits the collider that the host points at, so a ray carries nothing.</summary>
    public struct Ray { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }
}
