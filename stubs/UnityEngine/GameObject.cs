// Stand-in for UnityEngine.GameObject: name, tag, layer, active state, components, Find,
// FindGameObjectsWithTag and CreatePrimitive. Objects made while StandIn.Engine.MakingAssets is on
// are prefabs: not in the scene, not found by Find and sent no messages.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public enum PrimitiveType { Cube }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, keptOnLoad, isAsset;
        Transform ownTransform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, Engine.MakingAssets) { Engine.Register(this); }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, Engine.MakingAssets)
        {
            Engine.Register(this);
            foreach (Type t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            this.name = name;
            isAsset = asset;
            ownTransform = rect ? new RectTransform() : new Transform();
            Attach(ownTransform);
        }

        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { for (Transform t = ownTransform; t != null; t = t.parent) if (!t.gameObject.selfActive) return false; return true; }
        }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            // Switching an object on or off sends no OnEnable or OnDisable here, unlike Unity.
            // Switching it on only delivers Awake to scripts at or under it that have not woken
            // yet.
            if (value && activeInHierarchy) Engine.WakeUp(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            c.OnAdded();
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>() { return ownTransform.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return ownTransform.GetComponentInParent<T>(); }

        public static GameObject Find(string name) { return Engine.Find(name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.FindWithTag(tag); }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject("Cube");
            g.AddComponent<MeshFilter>().sharedMesh = Mesh.Cube();
            g.AddComponent<MeshRenderer>();
            g.AddComponent<BoxCollider>();
            return g;
        }
    }
}
