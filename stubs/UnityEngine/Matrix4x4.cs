// Stand-in for UnityEngine.Matrix4x4: 4x4 transform matrices (row r, column c is m{r}{c}).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1f, m11 = 1f, m22 = 1f, m33 = 1f }; } }

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 ax = q * new Vector3(s.x, 0f, 0f), ay = q * new Vector3(0f, s.y, 0f), az = q * new Vector3(0f, 0f, s.z);
			return new Matrix4x4
			{
				m00 = ax.x, m01 = ay.x, m02 = az.x, m03 = pos.x,
				m10 = ax.y, m11 = ay.y, m12 = az.y, m13 = pos.y,
				m20 = ax.z, m21 = ay.z, m22 = az.z, m23 = pos.z,
				m33 = 1f
			};
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			Vector3 v = MultiplyPoint3x4(p);
			float w = m30 * p.x + m31 * p.y + m32 * p.z + m33;
			// A zero w returns the point undivided here; Unity divides by w anyway, so such a
			// point comes out infinite or NaN.
			return w == 0f || w == 1f ? v : v / w;
		}
		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z, m10 * v.x + m11 * v.y + m12 * v.z, m20 * v.x + m21 * v.y + m22 * v.z);
		}
	}
}
