// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and ScriptableObject. Objects live in memory; Destroy acts at once, not at frame end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            foreach (var component in map.Values.OfType<Component>())
                RemapFields(component, map);
            copy.transform.SetParent(parent, false);
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToArray())
                    Destroy(child.gameObject);
                gameObject.transform.SetParent(null, true);
                foreach (var component in gameObject.components)
                    component.destroyed = true;
                lock (GameObject.SceneObjects)
                    GameObject.SceneObjects.Remove(gameObject);
                gameObject.destroyed = true;
                gameObject.OnDestroyed?.Invoke();
                return;
            }

            // A Transform can be destroyed here like any component, unlike Unity, which refuses
            // and logs an error.
            if (obj is Component destroyedComponent)
                destroyedComponent.gameObject.components.Remove(destroyedComponent);
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            lock (GameObject.SceneObjects)
                return GameObject.SceneObjects.Where(o => o.activeInHierarchy)
                    .SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            // Every copy keeps the source name, unlike Unity, where the root copy's name gains
            // "(Clone)".
            var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (var component in source.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a List or other reference field is
                // shared with the original, and RemapFields retargets only fields holding an
                // Object directly; Unity instead copies serialized data and remaps references
                // inside lists and arrays too.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }

            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        private static void RemapFields(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                     BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out var copy))
                        field.SetValue(component, copy);
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> SceneObjects = new();

        internal readonly List<Component> components = new();
        internal bool dontDestroyOnLoad;
        internal Action OnDestroyed;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            lock (SceneObjects)
                SceneObjects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Unlike Unity, no Awake or OnEnable is called on the new component, and a second
            // Transform can be added.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            // Unity's serializer never leaves a serialized list null.
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) &&
                    field.GetValue(component) == null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }

            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal void MarkAsAsset()
        {
            lock (SceneObjects)
                SceneObjects.Remove(this);
        }
    }

    public class Component : Object
    {
        /// <summary>
        /// Component.name is its own property here, unlike Unity, where a component's name reads
        /// and writes its GameObject's name.
        /// </summary>
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get => parentTransform is null
                ? localPosition
                : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null
                ? value
                : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null
                ? value
                : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var worldPosition = position;
            var worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (!worldPositionStays)
                return;
            position = worldPosition;
            rotation = worldRotation;
        }
    }
}
