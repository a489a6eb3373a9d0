// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the owning object, component
// look-ups, the enabled switch, and Invoke/InvokeRepeating/CancelInvoke on game time. The engine
// loop in StandIn.Engine calls the messages (Awake, Start, FixedUpdate, Update, ...) by name.
using System;
using StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

        // Called once a component is attached by AddComponent, before Awake.
        internal virtual void OnAdded() { }
        // Called on the copy after Instantiate has copied the fields, before Awake.
        internal virtual void OnCopied() { }
        // Called when the component or its object is destroyed.
        internal virtual void OnRemoved() { }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.Cancel(this, null); }
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
    }
}
