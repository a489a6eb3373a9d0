// Stand-in for UnityEngine.Events: UnityAction, UnityAction<T0>, UnityEvent and UnityEvent<T0>.
// Only runtime listeners exist (no editor, so no persistent ones); they are kept out of
// serialization, so a copy made by Instantiate starts with none, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> listeners = new List<Delegate>();

        internal void Add(Delegate d) { if (d != null) listeners.Add(d); }

        // A copy, so listeners added or removed while the event runs take effect next time.
        internal Delegate[] Current() { return listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void Invoke()
        {
            foreach (Delegate d in Current()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Current()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
