// Stand-in for the Unity engine's runtime services (the engine is not part of this project): Time, Input,
// Screen, Debug, Application, Resources, AsyncOperation, LayerMask and the serialization attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time and Input advance only when the host calls their internal frame methods, and Time takes
    /// each frame's length from Engine.FrameTime, so timings follow the host's steps rather than a
    /// clock.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get; set; }
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        /// <summary>
        /// Unlike Unity's wall-clock value, this is only the sum of the host's frame times, so it
        /// stands still between frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }

        static float levelLoadTime;
        static float frameDelta;

        static Time()
        {
            Reset();
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            time = 0f;
            unscaledTime = 0f;
            fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
            levelLoadTime = 0f;
        }

        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = Engine.FrameTime;
            unscaledTime += unscaledDeltaTime;
            frameDelta = Engine.FrameTime * timeScale;
            deltaTime = frameDelta;
            time += frameDelta;
        }

        internal static void BeginFixedStep()
        {
            fixedTime += fixedDeltaTime;
            deltaTime = fixedDeltaTime;
        }

        internal static void EndFixedStep()
        {
            deltaTime = frameDelta;
        }

        internal static void LevelLoaded()
        {
            levelLoadTime = time;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, Menu = 319,
        Mouse0 = 323, Mouse1 = 324
    }

    /// <summary>Keys are fed by the host: a key tapped is down (and held) for exactly the next frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>();

        internal static void Reset()
        {
            down.Clear();
            nextDown.Clear();
        }

        /// <summary>Host: the key is down for exactly the next frame and up in the one after (a tap).</summary>
        public static void Tap(KeyCode key)
        {
            nextDown.Add(key);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(nextDown);
            nextDown.Clear();
        }

        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Uses the same test as GetKey. In Unity, GetKeyDown is true only on the frame a key goes
        /// down, while GetKey stays true as long as the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// <summary>Where the log goes; the host sends it to standard error.</summary>
        public static TextWriter Output = Console.Error;

        /// <summary>Messages below this level are not written (they are still counted as errors).</summary>
        public static LogType Level = LogType.Log;

        public static bool isDebugBuild
        {
            // Always true here, where Unity gives true only in the editor or a development build.
            get { return true; }
        }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert) Engine.Errors.Add(text);
            if (Rank(type) <= Rank(Level) && Output != null) Output.WriteLine("[" + type + "] " + text);
        }

        static int Rank(LogType type)
        {
            return type == LogType.Log ? 3 : type == LogType.Warning ? 2 : 1;
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name, null);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLoad(name, op);
            return op;
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool done;

        public bool isDone { get { return done; } }
        /// <summary>
        /// Unity reports fractional progress while loading; here the value jumps from 0 straight to
        /// 1.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }

        internal void Complete()
        {
            done = true;
        }
    }

    public static class Resources
    {
        /// <summary>What the host's table registered for the path, else a blank placeholder GameObject.</summary>
        public static Object Load(string path)
        {
            return Engine.LoadAsset(path, null);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return Engine.LoadAsset(path, systemTypeInstance);
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Engine.LoadAsset(path, typeof(T));
        }

        /// <summary>Only registered assets lie in a folder.</summary>
        public static Object[] LoadAll(string path)
        {
            string prefix = path.TrimEnd('/') + "/";
            return Engine.Prefabs.Keys.Where(k => k.StartsWith(prefix)).OrderBy(k => k).Select(k => Engine.LoadAsset(k, null)).ToArray();
        }

        /// <summary>The registered assets in the folder that are of the type.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string prefix = path.TrimEnd('/') + "/";
            return Engine.Prefabs.Keys.Where(k => k.StartsWith(prefix)).OrderBy(k => k).Select(k => Engine.LoadAsset(k, systemTypeInstance)).Where(o => o != null).ToArray();
        }

        /// <summary>An editor call: a player gets null.</summary>
        public static Object LoadAssetAtPath(string assetPath, Type type)
        {
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            // Completes before returning, where Unity's unload finishes on a later frame.
            op.Complete();
            return op;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.AllObjects())
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(c => !c.isDestroyed && type.IsInstanceOfType(c)));
            }
            return found.ToArray();
        }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        /// <summary>Built-in layers keep Unity's numbers; a project layer gets the next free number on first use.</summary>
        public static int NameToLayer(string layerName)
        {
            // Unity gives -1 for an unknown name. Here a new name claims the next layer, so a
            // misspelt name takes one of the 32 slots.
            int index = names.IndexOf(layerName);
            if (index >= 0) return index;
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Count ? names[layer] : string.Empty;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                // Through NameToLayer, an unknown name registers a new layer and sets its bit,
                // where Unity leaves it out of the mask.
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped; Unity's attribute keeps it in a tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine
{
    /// <summary>The device: this machine stands in for the phone.</summary>
    public static class SystemInfo
    {
        /// <summary>Stable for this machine, user and working folder (which holds the device's saved data), as a
        /// phone's id is stable for the phone: another working folder is another phone.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(System.Environment.MachineName + "/" + System.Environment.UserName + "/" + System.IO.Directory.GetCurrentDirectory()));
                return System.Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            // Fixed text, where Unity returns the hardware model.
            get { return "Stand-in device"; }
        }
    }
}
