// Stand-in for the Unity engine: the value types that the scripts copy and change.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float aX, float aY, float aZ) {
			x = aX;
			y = aY;
			z = aZ;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	/// <summary>A rotation, held as its Euler angles in degrees.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Stores angles unchanged; Unity's eulerAngles come back normalized.
		/// </summary>
		public static Quaternion Euler(Vector3 aAngles) {
			return new Quaternion { eulerAngles = aAngles };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float aR, float aG, float aB, float aA) {
			r = aR;
			g = aG;
			b = aB;
			a = aA;
		}
	}

	public enum WrapMode
	{
		Default,
		Once
	}
}
