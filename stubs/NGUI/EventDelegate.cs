// Stand-in for the NGUI UI kit's EventDelegate (not the real kit; nothing is drawn): a callback kept in the
// event lists of buttons, tweens, sliders and inputs. It calls either a delegate or a method found by name on
// a target behaviour, whose arguments may be read from other objects' fields when it runs.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	/// <summary>One argument of a by-name call: the member named <see cref="field"/> of <see cref="obj"/>
	/// (or obj itself when no member is named), read when the delegate runs.</summary>
	[System.Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;

		public Parameter()
		{
		}

		public Parameter(UnityEngine.Object obj, string field)
		{
			this.obj = obj;
			this.field = field;
		}

		public object value
		{
			get
			{
				if (obj == null) return null;
				if (string.IsNullOrEmpty(this.field)) return obj;
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for (System.Type t = obj.GetType(); t != null; t = t.BaseType)
				{
					PropertyInfo p = t.GetProperty(this.field, flags | BindingFlags.DeclaredOnly);
					if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(obj, null);
					FieldInfo f = t.GetField(this.field, flags | BindingFlags.DeclaredOnly);
					if (f != null) return f.GetValue(obj);
				}
				return null;
			}
		}
	}

	// What a scene keeps: the target and method name, and the bound arguments (the engine copies these on
	// Instantiate). A delegate given in code is not kept, as in Unity, but for a static method: the host's
	// prefab tables name one (the call a prefab's button makes) by its class and name.
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	[SerializeField] string mStaticClass;

	/// <summary>Removed from its list after it has run once.</summary>
	public bool oneShot = false;

	Callback mCallback;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		mCallback = call;
		if (call != null && call.Target == null)
		{
			mStaticClass = call.Method.DeclaringType.AssemblyQualifiedName;
			mMethodName = call.Method.Name;
		}
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>One slot per parameter of the named method (null when the method is not found); the caller
	/// fills the slots it wants bound.</summary>
	public Parameter[] parameters
	{
		get
		{
			MethodInfo method = FindMethod();
			if (method == null) return null;
			int count = method.GetParameters().Length;
			if (mParameters == null || mParameters.Length != count)
			{
				Parameter[] slots = new Parameter[count];
				for (int i = 0; i < count; i++)
				{
					slots[i] = mParameters != null && i < mParameters.Length && mParameters[i] != null ? mParameters[i] : new Parameter();
				}
				mParameters = slots;
			}
			return mParameters;
		}
	}

	MethodInfo FindMethod()
	{
		if (mTarget == null && !string.IsNullOrEmpty(mStaticClass))
		{
			return System.Type.GetType(mStaticClass).GetMethod(mMethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (System.Type t = mTarget.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				if (m.Name == mMethodName && !m.IsGenericMethodDefinition) return m;
			}
		}
		return null;
	}

	/// <summary>Runs the callback; false when there is nothing (left) to call.</summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			UnityEngine.Object owner = mCallback.Target as UnityEngine.Object;
			if (!ReferenceEquals(owner, null) && owner == null) return false;
			mCallback();
			return true;
		}
		MethodInfo method = FindMethod();
		if (method == null)
		{
			if (mTarget != null) Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		ParameterInfo[] ps = method.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
		{
			Parameter bound = mParameters != null && i < mParameters.Length ? mParameters[i] : null;
			args[i] = Argument(ps[i], bound != null ? bound.value : null);
		}
		try
		{
			method.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			Debug.LogException(e.InnerException);
		}
		return true;
	}

	/// <summary>A bound value converted to the parameter's type; unbound parameters get their default.</summary>
	static object Argument(ParameterInfo p, object value)
	{
		System.Type type = p.ParameterType;
		if (value == null)
		{
			if (p.IsOptional) return p.DefaultValue;
			return type.IsValueType ? System.Activator.CreateInstance(type) : null;
		}
		if (type.IsInstanceOfType(value)) return value;
		return System.Convert.ChangeType(value, type);
	}

	public override bool Equals(object obj)
	{
		EventDelegate other = obj as EventDelegate;
		if (other == null) return false;
		if (mCallback != null || other.mCallback != null) return mCallback == other.mCallback;
		return mTarget == other.mTarget && mMethodName == other.mMethodName;
	}

	public override int GetHashCode()
	{
		if (mCallback != null) return mCallback.GetHashCode();
		return (mMethodName ?? string.Empty).GetHashCode();
	}

	/// <summary>Runs every delegate of the list in order. Delegates removed from the list by an earlier one
	/// are skipped; one-shot delegates are removed after they run.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null || !list.Contains(del)) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	/// <summary>Replaces the list's contents with this one callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		foreach (EventDelegate existing in list)
		{
			if (del.Equals(existing)) return existing;
		}
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null || list.Contains(ev)) return;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		return list.Remove(new EventDelegate(callback));
	}
}
