/*
 * Struct of BepuPhysics wide values, one SIMD lane per bundled entry, holding a surface basis, an
 * offset, a target velocity, effective masses, force and impulse limits, body inertia and a
 * vertical bias.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Constraints;
using BepuUtilities;
using BepuUtilities.Memory;

namespace FenrefenEngine
{
	public struct StaticCharacterMotionProjection
	{
		public QuaternionWide SurfaceBasis;

		public Vector3Wide OffsetFromCharacter;

		public Vector2Wide TargetVelocity;

		/// <summary>
		/// Holds one symmetric 2x2 matrix per lane, stored as only its three distinct entries.
		/// </summary>
		public Symmetric2x2Wide HorizontalEffectiveMass;

		public Vector<float> MaximumHorizontalImpulse;

		public BodyInertias InertiaA;

		public Vector<float> VerticalBiasVelocity;

		public Vector<float> VerticalEffectiveMass;

		public Vector<float> MaximumVerticalForce;
	}
}
