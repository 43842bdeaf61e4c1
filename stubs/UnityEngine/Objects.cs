// Stand-in for the game engine (UnityEngine): objects, components and the scene's object list.
// It renders nothing; it holds only what the campus scripts and the console host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        /// <summary>An active copy of the original's object, with a copy of each component.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            // The rotation argument is ignored and child objects are not copied, unlike the
            // engine, which applies the rotation and clones the whole hierarchy. MemberwiseClone
            // also makes only a shallow copy of each component.
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            foreach (Component component in copy.components.ToArray()) Engine.Send(component, "Awake");
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>
        /// This only sets this object's own flag: no Awake or OnEnable is sent on activation, and
        /// children do not follow their parent, unlike the engine.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Awake runs at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (active) Engine.Send(component, "Awake");
            return component;
        }

        /// <summary>Active objects only; a leading "/" finds root objects only.</summary>
        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            if (rootOnly) name = name.Substring(1);
            // Names are compared whole, so a path such as a/b finds nothing here, unlike the
            // engine, which walks the hierarchy along the path.
            return Engine.objects.FirstOrDefault(o => o.active && o.name == name && (!rootOnly || o.transform.parent == null));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        private Vector3 local;
        private Vector3 facing = Vector3.forward;
        private Transform parentTransform;

        /// <summary>Relative to the parent, along the parent's right, up and forward.</summary>
        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + parentTransform.right * local.x + parentTransform.up * local.y + parentTransform.facing * local.z; }
            set
            {
                if (parentTransform == null) { local = value; return; }
                Vector3 offset = value - parentTransform.position;
                local = new Vector3(Vector3.Dot(offset, parentTransform.right), Vector3.Dot(offset, parentTransform.up), Vector3.Dot(offset, parentTransform.facing));
            }
        }

        public Vector3 forward { get { return facing; } set { facing = value.normalized; } }

        private Vector3 right
        {
            get
            {
                Vector3 r = Vector3.Cross(new Vector3(0, 1, 0), facing);
                return r.magnitude < 1e-6f ? new Vector3(1, 0, 0) : r.normalized;
            }
        }

        private Vector3 up { get { return Vector3.Cross(facing, right); } }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>A sphere of radius 1 around its object: the stand-in has no meshes.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize;
        public float depth;
        public Rect pixelRect;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Terrain : Component { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { return vectors[propertyName]; }
    }
}
