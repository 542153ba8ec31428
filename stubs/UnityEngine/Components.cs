// Stand-in for the Unity engine's built-in components and assets that the game names (the engine is not part
// of this project; nothing is drawn or played): renderers, meshes, colliders and rigidbodies hold the state
// the game sets and reads; legacy animation and the animator run their clips' time and events, moving nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the state the game sets and reads on built-in components and assets. Only a few of
    /// them carry behaviour, and that behaviour is driven by game time: particle lifetimes, the
    /// animator, legacy animation, and the rigidbody's force bookkeeping and collision shape.
    /// Animation keeps one state per clip name, made on first lookup. Its Update advances the
    /// enabled states and sends clip events by SendMessage. Rigidbody only queues forces and
    /// velocity changes in its pending fields and picks the sphere it collides as, for the fixed
    /// steps to apply.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>The renderer's own copy of its material, made on first use as Unity does.</summary>
        public Material material
        {
            get
            {
                // Unity's material getter first clones the shared material so that later edits
                // touch this renderer only; here an assigned material is returned as it is, so
                // material and sharedMaterial are the same object.
                if (m_Material == null) m_Material = new Material();
                return m_Material;
            }
            set { m_Material = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public Bounds bounds
        {
            // Unity gives the world box around the drawn mesh; here the box is centred on the
            // transform and sized by its lossy scale, whatever mesh is drawn.
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>A trail behind a moving object: only its length in seconds is kept (nothing is drawn).</summary>
    public class TrailRenderer : Renderer
    {
        [SerializeField] float m_Time = 5f;

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }
    }

    /// <summary>A particle system emits nothing here; it is alive while playing, for its duration or, when it
    /// loops, until stopped. It starts playing when created (Unity's play on awake).</summary>
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f;
        [SerializeField] bool m_Loop = true;
        bool playing = true;
        float startTime = Time.time;

        public float duration
        {
            get { return m_Duration; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool isPlaying
        {
            get { return IsAlive(); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        public bool IsAlive()
        {
            return playing && (m_Loop || Time.time - startTime < m_Duration);
        }
    }

    /// <summary>Mecanim animator: its controller's states are clips named as the states, the first the default,
    /// which plays whenever the animator is enabled; a state plays over its clip's length in game time and fires
    /// its events by name (a jump fires none of those it passes); nothing moves.</summary>
    public class Animator : MonoBehaviour
    {
        [SerializeField] AnimationClip[] m_States = new AnimationClip[0];
        AnimationClip playing;
        float time;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // An unknown state name leaves playing null, so the animator stops; Unity keeps the
            // current state and logs a warning. The layer argument is ignored.
            playing = m_States.FirstOrDefault(c => c != null && c.name == stateName);
            time = playing == null ? 0f : normalizedTime * playing.length;
        }

        void OnEnable()
        {
            if (m_States.Length > 0) Play(m_States[0].name, -1, 0f);
        }

        void Update()
        {
            if (playing == null || time >= playing.length) return;
            float before = time;
            time += Time.deltaTime;
            foreach (AnimationEvent e in playing.events.Where(e => e.time > before && e.time <= time || (before == 0f && e.time == 0f)).ToArray())
            {
                // Events are sent without their parameter, unlike Unity, which passes the event's
                // parameter to the receiving method.
                SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public class Mesh : Object
    {
        Vector3[] meshVertices = new Vector3[0];
        int[] indices = new int[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])meshVertices.Clone(); }
            set { meshVertices = (Vector3[])value.Clone(); }
        }

        public Vector2[] uv { get; set; }
        public Color[] colors { get; set; }

        public int[] triangles
        {
            get { return (int[])indices.Clone(); }
            // Unity recalculates the bounds when triangles are assigned; here bounds change only
            // through RecalculateBounds.
            set { indices = (int[])value.Clone(); }
        }

        public Bounds bounds { get; private set; }

        public void Clear()
        {
            meshVertices = new Vector3[0];
            indices = new int[0];
            uv = null;
            colors = null;
        }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            // Topology and submesh are ignored, unlike Unity: the indices always replace the whole
            // index list, as triangles do.
            this.indices = (int[])indices.Clone();
        }

        /// <summary>
        /// Unity computes vertex normals here; this mesh keeps no normals, so the call does
        /// nothing.
        /// </summary>
        public void RecalculateNormals()
        {
        }

        public void RecalculateBounds()
        {
            if (meshVertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Bounds b = new Bounds(meshVertices[0], Vector3.zero);
            foreach (Vector3 v in meshVertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        bool ownsMesh;

        /// <summary>The filter's own copy of its mesh, made on first use as Unity does.</summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null) m_Mesh = new Mesh();
                else if (!ownsMesh) m_Mesh = Object.Instantiate(m_Mesh);
                ownsMesh = true;
                return m_Mesh;
            }
            set
            {
                m_Mesh = value;
                ownsMesh = true;
            }
        }

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set
            {
                m_Mesh = value;
                ownsMesh = false;
            }
        }
    }

    public class AnimationClip : Object
    {
        [SerializeField] float m_Length;
        readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public AnimationEvent[] events
        {
            get { return eventList.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            eventList.Add(evt);
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
    }

    public sealed class AnimationState
    {
        internal AnimationClip animationClip;

        public string name { get; internal set; }
        public AnimationClip clip { get { return animationClip; } }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get { return animationClip == null ? 0f : animationClip.length; } }

        public float normalizedTime
        {
            get { return length <= 0f ? (enabled ? 0f : 1f) : time / length; }
            set { time = value * length; }
        }
    }

    /// <summary>Legacy animation: clips play over their length in game time and fire their events by name;
    /// nothing moves.</summary>
    public class Animation : MonoBehaviour
    {
        [SerializeField] AnimationClip m_Clip;
        [SerializeField] AnimationClip[] m_Clips = new AnimationClip[0];
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public AnimationState this[string name]
        {
            get { return State(name); }
        }

        AnimationState State(string name)
        {
            AnimationState state;
            if (states.TryGetValue(name, out state)) return state;
            AnimationClip c = GetClip(name);
            if (c == null) return null;
            state = new AnimationState { name = name, animationClip = c };
            states[name] = state;
            return state;
        }

        public AnimationClip GetClip(string name)
        {
            if (m_Clip != null && m_Clip.name == name) return m_Clip;
            return m_Clips.FirstOrDefault(c => c != null && c.name == name);
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_Clips = m_Clips.Concat(new[] { clip }).ToArray();
        }

        public bool isPlaying
        {
            get { return states.Values.Any(s => s.enabled); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s;
            return states.TryGetValue(name, out s) && s.enabled;
        }

        public bool Play()
        {
            return m_Clip != null && Play(m_Clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = State(animation);
            if (state == null) return false;
            foreach (AnimationState other in states.Values) other.enabled = false;
            state.enabled = true;
            state.time = 0f;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states.Values)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        /// <summary>
        /// Unity applies the current pose of the playing states at this point; here nothing is
        /// posed, so the call does nothing.
        /// </summary>
        public void Sample()
        {
        }

        /// <summary>The default clip plays whenever the component is enabled (Unity's playAutomatically, on by default).</summary>
        void OnEnable()
        {
            Play();
        }

        void Update()
        {
            foreach (AnimationState s in states.Values.Where(x => x.enabled).ToArray())
            {
                float before = s.time;
                s.time += Time.deltaTime * s.speed;
                foreach (AnimationEvent e in s.animationClip.events.Where(e => e.time > before && e.time <= s.time || (before == 0f && e.time == 0f)).ToArray())
                {
                    if (e.stringParameter != null) SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
                    else SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
                }
                if (s.time >= s.length) s.enabled = false;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class PhysicMaterial : Object
    {
        [SerializeField] float m_DynamicFriction = 0.6f;
        [SerializeField] float m_StaticFriction = 0.6f;
        [SerializeField] float m_Bounciness;

        public float dynamicFriction
        {
            get { return m_DynamicFriction; }
            set { m_DynamicFriction = value; }
        }

        public float staticFriction
        {
            get { return m_StaticFriction; }
            set { m_StaticFriction = value; }
        }

        public float bounciness
        {
            get { return m_Bounciness; }
            set { m_Bounciness = value; }
        }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] PhysicMaterial m_Material;
        [SerializeField] bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        public PhysicMaterial sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public virtual Bounds bounds
        {
            // Unity gives the world box around the collider's shape; here, and for any collider
            // type that does not override this, it is a zero-size box at the transform's position.
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        /// <summary>The rigidbody on this object or the nearest parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public override Bounds bounds
        {
            // Rotation is ignored: the size is only scaled, so a rotated box gets a smaller box
            // than Unity's axis-aligned world bounds.
            get { return new Bounds(transform.TransformPoint(m_Center), Vector3.Scale(m_Size, transform.lossyScale)); }
        }
    }

    /// <summary>A body the physics stand-in (Physics.cs) moves in the fixed steps: gravity, forces by mode,
    /// drag, and sleep once under the sleep thresholds for a while. It collides as a sphere.</summary>
    public class Rigidbody : Component
    {
        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_Drag;
        [SerializeField] float m_AngularDrag = 0.05f;
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;
        [SerializeField] float m_SleepVelocity = 0.14f;
        [SerializeField] float m_SleepAngularVelocity = 0.14f;
        [SerializeField] float m_MaxAngularVelocity = 7f;

        internal Vector3 linearVelocity;
        internal Vector3 angularVelocityValue;
        internal Vector3 pendingVelocity;
        internal Vector3 pendingAcceleration;
        internal Vector3 pendingAngularVelocity;
        internal Vector3 pendingAngularAcceleration;
        internal bool sleeping;
        internal bool sleepRequested;
        internal float sleepTimer;
        internal readonly List<Collider> touching = new List<Collider>();
        internal readonly List<Collider> triggers = new List<Collider>();
        internal static readonly List<Rigidbody> WithContacts = new List<Rigidbody>();

        public Rigidbody()
        {
            Physics.EnsureHooked();
        }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = value; }
        }

        public float drag
        {
            get { return m_Drag; }
            set { m_Drag = value; }
        }

        public float angularDrag
        {
            get { return m_AngularDrag; }
            set { m_AngularDrag = value; }
        }

        public bool useGravity
        {
            get { return m_UseGravity; }
            set { m_UseGravity = value; }
        }

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        public float sleepVelocity
        {
            get { return m_SleepVelocity; }
            set { m_SleepVelocity = value; }
        }

        public float sleepAngularVelocity
        {
            get { return m_SleepAngularVelocity; }
            set { m_SleepAngularVelocity = value; }
        }

        public float maxAngularVelocity
        {
            get { return m_MaxAngularVelocity; }
            set { m_MaxAngularVelocity = value; }
        }

        public Vector3 velocity
        {
            get { return linearVelocity; }
            set
            {
                linearVelocity = value;
                if (value != Vector3.zero) WakeUp();
            }
        }

        public Vector3 angularVelocity
        {
            get { return angularVelocityValue; }
            set
            {
                angularVelocityValue = value;
                if (value != Vector3.zero) WakeUp();
            }
        }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        /// <summary>Applied in the next fixed step; wakes the body. A kinematic body takes no force.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (m_IsKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: pendingAcceleration += force / m_Mass; break;
                case ForceMode.Acceleration: pendingAcceleration += force; break;
                case ForceMode.Impulse: pendingVelocity += force / m_Mass; break;
                case ForceMode.VelocityChange: pendingVelocity += force; break;
            }
            if (force != Vector3.zero) WakeUp();
        }

        public void AddTorque(Vector3 torque)
        {
            AddTorque(torque, ForceMode.Force);
        }

        /// <summary>As AddForce, through the body's inertia (a solid sphere of its collider's radius).</summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (m_IsKinematic) return;
            float inertia = Inertia();
            switch (mode)
            {
                case ForceMode.Force: pendingAngularAcceleration += torque / inertia; break;
                case ForceMode.Acceleration: pendingAngularAcceleration += torque; break;
                case ForceMode.Impulse: pendingAngularVelocity += torque / inertia; break;
                case ForceMode.VelocityChange: pendingAngularVelocity += torque; break;
            }
            if (torque != Vector3.zero) WakeUp();
        }

        /// <summary>The body falls asleep (its velocities zeroed) in the next simulation step.</summary>
        public void Sleep()
        {
            sleepRequested = true;
        }

        internal void FallAsleep()
        {
            sleeping = true;
            sleepRequested = false;
            sleepTimer = 0f;
            linearVelocity = Vector3.zero;
            angularVelocityValue = Vector3.zero;
            ClearPending();
        }

        public bool IsSleeping()
        {
            return sleeping;
        }

        public void WakeUp()
        {
            sleeping = false;
            sleepRequested = false;
            sleepTimer = 0f;
        }

        internal void ClearPending()
        {
            pendingVelocity = Vector3.zero;
            pendingAcceleration = Vector3.zero;
            pendingAngularVelocity = Vector3.zero;
            pendingAngularAcceleration = Vector3.zero;
        }

        float Inertia()
        {
            Vector3 offset;
            float radius;
            Shape(out offset, out radius);
            return radius > 0f ? 0.4f * m_Mass * radius * radius : m_Mass;
        }

        /// <summary>The sphere the body collides as: its largest enabled sphere collider, else the sphere around
        /// its other collider's bounds. Null when the body has no enabled collider.</summary>
        internal Collider Shape(out Vector3 centerOffset, out float radius)
        {
            Collider best = null;
            bool bestIsSphere = false;
            centerOffset = Vector3.zero;
            radius = 0f;
            foreach (Collider c in gameObject.GetComponents<Collider>())
            {
                if (!c.enabled) continue;
                SphereCollider sphere = c as SphereCollider;
                bool isSphere = sphere != null;
                float r;
                Vector3 center;
                if (isSphere)
                {
                    r = sphere.WorldRadius;
                    center = transform.TransformPoint(sphere.center);
                }
                else
                {
                    Bounds b = c.bounds;
                    r = Mathf.Max(b.extents.x, Mathf.Max(b.extents.y, b.extents.z));
                    center = b.center;
                }
                if (best == null || (isSphere && !bestIsSphere) || (isSphere == bestIsSphere && r > radius))
                {
                    best = c;
                    bestIsSphere = isSphere;
                    radius = r;
                    centerOffset = center - transform.position;
                }
            }
            return best;
        }

        internal static void Track(Rigidbody rb)
        {
            bool any = rb.touching.Count > 0 || rb.triggers.Count > 0;
            if (any && !WithContacts.Contains(rb)) WithContacts.Add(rb);
            else if (!any) WithContacts.Remove(rb);
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>Editor drawing: nothing is drawn.</summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    /// <summary>Memory figures of this process (the engine's own asset memory is none: assets are blank).</summary>
    public static class Profiler
    {
        public static uint usedHeapSize
        {
            get { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
        }

        public static int GetRuntimeMemorySize(Object o)
        {
            return 0;
        }

        public static uint GetMonoHeapSize()
        {
            return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes);
        }

        public static uint GetMonoUsedSize()
        {
            return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        }
    }

    public class RectOffset
    {
        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public Vector2 contentOffset { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public RectOffset padding { get; set; } = new RectOffset(0, 0, 0, 0);
        public int fontSize { get; set; }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn and nothing is clicked; a text area keeps its text.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }

    public static class GUILayout
    {
        public static string TextArea(string text, GUIStyle style)
        {
            return text;
        }
    }
}
