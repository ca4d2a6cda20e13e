// Replacement for Elements.Core: float3's conversions to and from System.Numerics (for the physics code).
using System.Numerics;

namespace Elements.Core
{
	public readonly partial struct float3
	{
		public static implicit operator Vector3(in float3 v) => new Vector3(v.x, v.y, v.z);

		public static implicit operator float3(in Vector3 v) => new float3(v.X, v.Y, v.Z);
	}
}
