// Replacement for PhotonDust's emitters: where new particles are born and which way they start to move
// (point, sphere and cone shapes placed by the emitter's transform).
using System;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Births particles: each step the system takes WantsToEmitCount from it and emits that many.
/// </summary>
public abstract class ParticleEmitter
{
	/// <summary>Particles to emit at the next step; the system sets it back to 0 when it emits them.</summary>
	public int WantsToEmitCount { get; set; }

	internal virtual void BeginEmission()
	{
	}

	internal virtual void EndEmission()
	{
	}

	/// <summary>
	/// Places a new particle and sets the direction it starts in (its velocity, of length 1), and may
	/// tint its color. False when there is nothing to emit from.
	/// </summary>
	internal abstract bool Emit(ref Particle particle, ParticleSystem system, ref color tint);
}

/// <summary>
/// Emits from one point.
/// </summary>
public class PointEmitter : ParticleEmitter
{
	public float3 Position;

	public float3 Direction = float3.Forward;

	public float RandomDirectionWeight;

	public color Color = color.White;

	internal override bool Emit(ref Particle particle, ParticleSystem system, ref color tint)
	{
		particle.position = Position;
		particle.velocity = system.Random.BlendRandom(Direction, RandomDirectionWeight);
		tint = Color;
		return true;
	}
}

/// <summary>
/// An emitter whose shape is placed in the particle space by TRS.
/// </summary>
public abstract class TransformableEmitter : ParticleEmitter
{
	/// <summary>From the emitter's own space into the particle space.</summary>
	public float4x4 TRS = float4x4.Identity;

	/// <summary>
	/// Carries a direction chosen in the emitter's space at the local point into the particle space,
	/// as the mode says, then applies the post transform.
	/// </summary>
	internal float3 TransformDirection(in float3 localPoint, in float3 localDirection, DirectionTransformMode mode,
		in float3 referencePoint, in float3x3 postTransform)
	{
		float3 d = mode switch
		{
			DirectionTransformMode.ParticleSpaceVector => TRS.TransformDirection(localDirection),
			DirectionTransformMode.ParticleSpacePoint => TRS.TransformPoint(localPoint + localDirection) - TRS.TransformPoint(referencePoint),
			_ => localDirection
		};
		return (postTransform * d).Normalized;
	}
}

/// <summary>
/// Emits from inside a sphere around the emitter's origin, or from its surface.
/// </summary>
public class SphereEmitter : TransformableEmitter
{
	public float Radius = 0.1f;

	public bool EmitFromShell;

	public float RandomDirectionWeight;

	public SphereEmitterDirection DirectionMode;

	public float3 ForcedDirection = float3.Forward;

	public DirectionTransformMode DirectionTransformMode = DirectionTransformMode.DIRECTION;

	/// <summary>The point radial directions lead away from or toward, in the emitter's space.</summary>
	public float3 DirectionReferencePoint;

	public float3x3 DirectionPostTransform = float3x3.Identity;

	internal override bool Emit(ref Particle particle, ParticleSystem system, ref color tint)
	{
		Random random = system.Random;
		float3 local = EmitFromShell ? random.UnitVector() * Radius : random.InsideUnitSphere() * Radius;
		float3 direction = DirectionMode switch
		{
			SphereEmitterDirection.RADIAL_DIR => local - DirectionReferencePoint,
			SphereEmitterDirection.RADIAL_INVERSE_DIR => DirectionReferencePoint - local,
			SphereEmitterDirection.ForcedDirection => ForcedDirection,
			_ => random.UnitVector()
		};
		direction = random.BlendRandom(direction, RandomDirectionWeight);
		particle.position = TRS.TransformPoint(local);
		particle.velocity = TransformDirection(local, direction, DirectionTransformMode, DirectionReferencePoint, DirectionPostTransform);
		return true;
	}
}

/// <summary>
/// Emits from a cone standing on its base: the base disc of BaseRadius lies at the emitter's origin across
/// x and z, and the tip is Height up the y axis.
/// </summary>
public class ConeEmitter : TransformableEmitter
{
	public float BaseRadius = 0.5f;

	public float Height = 1f;

	public bool EmitFromShell;

	public ConeEmitterDirection DirectionMode;

	public float RandomDirectionWeight;

	public float3 Direction = float3.Down;

	public DirectionTransformMode DirectionTransformMode;

	/// <summary>The point the ParticleSpacePoint mode measures directions from, in the emitter's space.</summary>
	public float3 RelativeDirectionReferencePoint = float3.Up;

	public float3x3 DirectionPostTransform = float3x3.Identity;

	internal override bool Emit(ref Particle particle, ParticleSystem system, ref color tint)
	{
		Random random = system.Random;
		// The share of the cone below a height falls with the square (volume) or linearly (shell) of what is
		// left above it, so the height is drawn to match and the radius shrinks toward the tip.
		float h = EmitFromShell ? 1f - MathF.Sqrt(random.NextSingle()) : 1f - MathF.Cbrt(random.NextSingle());
		float radius = BaseRadius * (1f - h);
		float angle = random.NextSingle() * MathF.PI * 2f;
		float r = EmitFromShell ? radius : radius * MathF.Sqrt(random.NextSingle());
		float3 local = new float3(MathF.Cos(angle) * r, h * Height, MathF.Sin(angle) * r);
		float3 direction = DirectionMode == ConeEmitterDirection.RandomDirection
			? random.UnitVector()
			: random.BlendRandom(Direction, RandomDirectionWeight);
		particle.position = TRS.TransformPoint(local);
		particle.velocity = TransformDirection(local, direction, DirectionTransformMode, RelativeDirectionReferencePoint, DirectionPostTransform);
		return true;
	}
}
