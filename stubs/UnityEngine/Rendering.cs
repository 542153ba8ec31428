// Stand-in for the Unity engine's cameras and render assets that the game and the UI kit name (the engine is
// not part of this project; nothing is drawn): Camera (with its projection, for screen and viewport points),
// Texture/Texture2D and Material hold the state set on them; AnimationCurve shapes the UI kit's tweens.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] int m_CullingMask = -1;

        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        public static Camera[] allCameras
        {
            get { return Object.FindObjectsOfType<Camera>(); }
        }

        /// <summary>Vertical field of view in degrees (perspective cameras).</summary>
        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        public bool orthographic
        {
            get { return m_Orthographic; }
            set { m_Orthographic = value; }
        }

        /// <summary>Half the view's height in world units (orthographic cameras).</summary>
        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        /// <summary>The layers the camera draws, one bit a layer.</summary>
        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        /// <summary>(0,0) bottom-left to (1,1) top-right of the view; z is the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            float halfHeight = m_Orthographic
                ? m_OrthographicSize
                : p.z * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            if (halfHeight == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3(0.5f + p.x / (2f * halfHeight * aspect), 0.5f + p.y / (2f * halfHeight), p.z);
        }

        /// <summary>The world point at viewport (x, y) (0..1), position.z in front of the camera.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            float halfHeight = m_Orthographic
                ? m_OrthographicSize
                : position.z * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 p = new Vector3((position.x - 0.5f) * 2f * halfHeight * aspect, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * p;
        }

        /// <summary>Pixels from the bottom-left of the screen; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat { ARGB32 = 5 }

    public class Texture2D : Texture
    {
        readonly int width;
        readonly int height;
        readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = Math.Max(1, width);
            this.height = Math.Max(1, height);
            pixels = new Color[this.width * this.height];
        }

        /// <summary>Coordinates wrap around the texture (Unity's default repeat mode).</summary>
        public void SetPixel(int x, int y, Color color)
        {
            int px = ((x % width) + width) % width;
            int py = ((y % height) + height) % height;
            pixels[py * width + px] = color;
        }

        /// <summary>Unity uploads the pixels to the graphics card here; nothing is drawn.</summary>
        public void Apply()
        {
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// <summary>The main colour ("_Color").</summary>
        public Color color
        {
            get { return GetColorOrWhite("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        Color GetColorOrWhite(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    /// <summary>A curve through keyframes (cubic Hermite between neighbours, flat outside the first and last).
    /// Not marked serializable here: a curve that only a scene file would hold stays unset (the UI kit's
    /// tweens then run linearly) instead of becoming an empty curve.</summary>
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = (keys ?? new Keyframe[0]).OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 0;
            while (keys[i + 1].time < time) i++;
            Keyframe a = keys[i];
            Keyframe b = keys[i + 1];
            float span = b.time - a.time;
            if (span <= 0f) return b.value;
            float t = (time - a.time) / span;
            float t2 = t * t;
            float t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * span * a.outTangent
                + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * span * b.inTangent;
        }
    }
}
