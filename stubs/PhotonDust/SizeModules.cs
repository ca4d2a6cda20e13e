// Replacement for PhotonDust's size modules: each step they change a particle's size (worked out again from
// its start size) by its age, speed or a sine over time.
using System;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

public class SizeOverLifetimeStartEnd : ParticleAppearanceModule
{
	public float3 StartSize = float3.One;

	public float3 EndSize;

	internal override void Apply(ref Particle particle) => particle.size *= MathX.Lerp(StartSize, EndSize, particle.NormalizedAge);
}

public class UniformSizeOverLifetimeStartEnd : ParticleAppearanceModule
{
	public float StartSize = 1f;

	public float EndSize;

	internal override void Apply(ref Particle particle) => particle.size *= MathX.Lerp(StartSize, EndSize, particle.NormalizedAge);
}

/// <summary>Multiplies each size axis by the red, green and blue of the texture's middle row at the particle's age.</summary>
public class SizeOverLifetimeTexture : ParticleAppearanceModule
{
	public Bitmap2D Texture;

	internal override void Apply(ref Particle particle)
	{
		if (Texture != null)
		{
			particle.size *= ParticleMath.SampleRow(Texture, particle.NormalizedAge).rgb;
		}
	}
}

/// <summary>size * Multiplier + Offset, kept between SizeClampMin and SizeClampMax.</summary>
public class SizeModifier : ParticleAppearanceModule
{
	public float3 Multiplier = float3.One;

	public float3 Offset;

	public float3 SizeClampMin;

	public float3 SizeClampMax = float3.PositiveInfinity;

	internal override void Apply(ref Particle particle)
	{
		particle.size = MathX.Clamp(particle.size * Multiplier + Offset, SizeClampMin, SizeClampMax);
	}
}

/// <summary>
/// Adds speed * VelocityMultiplier (kept between OffsetClampMin and OffsetClampMax) to the size, and keeps
/// the result between ResultClampMin and ResultClampMax.
/// </summary>
public class SizeOffsetByVelocity : ParticleAppearanceModule
{
	public float3 VelocityMultiplier = float3.Up;

	public float3 OffsetClampMin = float3.NegativeInfinity;

	public float3 OffsetClampMax = float3.PositiveInfinity;

	public float3 ResultClampMin;

	public float3 ResultClampMax = float3.PositiveInfinity;

	internal override void Apply(ref Particle particle)
	{
		float3 offset = MathX.Clamp(VelocityMultiplier * particle.Speed, OffsetClampMin, OffsetClampMax);
		particle.size = MathX.Clamp(particle.size + offset, ResultClampMin, ResultClampMax);
	}
}

/// <summary>
/// Multiplies the size by a value that swings between MinMultiplier and MaxMultiplier along
/// sin(age * Speed + Offset), per axis.
/// </summary>
public class SizeSineMultiplier : ParticleAppearanceModule
{
	public float3 Speed;

	public float3 Offset;

	public float3 MinMultiplier = float3.One;

	public float3 MaxMultiplier = float3.One;

	internal override void Apply(ref Particle particle)
	{
		float age = particle.age;
		float3 wave = new float3(Swing(age * Speed.x + Offset.x), Swing(age * Speed.y + Offset.y), Swing(age * Speed.z + Offset.z));
		particle.size *= MinMultiplier + (MaxMultiplier - MinMultiplier) * wave;
	}

	internal static float Swing(float angle) => 0.5f + 0.5f * MathF.Sin(angle);
}

public class UniformSizeSineMultiplier : ParticleAppearanceModule
{
	public float Speed = 1f;

	public float Offset;

	public float MinMultiplier = 0.9f;

	public float MaxMultiplier = 1.1f;

	internal override void Apply(ref Particle particle)
	{
		particle.size *= MinMultiplier + (MaxMultiplier - MinMultiplier) * SizeSineMultiplier.Swing(particle.age * Speed + Offset);
	}
}

/// <summary>
/// Multiplies the size axes picked by VelocityMask by speed * VelocityMultiplier, kept between
/// MultiplierClampMin and MultiplierClampMax.
/// </summary>
public class SizeMultiplierByVelocity : ParticleAppearanceModule
{
	public float3 VelocityMultiplier = float3.One;

	public float3 MultiplierClampMin;

	public float3 MultiplierClampMax = float3.PositiveInfinity;

	public bool3 VelocityMask = new bool3(true, true, true);

	internal override void Apply(ref Particle particle)
	{
		float3 multiplier = MathX.Clamp(VelocityMultiplier * particle.Speed, MultiplierClampMin, MultiplierClampMax);
		float3 size = particle.size;
		particle.size = new float3(VelocityMask.x ? size.x * multiplier.x : size.x, VelocityMask.y ? size.y * multiplier.y : size.y,
			VelocityMask.z ? size.z * multiplier.z : size.z);
	}
}
