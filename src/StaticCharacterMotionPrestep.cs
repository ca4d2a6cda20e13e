/*
 * Plain data struct of BepuPhysics wide types, in which each Vector<float>, Vector2Wide,
 * Vector3Wide or QuaternionWide lane holds the value for one bundled entry.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Constraints;
using BepuUtilities;
using BepuUtilities.Memory;

namespace FenrefenEngine
{
	public struct StaticCharacterMotionPrestep
	{
		public QuaternionWide SurfaceBasis;

		public Vector<float> MaximumHorizontalForce;

		public Vector<float> MaximumVerticalForce;

		public Vector<float> Depth;

		public Vector2Wide TargetVelocity;

		public Vector3Wide OffsetFromCharacter;
	}
}
