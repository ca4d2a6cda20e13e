/*
 * Declares per-bundle data for a dynamic character motion constraint in BepuPhysics wide form,
 * where each Vector field holds one SIMD lane per character. The prestep struct holds the inputs,
 * namely surface basis, force limits, depth, target velocity and offsets, and the projection
 * struct holds values derived from them, such as effective masses, impulse limits and the inertias
 * of both bodies.
 */
using BepuPhysics;
using BepuUtilities;
using Elements.Core;
using Elements.Quantity;
using Renderite.Shared;
using System.Numerics;

namespace FenrefenEngine;

public struct DynamicCharacterMotionProjection
{
	public QuaternionWide SurfaceBasis;

	public Vector3Wide OffsetFromCharacter;

	public Vector3Wide OffsetFromSupport;

	public Vector2Wide TargetVelocity;

	/// <summary>
	/// Symmetric2x2Wide stores one symmetric 2x2 matrix per lane for the two horizontal axes.
	/// </summary>
	public Symmetric2x2Wide HorizontalEffectiveMass;

	public Vector<float> MaximumHorizontalImpulse;

	public BodyInertias InertiaA;

	public BodyInertias InertiaB;

	public Vector<float> VerticalBiasVelocity;

	public Vector<float> VerticalEffectiveMass;

	public Vector<float> MaximumVerticalForce;
}

public struct DynamicCharacterMotionPrestep
{
	public QuaternionWide SurfaceBasis;

	public Vector<float> MaximumHorizontalForce;

	public Vector<float> MaximumVerticalForce;

	public Vector<float> Depth;

	public Vector2Wide TargetVelocity;

	public Vector3Wide OffsetFromCharacter;

	public Vector3Wide OffsetFromSupport;
}
