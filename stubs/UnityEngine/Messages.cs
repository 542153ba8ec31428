// Stand-in for the Unity engine's message dispatch (the engine is not part of this project): Awake, Start,
// Update ... and SendMessage reach private methods by name through reflection; a method that returns an
// IEnumerator is started as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] Candidates(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MethodInfo[] found;
            if (cache.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                    if (list.Exists(x => SameSignature(x, m))) continue;
                    list.Add(m);
                }
            }
            found = list.ToArray();
            cache[key] = found;
            return found;
        }

        static bool SameSignature(MethodInfo a, MethodInfo b)
        {
            ParameterInfo[] pa = a.GetParameters();
            ParameterInfo[] pb = b.GetParameters();
            return pa.Length == pb.Length && (pa.Length == 0 || pa[0].ParameterType == pb[0].ParameterType);
        }

        /// <summary>The overload whose parameters fit: with a value, one parameter that takes it, else none;
        /// without a value, none.</summary>
        static MethodInfo Pick(Type type, string name, object value, bool hasValue, bool allowParameter)
        {
            MethodInfo none = null;
            foreach (MethodInfo m in Candidates(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    if (none == null) none = m;
                    continue;
                }
                if (!allowParameter) continue;
                Type pt = ps[0].ParameterType;
                if (hasValue && (pt.IsInstanceOfType(value) || Convertible(value, pt))) return m;
                if (!hasValue && ps[0].IsOptional) return m;
            }
            return none;
        }

        static bool Convertible(object value, Type pt)
        {
            if (value == null) return !pt.IsValueType;
            return pt.IsPrimitive && value.GetType().IsPrimitive && pt != typeof(bool) && value.GetType() != typeof(bool);
        }

        internal static bool Has(MonoBehaviour target, string name)
        {
            return Candidates(target.GetType(), name).Length > 0;
        }

        /// <summary>Calls the method and returns what it returned; exceptions are logged as Unity logs them.</summary>
        internal static object Call(MonoBehaviour target, string name, object value, bool hasValue)
        {
            return Invoke(target, Pick(target.GetType(), name, value, hasValue, true), value);
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object value)
        {
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                if (value != null && !ps[0].ParameterType.IsInstanceOfType(value)) value = Convert.ChangeType(value, ps[0].ParameterType);
                args[0] = value == null && ps[0].IsOptional ? ps[0].DefaultValue : value;
                if (args[0] == null && ps[0].ParameterType.IsValueType) args[0] = Activator.CreateInstance(ps[0].ParameterType);
            }
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>An engine message (Awake, Start, Update ...) or a SendMessage: IEnumerator results start as coroutines.</summary>
        internal static bool Message(MonoBehaviour target, string name, object value = null)
        {
            MethodInfo m = Pick(target.GetType(), name, value, value != null, true);
            if (m == null) return false;
            Run(target, m, value, name);
            return true;
        }

        /// <summary>Calls the method; an IEnumerator it returns starts as a coroutine.</summary>
        static void Run(MonoBehaviour target, MethodInfo m, object value, string name)
        {
            IEnumerator routine = Invoke(target, m, value) as IEnumerator;
            if (routine != null && !target.isDestroyed) Coroutines.Start(target, routine, name);
        }

        /// <summary>Invoke's call: the parameterless overload only.</summary>
        internal static bool CallWithoutParameters(MonoBehaviour target, string name)
        {
            MethodInfo m = Pick(target.GetType(), name, null, false, false);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
                return false;
            }
            Run(target, m, null, name);
            return true;
        }

        internal static bool Send(GameObject go, string name, object value, bool hasValue)
        {
            if (go == null || !go.activeInHierarchy) return false;
            // Returns whether any component had a matching method; when none did, Send itself logs
            // nothing and only returns false, whereas Unity's SendMessage with its default
            // RequireReceiver option logs a "has no receiver" error.
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.isDestroyed) continue;
                MethodInfo m = Pick(mb.GetType(), name, value, hasValue, true);
                if (m == null) continue;
                received = true;
                Run(mb, m, value, name);
            }
            return received;
        }
    }
}
