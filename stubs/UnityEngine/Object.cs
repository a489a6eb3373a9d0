// Stand-in for UnityEngine.Object: a name, Destroy (carried out at the end of the frame),
// DontDestroyOnLoad, Instantiate (a deep copy of a hierarchy and of its serialized fields), and
// the rule that a destroyed object compares equal to null and converts to false.
using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;

        /// <summary>
        /// In this stub the name can still be read and set on a destroyed object, while Unity
        /// throws there.
        /// </summary>
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o is null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { if (!(o is null)) Engine.QueueDestroy(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            // Here a non-root object marks its whole root as kept, while Unity logs a warning for
            // a non-root object.
            if (g != null) g.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null, false, default, default);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Clone(original, parent, false, default, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, null, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Clone(original, parent, true, position, rotation);
        }

        static T Clone<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            // A null original throws NullReferenceException here, where Unity throws
            // ArgumentException. An Object that is neither a GameObject nor a Component throws
            // InvalidCastException here, though Unity copies it.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (placed) { copy.transform.position = position; copy.transform.rotation = rotation; }
            Engine.Adopt(copy);
            return (T)map[original];
        }

        static GameObject CopyHierarchy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform, true);
            g.tag = src.tag; g.layer = src.layer; g.selfActive = src.selfActive;
            map[src] = g; map[src.transform] = g.transform;
            src.transform.CopyPoseTo(g.transform);
            if (parent != null) g.transform.AttachTo(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(copy);
                map[c] = copy;
            }
            for (int i = 0; i < src.transform.childCount; i++) CopyHierarchy(src.transform.GetChild(i).gameObject, g.transform, map);
            return g;
        }

        // Scripts copy their public and [SerializeField] fields, as the editor serializes them;
        // engine components copy all of their state. References into the copied hierarchy are
        // pointed at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
            to.OnCopied();
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object u) return map.TryGetValue(u, out Object m) ? m : u;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            Type t = v.GetType();
            // Struct values are kept as they stand, so object references inside a struct still
            // point into the original hierarchy, whereas Unity points them at the copies.
            if (t.IsValueType || t.GetCustomAttribute<SerializableAttribute>() == null || v is Delegate) return v;
            object c = Activator.CreateInstance(t, true);
            for (; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) f.SetValue(c, CopyValue(f.GetValue(v), map));
            return c;
        }
    }
}
