// Replacement for Elements.Core: floatQ's conversions to and from System.Numerics (for the physics code).
using System.Numerics;

namespace Elements.Core
{
	public readonly partial struct floatQ
	{
		public static implicit operator Quaternion(in floatQ q) => new Quaternion(q.x, q.y, q.z, q.w);

		public static implicit operator floatQ(in Quaternion q) => new floatQ(q.X, q.Y, q.Z, q.W);
	}
}
