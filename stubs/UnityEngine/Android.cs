// Stand-in for UnityEngine's Android bridge, AndroidJavaClass and AndroidJavaObject (the engine is not part of
// this project, and no Java VM runs here). A bridge object stands for a Java class or object by its name;
// every call the game makes through it is recorded in RecordedCalls, as "Owner.method(arg, ...)". A call
// that returns a Java object gives a bridge object for it; there is no Java side to answer any other value,
// so those calls give the type's default.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made through the bridge, in order (stand-in only).</summary>
        public static readonly List<string> RecordedCalls = new List<string>();

        /// <summary>What this bridge object stands for, e.g. "com.unity3d.player.UnityPlayer.currentActivity".</summary>
        protected readonly string javaName;

        internal AndroidJavaObject(string javaName, bool isClass)
        {
            this.javaName = javaName;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Record<T>(javaName + "." + methodName, args);
        }

        protected static T Record<T>(string call, object[] args)
        {
            RecordedCalls.Add(call + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a.ToString()).ToArray()) + ")");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(call + "()", false);
            return default(T);
        }

        public override string ToString()
        {
            return javaName;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            RecordedCalls.Add(javaName + "." + fieldName);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(javaName + "." + fieldName, false);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record<object>(javaName + "." + methodName, args);
        }
    }
}
