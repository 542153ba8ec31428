// Stand-in for the Unity engine's built-in components and assets that the game names (the engine is not part
// of this project; nothing is drawn, animated or played): renderers, meshes, legacy animation, colliders and
// rigidbodies hold the state the game sets and reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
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
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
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
            this.indices = (int[])indices.Clone();
        }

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
                else if (!ownsMesh) m_Mesh = (Mesh)Object.Instantiate(m_Mesh);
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
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public int intParameter { get; set; }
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
    public class Animation : Behaviour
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

        public void Sample()
        {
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
            get { return new Bounds(transform.position, Vector3.zero); }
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
            get { return new Bounds(transform.TransformPoint(m_Center), Vector3.Scale(m_Size, transform.lossyScale)); }
        }
    }

    public class Rigidbody : Component
    {
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
    }

    public class Collision
    {
        public Rigidbody rigidbody { get; internal set; }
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
        public bool wordWrap { get; set; }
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
