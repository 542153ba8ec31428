// Stand-in for the Unity engine's player (the engine is not part of this project). Not a Unity class: the
// host drives it. It keeps the live objects, runs a deterministic player loop (each frame 1/30 s; Start,
// FixedUpdate in 0.02 s steps, Update, coroutines, Invoke, LateUpdate, end of frame, destroys), builds
// scenes from the host's scene table and prefabs from its prefab table, and clones hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene name -> builder that creates that scene's root objects and components.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Resources path -> builder of the prefab (or other asset) registered for that path.</summary>
        public static readonly Dictionary<string, Func<Object>> Prefabs = new Dictionary<string, Func<Object>>();

        /// <summary>Values a scene file would hold: run on every component of a type when a scene or prefab builds it.</summary>
        public static readonly Dictionary<Type, Action<Component>> SceneValues = new Dictionary<Type, Action<Component>>();

        /// <summary>Every error, exception and failed assertion logged since the last Reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Called once for each fixed step after FixedUpdate (the physics stand-in hooks in here).</summary>
        public static event Action<float> FixedStep;

        public const float FrameTime = 1f / 30f;
        /// <summary>
        /// Filling nests serializable values and placeholder objects only three levels deep.
        /// Unity's serializer allows ten levels of nested serializable classes, so a null field
        /// below the third level stays null here where Unity would fill it.
        /// </summary>
        const int FillDepth = 3;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();
        static readonly HashSet<string> assetsInBuild = new HashSet<string>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static int deferDepth;
        static string pendingLevel;
        static AsyncOperation pendingLevelOperation;

        internal static bool BuildingAsset { get; private set; }
        internal static bool InFrame { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>Clears every object, table value and clock; the tables themselves stay for the host to refill.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            loadedAssets.Clear();
            assetsInBuild.Clear();
            pendingAwake.Clear();
            deferDepth = 0;
            pendingLevel = null;
            pendingLevelOperation = null;
            Errors.Clear();
            QuitRequested = false;
            Coroutines.Clear();
            Invokes.Clear();
            Time.Reset();
            Input.Reset();
            Random.Reset(0);
            Application.loadedLevelName = string.Empty;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.isDestroyed).ToArray();
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return SceneObjects().Concat(loadedAssets.Values.OfType<GameObject>());
        }

        /// <summary>The root objects of the running scene, in creation order.</summary>
        public static GameObject[] Roots()
        {
            return SceneObjects().Where(g => g.transform.parentTransform == null).ToArray();
        }

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        internal static Component Create(Type type)
        {
            if (type.IsAbstract) throw new ArgumentException("Cannot add an abstract component " + type.Name);
            return (Component)Activator.CreateInstance(type, true);
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.isAsset) return;
            behaviours.Add(mb);
            if (deferDepth > 0)
            {
                pendingAwake.Add(c);
                return;
            }
            if (c.gameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.isDestroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Message(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.isDestroyed && mb.gameObject.activeInHierarchy) Messages.Message(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool before)
        {
            if (go.isAsset || deferDepth > 0) return;
            bool after = go.activeInHierarchy;
            if (before == after) return;
            Propagate(go, after);
        }

        static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.isDestroyed) continue;
                if (active)
                {
                    AwakeAndEnable(mb);
                }
                else
                {
                    if (mb.awoken && mb.enabledFlag) Messages.Message(mb, "OnDisable");
                    Coroutines.StopAll(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfFlag) Propagate(child.gameObject, active);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.gameObject == null || mb.gameObject.isAsset || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) return;
            Messages.Message(mb, mb.enabledFlag ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            // Outside Frame, a Destroy with no delay takes effect before this returns. Unity
            // always holds destruction until after the current Update loop, as this stub does
            // inside Frame by queuing the object until EndOfFrame.
            if (!InFrame && delay <= 0f)
            {
                DestroyNow(obj);
                return;
            }
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.isDestroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                bool wasActive = go.activeInHierarchy;
                DestroyTree(go, wasActive);
                Transform t = go.transform;
                if (t.parentTransform != null) t.parentTransform.children.Remove(t);
                t.parentTransform = null;
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                // Destroying a Transform does nothing and logs nothing here. Unity also keeps the
                // Transform, but it logs an error telling the caller to destroy the game object
                // instead.
                if (c is Transform) return;
                DestroyComponent(c, c.gameObject != null && c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                return;
            }
            obj.isDestroyed = true;
        }

        /// <summary>The object's behaviours hear OnDisable and OnDestroy while their siblings still stand, as in Unity.</summary>
        static void DestroyTree(GameObject go, bool active)
        {
            Component[] components = go.components.ToArray();
            foreach (Component c in components) DestroyComponent(c, active, false);
            foreach (Component c in components) c.isDestroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.gameObject, active && child.gameObject.activeSelfFlag);
            }
            go.isDestroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c, bool active, bool mark = true)
        {
            if (c.isDestroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken && active && mb.enabledFlag) Messages.Message(mb, "OnDisable");
                if (mb.awoken) Messages.Message(mb, "OnDestroy");
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
                behaviours.Remove(mb);
            }
            c.isDestroyed = mark;
        }

        // ---------------------------------------------------------------- the player loop

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            InFrame = true;
            try
            {
                Time.BeginFrame();
                Input.BeginFrame();
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.awoken || !mb.isActiveAndEnabled || mb.isDestroyed) continue;
                    mb.started = true;
                    Messages.Message(mb, "Start");
                }
                while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
                {
                    Time.BeginFixedStep();
                    Call("FixedUpdate");
                    if (FixedStep != null) FixedStep(Time.fixedDeltaTime);
                    Coroutines.Resume(Coroutines.Wait.FixedUpdate);
                    Time.EndFixedStep();
                }
                Call("Update");
                Coroutines.Resume(Coroutines.Wait.Frame);
                Invokes.Run();
                Call("LateUpdate");
                Coroutines.Resume(Coroutines.Wait.EndOfFrame);
                EndOfFrame();
            }
            finally
            {
                InFrame = false;
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) Frame();
        }

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4f));
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.started || mb.isDestroyed || !mb.isActiveAndEnabled) continue;
                Messages.Message(mb, message);
            }
        }

        static void EndOfFrame()
        {
            float now = Time.time;
            foreach (KeyValuePair<Object, float> entry in pendingDestroy.ToArray())
            {
                if (entry.Value > now + 1e-5f) continue;
                pendingDestroy.Remove(entry);
                DestroyNow(entry.Key);
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                AsyncOperation op = pendingLevelOperation;
                pendingLevel = null;
                pendingLevelOperation = null;
                LoadScene(level);
                if (op != null) op.Complete();
            }
        }

        // ---------------------------------------------------------------- scenes

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            pendingLevel = name;
            pendingLevelOperation = op;
            if (!InFrame)
            {
                // Outside Frame, the scene is replaced before RequestLoad returns. Unity finishes
                // a scene load only in a later frame; inside Frame this stub waits for EndOfFrame,
                // after LateUpdate.
                EndOfFrame();
            }
        }

        /// <summary>Destroys the scene's objects (but those kept by DontDestroyOnLoad) and builds the named scene now.</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in Roots())
            {
                if (!root.dontDestroyOnLoad) DestroyNow(root);
            }
            Application.loadedLevelName = name;
            Application.loadedLevel = Scenes.Keys.ToList().IndexOf(name);
            Time.LevelLoaded();
            Build(build);
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.gameObject.dontDestroyOnLoad || mb.transform.root.gameObject.dontDestroyOnLoad) Messages.Message(mb, "OnLevelWasLoaded", Application.loadedLevel);
            }
        }

        /// <summary>Runs a builder with Awake held back, fills the built objects' serialized fields, then wakes them.</summary>
        static void Build(Action build)
        {
            HashSet<GameObject> before = new HashSet<GameObject>(objects);
            deferDepth++;
            List<Component> woken;
            try
            {
                build();
                foreach (GameObject go in objects.ToArray())
                {
                    if (!before.Contains(go) && go.transform.parentTransform == null) Fill(go, 0, new List<Type>());
                }
            }
            finally
            {
                deferDepth--;
                woken = pendingAwake.ToList();
                pendingAwake.Clear();
            }
            foreach (Component c in woken)
            {
                if (c.gameObject.activeInHierarchy) AwakeAndEnable((MonoBehaviour)c);
            }
        }

        internal static Object LoadAsset(string path, Type type)
        {
            Object asset;
            string key = path + "|" + (type == null ? "" : type.FullName);
            if (!loadedAssets.TryGetValue(key, out asset) || asset.isDestroyed)
            {
                // A prefab whose own fields ask for itself while it is built gets nothing, as a prefab
                // cannot hold itself.
                if (!assetsInBuild.Add(key)) return null;
                bool building = BuildingAsset;
                BuildingAsset = true;
                deferDepth++;
                try
                {
                    Func<Object> make;
                    if (Prefabs.TryGetValue(path, out make)) asset = make();
                    else asset = Placeholder(path, type);
                    GameObject go = asset as GameObject;
                    if (go != null) Fill(go, 0, new List<Type>());
                }
                finally
                {
                    assetsInBuild.Remove(key);
                    deferDepth--;
                    BuildingAsset = building;
                    if (deferDepth == 0) pendingAwake.Clear();
                }
                loadedAssets[key] = asset;
            }
            if (type == null || type.IsInstanceOfType(asset)) return asset;
            GameObject g = asset as GameObject;
            if (g != null && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return null;
        }

        static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name);
                return type.IsAbstract ? null : go.AddComponent(type);
            }
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        // ---------------------------------------------------------------- serialized fields

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Nested containers such as int[][] or List<List<int>> pass these checks, though Unity
            // does not serialize nested container types.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializableType(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return t.IsSerializable;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f)) yield return f;
                }
            }
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(GameObject);
        }

        /// <summary>What a scene file would have filled: blank placeholder children for null object fields, "" for
        /// null strings, empty arrays and lists, new serializable values.</summary>
        static void Fill(GameObject go, int depth, List<Type> chain)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Transform) continue;
                Action<Component> values;
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    if (SceneValues.TryGetValue(t, out values)) values(c);
                }
                FillObject(c, go, depth, chain);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (!filledPlaceholders.Remove(child.gameObject)) Fill(child.gameObject, depth, chain);
            }
        }

        /// <summary>Placeholder children made for fields: filled as they are made, not again as their host's children.</summary>
        static readonly HashSet<GameObject> filledPlaceholders = new HashSet<GameObject>();

        static void FillObject(object target, GameObject host, int depth, List<Type> chain)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                object value = f.GetValue(target);
                Type ft = f.FieldType;
                if (value is Object && !((Object)value).isDestroyed) continue;
                // A field hidden from the inspector is one a scene file leaves empty.
                if (value == null && f.GetCustomAttribute<HideInInspector>() != null) continue;
                if (value != null && !(value is Object))
                {
                    if (ft.IsSerializable && ft.IsClass && ft != typeof(string) && !ft.IsArray && !ft.IsGenericType && depth < FillDepth) FillObject(value, host, depth + 1, chain);
                    continue;
                }
                if (ft == typeof(string)) f.SetValue(target, string.Empty);
                else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType) f.SetValue(target, Activator.CreateInstance(ft));
                else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))
                {
                    if (depth >= FillDepth || chain.Contains(ft)) continue;
                    // A field named as a prefab refers to an asset, which is not in the scene.
                    bool building = BuildingAsset;
                    bool prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
                    BuildingAsset = building || prefab;
                    GameObject child = new GameObject(f.Name);
                    child.layer = host.layer;
                    if (!prefab)
                    {
                        child.transform.SetParent(host.transform, false);
                        filledPlaceholders.Add(child);
                    }
                    Object made = child;
                    if (ft == typeof(Transform)) made = child.transform;
                    else if (ft != typeof(GameObject)) made = child.AddComponent(ft);
                    f.SetValue(target, made);
                    chain.Add(ft);
                    Fill(child, depth + 1, chain);
                    chain.RemoveAt(chain.Count - 1);
                    BuildingAsset = building;
                }
                else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                {
                    object made = Activator.CreateInstance(ft);
                    f.SetValue(target, made);
                    if (depth < FillDepth) FillObject(made, host, depth + 1, chain);
                }
            }
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.isDestroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject;
            if (sourceGo == null && original is Component) sourceGo = ((Component)original).gameObject;
            if (sourceGo == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone;
            deferDepth++;
            List<Component> woken;
            try
            {
                clone = CloneTree(sourceGo, map);
                clone.name = sourceGo.name + "(Clone)";
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                {
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                }
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            }
            finally
            {
                deferDepth--;
                woken = deferDepth == 0 ? pendingAwake.ToList() : new List<Component>();
                if (deferDepth == 0) pendingAwake.Clear();
            }
            foreach (Component c in woken)
            {
                if (c.gameObject.activeInHierarchy) AwakeAndEnable((MonoBehaviour)c);
            }
            return original is GameObject ? (Object)clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfFlag = source.activeSelfFlag;
            copy.hideFlags = source.hideFlags;
            Transform st = source.transform;
            Transform ct = copy.transform;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            map[source] = copy;
            map[st] = ct;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.isDestroyed) continue;
                Component nc = Create(c.GetType());
                Behaviour sb = c as Behaviour;
                if (sb != null) ((Behaviour)nc).enabledFlag = sb.enabledFlag;
                copy.AddComponentInternal(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.children)
            {
                if (child.isDestroyed) continue;
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentTransform = ct;
                ct.children.Add(cc.transform);
            }
            foreach (Component c in copy.components)
            {
                if (!(c is Transform)) ComponentAdded(c);
            }
            return copy;
        }

        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(source.GetType()))
            {
                f.SetValue(target, CopyValue(f.GetValue(source), map));
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (o != null)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : value;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (t.IsSerializable && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
