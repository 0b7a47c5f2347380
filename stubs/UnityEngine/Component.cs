// Stand-in for UnityEngine.Component, MonoBehaviour and Transform (Unity is not installed here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool _awake;
        internal bool _started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual void Tick()
        {
        }

        internal void Kill()
        {
            if (_destroyed)
            {
                return;
            }
            _destroyed = true;
            gameObject._components.Remove(this);
            if (this is MonoBehaviour behaviour)
            {
                Host.Send(behaviour, "OnDestroy");
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> _children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public int childCount => _children.Count;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

        public void SetParent(Transform newParent)
        {
            var worldPosition = position;
            var worldRotation = rotation;
            parent?._children.Remove(this);
            parent = newParent;
            newParent?._children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public IEnumerator GetEnumerator() => _children.GetEnumerator();
    }
}
