// Stand-in for UnityEngine's Quaternion (the engine is not part of this project).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Rotation in Unity's left-handed frame (x right, y up, z forward). Euler angles are in degrees
	/// and applied in Unity's order: z first, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>Euler angles in degrees, each in 0..360 (values a hair below 0 stay negative, as in Unity).</summary>
		public Vector3 eulerAngles
		{
			get { return ToEulerDegrees(this); }
			set { this = Euler(value); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			float hx = x * Mathf.Deg2Rad * 0.5f;
			float hy = y * Mathf.Deg2Rad * 0.5f;
			float hz = z * Mathf.Deg2Rad * 0.5f;
			Quaternion qx = new Quaternion((float)Math.Sin(hx), 0f, 0f, (float)Math.Cos(hx));
			Quaternion qy = new Quaternion(0f, (float)Math.Sin(hy), 0f, (float)Math.Cos(hy));
			Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(hz), (float)Math.Cos(hz));
			return (qy * qx) * qz;
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		/// <summary>Rotation of angle degrees about axis (clockwise looking along the axis); identity for a zero axis.</summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float mag = axis.magnitude;
			if (mag > 1E-06f)
			{
				float half = angle * Mathf.Deg2Rad * 0.5f;
				float s = (float)Math.Sin(half) / mag;
				return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
			}
			return identity;
		}

		/// <summary>Shortest rotation turning fromDirection onto toDirection; identity if either is zero.</summary>
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			float fromMag = fromDirection.magnitude;
			float toMag = toDirection.magnitude;
			if (fromMag < Vector3.kEpsilon || toMag < Vector3.kEpsilon)
			{
				return identity;
			}
			return FromMatrix(FromToMatrix(fromDirection / fromMag, toDirection / toMag));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		/// <summary>
		/// Rotation whose z axis points along forward and whose y axis lies in the plane of forward and
		/// upwards. If forward is parallel to upwards it falls back to FromToRotation(Vector3.forward,
		/// forward); a zero forward gives identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			float mag = forward.magnitude;
			if (mag < Vector3.kEpsilon)
			{
				// Unity logs "Look rotation viewing vector is zero" here.
				return identity;
			}
			Vector3 zAxis = forward / mag;
			Vector3 xAxis = Vector3.Cross(upwards, zAxis);
			float xMag = xAxis.magnitude;
			if (xMag >= Vector3.kEpsilon)
			{
				xAxis = xAxis / xMag;
				Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
				if (Mathf.Abs(yAxis.sqrMagnitude - 1f) < 1E-05f)
				{
					float[] m = new float[]
					{
						xAxis.x, yAxis.x, zAxis.x,
						xAxis.y, yAxis.y, zAxis.y,
						xAxis.z, yAxis.z, zAxis.z,
					};
					return FromMatrix(m);
				}
			}
			return FromMatrix(FromToMatrix(Vector3.forward, zAxis));
		}

		/// <summary>The conjugate, which is the inverse of a unit quaternion.</summary>
		public static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
		}

		public static float Dot(Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		/// <summary>Applies rhs first, then lhs.</summary>
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			float x2 = rotation.x * 2f;
			float y2 = rotation.y * 2f;
			float z2 = rotation.z * 2f;
			float xx = rotation.x * x2;
			float yy = rotation.y * y2;
			float zz = rotation.z * z2;
			float xy = rotation.x * y2;
			float xz = rotation.x * z2;
			float yz = rotation.y * z2;
			float wx = rotation.w * x2;
			float wy = rotation.w * y2;
			float wz = rotation.w * z2;
			Vector3 result;
			result.x = (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z;
			result.y = (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z;
			result.z = (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z;
			return result;
		}

		// As in Unity 4/5: equal when the dot product exceeds 0.999999, so q and -q compare unequal.
		public static bool operator ==(Quaternion lhs, Quaternion rhs) { return Dot(lhs, rhs) > 0.999999f; }
		public static bool operator !=(Quaternion lhs, Quaternion rhs) { return !(lhs == rhs); }

		public override bool Equals(object other)
		{
			if (!(other is Quaternion)) return false;
			Quaternion q = (Quaternion)other;
			return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
		}

		public override string ToString()
		{
			return "(" + VectorFormat.F(x, "F1") + ", " + VectorFormat.F(y, "F1") + ", " + VectorFormat.F(z, "F1") + ", " + VectorFormat.F(w, "F1") + ")";
		}

		// Rotation matrices below are row-major float[9]: m[row * 3 + column].

		private static Vector3 ToEulerDegrees(Quaternion q)
		{
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
			float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			float m00 = 1f - (yy + zz);
			float m01 = xy - wz;
			float m02 = xz + wy;
			float m10 = xy + wz;
			float m11 = 1f - (xx + zz);
			float m12 = yz - wx;
			float m22 = 1f - (xx + yy);

			// Unity's decomposition for its Y-X-Z order, including its 0.999 cut-off near the poles,
			// where z is set to 0 and the whole yaw goes to y.
			double ex, ey, ez;
			if (m12 < 0.999f)
			{
				if (m12 > -0.999f)
				{
					ex = Math.Asin(-m12);
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					ex = Math.PI * 0.5;
					ey = Math.Atan2(m01, m00);
					ez = 0.0;
				}
			}
			else
			{
				ex = -Math.PI * 0.5;
				ey = Math.Atan2(-m01, m00);
				ez = 0.0;
			}
			return new Vector3(MakePositive((float)(ex * (180.0 / Math.PI))),
				MakePositive((float)(ey * (180.0 / Math.PI))),
				MakePositive((float)(ez * (180.0 / Math.PI))));
		}

		private static float MakePositive(float degrees)
		{
			const float negativeFlip = -0.0001f * Mathf.Rad2Deg;
			const float positiveFlip = 360f + negativeFlip;
			if (degrees < negativeFlip)
			{
				degrees += 360f;
			}
			else if (degrees > positiveFlip)
			{
				degrees -= 360f;
			}
			return degrees;
		}

		// Möller and Hughes' rotation between two unit vectors, as Unity builds it.
		private static float[] FromToMatrix(Vector3 from, Vector3 to)
		{
			float[] m = new float[9];
			Vector3 v = Vector3.Cross(from, to);
			float e = Vector3.Dot(from, to);
			float f = Math.Abs(e);
			if (f > 1f - 1E-06f)
			{
				// Nearly parallel: reflect through an axis roughly perpendicular to from.
				Vector3 ax = new Vector3(Math.Abs(from.x), Math.Abs(from.y), Math.Abs(from.z));
				Vector3 pick;
				if (ax.x < ax.y)
				{
					pick = (ax.x < ax.z) ? new Vector3(1f, 0f, 0f) : new Vector3(0f, 0f, 1f);
				}
				else
				{
					pick = (ax.y < ax.z) ? new Vector3(0f, 1f, 0f) : new Vector3(0f, 0f, 1f);
				}
				float[] u = new float[] { pick.x - from.x, pick.y - from.y, pick.z - from.z };
				float[] w = new float[] { pick.x - to.x, pick.y - to.y, pick.z - to.z };
				float c1 = 2f / (u[0] * u[0] + u[1] * u[1] + u[2] * u[2]);
				float c2 = 2f / (w[0] * w[0] + w[1] * w[1] + w[2] * w[2]);
				float c3 = c1 * c2 * (u[0] * w[0] + u[1] * w[1] + u[2] * w[2]);
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						m[i * 3 + j] = -c1 * u[i] * u[j] - c2 * w[i] * w[j] + c3 * w[i] * u[j];
					}
					m[i * 3 + i] += 1f;
				}
			}
			else
			{
				float h = 1f / (1f + e);
				float hvx = h * v.x;
				float hvz = h * v.z;
				float hvxy = hvx * v.y;
				float hvxz = hvx * v.z;
				float hvyz = hvz * v.y;
				m[0] = e + hvx * v.x;
				m[1] = hvxy - v.z;
				m[2] = hvxz + v.y;
				m[3] = hvxy + v.z;
				m[4] = e + h * v.y * v.y;
				m[5] = hvyz - v.x;
				m[6] = hvxz - v.y;
				m[7] = hvyz + v.x;
				m[8] = e + hvz * v.z;
			}
			return m;
		}

		private static Quaternion FromMatrix(float[] m)
		{
			float[] q = new float[3];
			float qw;
			float trace = m[0] + m[4] + m[8];
			if (trace > 0f)
			{
				float root = (float)Math.Sqrt(trace + 1f);
				qw = 0.5f * root;
				root = 0.5f / root;
				q[0] = (m[7] - m[5]) * root;
				q[1] = (m[2] - m[6]) * root;
				q[2] = (m[3] - m[1]) * root;
			}
			else
			{
				int[] next = new int[] { 1, 2, 0 };
				int i = 0;
				if (m[4] > m[0]) i = 1;
				if (m[8] > m[i * 3 + i]) i = 2;
				int j = next[i];
				int k = next[j];
				float root = (float)Math.Sqrt(m[i * 3 + i] - m[j * 3 + j] - m[k * 3 + k] + 1f);
				q[i] = 0.5f * root;
				root = 0.5f / root;
				qw = (m[k * 3 + j] - m[j * 3 + k]) * root;
				q[j] = (m[j * 3 + i] + m[i * 3 + j]) * root;
				q[k] = (m[k * 3 + i] + m[i * 3 + k]) * root;
			}
			float len = (float)Math.Sqrt(q[0] * q[0] + q[1] * q[1] + q[2] * q[2] + qw * qw);
			return new Quaternion(q[0] / len, q[1] / len, q[2] / len, qw / len);
		}
	}
}
