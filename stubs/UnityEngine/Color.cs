// Stand-in for UnityEngine's Color and Color32 (the engine is not part of this project).
using System;

namespace UnityEngine
{
	/// <summary>RGBA colour with float components, normally 0..1.</summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1f;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		/// <summary>Interpolates each component with t clamped to 0..1.</summary>
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(
				a.r + (b.r - a.r) * t,
				a.g + (b.g - a.g) * t,
				a.b + (b.b - a.b) * t,
				a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// Only multiplication is defined in this stub; Unity's Color also has addition,
		/// subtraction and division by a float.
		/// </summary>
		public static Color operator *(Color a, Color b) { return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static Color operator *(float d, Color a) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }

		// Unity compares colours as Vector4s, so approximately.
		public static bool operator ==(Color lhs, Color rhs)
		{
			return new Vector4(lhs.r, lhs.g, lhs.b, lhs.a) == new Vector4(rhs.r, rhs.g, rhs.b, rhs.a);
		}

		public static bool operator !=(Color lhs, Color rhs) { return !(lhs == rhs); }

		// As in Unity 4/5, each component is clamped to 0..1 and scaled by 255 with truncation.
		public static implicit operator Color32(Color c)
		{
			return new Color32(
				(byte)(Mathf.Clamp01(c.r) * 255f),
				(byte)(Mathf.Clamp01(c.g) * 255f),
				(byte)(Mathf.Clamp01(c.b) * 255f),
				(byte)(Mathf.Clamp01(c.a) * 255f));
		}

		public override bool Equals(object other)
		{
			if (!(other is Color)) return false;
			Color c = (Color)other;
			return r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1);
		}

		public override string ToString()
		{
			return "RGBA(" + VectorFormat.F(r, "F3") + ", " + VectorFormat.F(g, "F3") + ", " + VectorFormat.F(b, "F3") + ", " + VectorFormat.F(a, "F3") + ")";
		}
	}

	/// <summary>RGBA colour with byte components 0..255.</summary>
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}
}
