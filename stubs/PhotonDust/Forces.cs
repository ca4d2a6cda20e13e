// Replacement for PhotonDust's force modules: constant, radial, noise and 3D texture force fields, drag
// on velocity and spin, and a constant angular acceleration. All values are in the particle space.
using System;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

/// <summary>A constant acceleration (gravity, wind).</summary>
public class LinearForce : ParticleForceModule
{
	public float3 Force;

	internal override void Apply(ref Particle particle, float deltaTime) => particle.velocity += Force * deltaTime;
}

/// <summary>
/// A force along the line from a center. A positive Force pushes away from it. It acts only on
/// particles between MinDistance and MaxDistance, and its strength is kept between MinForce and MaxForce.
/// </summary>
public abstract class RadialForceBase : ParticleForceModule
{
	public float Force = 1f;

	public RadialForceMode Mode;

	public float MinDistance;

	public float MaxDistance = float.PositiveInfinity;

	public float MinForce = float.NegativeInfinity;

	public float MaxForce = float.PositiveInfinity;

	internal abstract float3 ForceCenter { get; }

	internal override void Apply(ref Particle particle, float deltaTime)
	{
		float3 center = Mode == RadialForceMode.DirectionFromOrigin ? float3.Zero : ForceCenter;
		float3 offset = particle.position - center;
		float distance = offset.Magnitude;
		if (distance < MinDistance || distance > MaxDistance || distance <= 0f)
		{
			return;
		}
		float strength = Mode == RadialForceMode.DistanceFromCenter ? Force * distance : Force;
		strength = MathF.Min(MathF.Max(strength, MinForce), MaxForce);
		particle.velocity += offset / distance * (strength * deltaTime);
	}
}

/// <summary>A radial force around Center.</summary>
public class RadialForce : RadialForceBase
{
	public float3 Center;

	internal override float3 ForceCenter => Center;
}

/// <summary>A radial force around the particle space's origin.</summary>
public class OriginRadialForce : RadialForceBase
{
	internal override float3 ForceCenter => float3.Zero;
}

/// <summary>
/// A smooth turbulent field from 3D simplex noise, one noise lookup per axis (each shifted by its own
/// offset), sampled at position * Scale + Offset + GlobalNoiseOffset.
/// </summary>
public class SimplexTurbulentForce : ParticleForceModule
{
	public ForceMode Mode;

	public float Strength = 1f;

	public float3 Offset;

	public float3 Scale = float3.One;

	public float GlobalNoiseOffset;

	public float X_NoiseOffset;

	public float Y_NoiseOffset = 128f;

	public float Z_NoiseOffset = -128f;

	internal override void Apply(ref Particle particle, float deltaTime)
	{
		float3 p = particle.position * Scale + Offset + GlobalNoiseOffset;
		float3 field = new float3(ParticleMath.SimplexNoise(p + X_NoiseOffset), ParticleMath.SimplexNoise(p + Y_NoiseOffset),
			ParticleMath.SimplexNoise(p + Z_NoiseOffset));
		ApplyField(ref particle, field * Strength, Mode, deltaTime);
	}

	internal static void ApplyField(ref Particle particle, in float3 field, ForceMode mode, float deltaTime)
	{
		if (mode == ForceMode.Velocity)
		{
			particle.position += field * deltaTime;
		}
		else
		{
			particle.velocity += field * deltaTime;
		}
	}
}

/// <summary>
/// A force field read from a 3D texture (repeating) at position * Scale + Offset; each color is turned
/// into a force by (rgb + ColorBias) * ColorScale.
/// </summary>
public class Texture3D_Force : ParticleForceModule
{
	public Bitmap3D Texture3D;

	public ForceMode Mode;

	public float Strength = 1f;

	public float3 Offset;

	public float3 Scale = float3.One;

	public float ColorBias = -0.5f;

	public float ColorScale = 2f;

	internal override void Apply(ref Particle particle, float deltaTime)
	{
		Bitmap3D texture = Texture3D;
		if (texture == null)
		{
			return;
		}
		color sample = ParticleMath.SampleRepeat(texture, particle.position * Scale + Offset);
		float3 field = (sample.rgb + ColorBias) * ColorScale * Strength;
		SimplexTurbulentForce.ApplyField(ref particle, field, Mode, deltaTime);
	}
}

/// <summary>A constant angular acceleration, radians per second squared around each axis.</summary>
public class ConstantAngularVelocityForce : ParticleForceModule
{
	public float3 Force = new float3(0f, 0f, 10f);

	internal override void Apply(ref Particle particle, float deltaTime) => particle.angularVelocity += Force * deltaTime;
}

/// <summary>Slows the particles: velocity falls by the factor e^-Drag each second.</summary>
public class VelocityDrag : ParticleForceModule
{
	public float Drag = 1f;

	internal override void Apply(ref Particle particle, float deltaTime) => particle.velocity *= MathF.Exp(-Drag * deltaTime);
}

/// <summary>Slows the spin: angular velocity falls by the factor e^-Drag each second.</summary>
public class AngularVelocityDrag : ParticleForceModule
{
	public float Drag = 1f;

	internal override void Apply(ref Particle particle, float deltaTime) => particle.angularVelocity *= MathF.Exp(-Drag * deltaTime);
}
