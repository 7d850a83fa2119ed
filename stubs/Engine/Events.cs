// Stand-in for the game engine's UnityEngine.Events (not the real engine): UnityAction, UnityEventBase, UnityEvent,
// UnityEvent<T0>. Persistent calls (set in data, the editor's "On Click ()" list) run before listeners added in code.
// Invoke does not catch: exceptions reach the caller (the host's event dispatch logs them).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>One persistent call: a method by name on a target object, with an optional constant argument.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public object argument;
        public bool hasArgument;

        internal void Invoke(object[] eventArgs)
        {
            if (target == null) return;
            var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName).ToList();
            MethodInfo mi;
            object[] args;
            // With a constant argument, the first one-parameter overload of that name is taken
            // whatever its parameter type; Unity's persistent call records the argument type and
            // binds that exact overload.
            if (hasArgument) { mi = methods.FirstOrDefault(m => m.GetParameters().Length == 1); args = new[] { argument }; }
            else
            {
                mi = methods.FirstOrDefault(m => m.GetParameters().Length == eventArgs.Length && eventArgs.Length > 0
                                                 && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(eventArgs.Select(a => a?.GetType() ?? typeof(object)), new Assignable()))
                     ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
                args = mi != null && mi.GetParameters().Length > 0 ? eventArgs : new object[0];
            }
            if (mi == null) throw new MissingMethodException(target.GetType().FullName, methodName);
            try { mi.Invoke(target, args); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        class Assignable : IEqualityComparer<Type>
        {
            public bool Equals(Type param, Type arg) => param.IsAssignableFrom(arg) || arg == typeof(object);
            public int GetHashCode(Type t) => 0;
        }
    }

    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        public abstract void RemoveAllListeners();
        public int GetPersistentEventCount() => persistentCalls.Count;
        internal void InvokePersistent(params object[] args)
        {
            foreach (var c in persistentCalls.ToArray()) c.Invoke(args);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public override void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            InvokePersistent();
            foreach (var l in listeners.ToArray()) l();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public override void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (var l in listeners.ToArray()) l(arg0);
        }
    }
}
