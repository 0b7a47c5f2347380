// Stand-in for UnityEngine.Object and GameObject (Unity is not installed here): scene objects, copies and destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public string name { get; set; }

        private static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj._destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => !IsNull(obj);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = original.CopyTree(null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Debug.Log($"Instantiate {copy.name} at {position}");
            return copy;
        }

        // A field that points inside the copied hierarchy is pointed at the copy, as Unity's copy does.
        private static void CopyFields(Component from, Object to, Dictionary<Object, Object> map)
        {
            // Every instance field down to MonoBehaviour is copied, private ones included. Unity's
            // Instantiate carries over only serialized fields, so there a private field without
            // SerializeField keeps its default in the copy.
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(from);
                    if (value is Object inner && map.TryGetValue(inner, out var mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// Destruction happens at once here, and a GameObject is logged. Unity's Destroy waits
        /// until the end of the current frame and writes nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && !gameObject._destroyed)
            {
                Debug.Log($"Destroy {gameObject.name}");
                gameObject.Kill();
            }
            else if (obj is Component component)
            {
                component.Kill();
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf => _active;
        internal bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Host.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != _active && Host.Objects.Contains(this))
            {
                Debug.Log($"{(value ? "Show" : "Hide")} {name}");
            }
            _active = value;
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => _components.Find(type.IsInstanceOfType);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();

        private Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, _active = _active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var component in _components)
            {
                if (!(component is Transform))
                {
                    map[component] = copy.Add(component.GetType());
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CopyTree(copy.transform, map);
            }
            return copy;
        }

        internal void Kill()
        {
            foreach (Transform child in new List<Transform>(transform._children))
            {
                child.gameObject.Kill();
            }
            foreach (var component in _components.ToArray())
            {
                component.Kill();
            }
            transform.SetParent(null);
            _destroyed = true;
            Host.Objects.Remove(this);
        }
    }
}
