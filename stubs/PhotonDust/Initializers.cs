// Replacement for PhotonDust's initializer modules: each sets one value of every new particle (lifetime,
// size, speed, rotation, angular velocity, color, and the trail and ribbon values), either to a constant or
// drawn between two bounds. Angles are in radians, Euler angles in degrees.
using System;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Each class overrides InitializeParticle to write a single particle field, and the range variants
/// draw from the owning system's Random. ColorRangeInitializer and the trail and ribbon color
/// ranges blend two colors by one random fraction, so a particle never gets a color off that line.
/// The HSV variant draws hue, saturation and value separately. ColorListInitializer samples by
/// weight and leaves the color as it was when the list is null or empty. Some modules read values
/// that earlier modules wrote. The speed initializers keep the velocity's direction and only change
/// its length, so the emitter must set the velocity first. TrailLifetimeFromSizeInitializer
/// multiplies the existing trail lifetime by the mean start size divided by ReferenceSize. For
/// example, a size of (1, 2, 3) with a reference size of 1 doubles the lifetime. That means the
/// size and trail lifetime initializers must run before it. A ReferenceSize of zero leaves the
/// lifetime unchanged.
/// </summary>
public class LifetimeConstantInitializer : ParticleInitializerModule
{
	public float Value = 5f;

	internal override void InitializeParticle(ref Particle particle) => particle.lifetime = Value;
}

public class LifetimeRangeInitializer : ParticleInitializerModule
{
	public float MinValue = 1f;

	public float MaxValue = 5f;

	internal override void InitializeParticle(ref Particle particle) => particle.lifetime = System.Random.Range(MinValue, MaxValue);
}

public class SizeConstantInitializer : ParticleInitializerModule
{
	public float3 Value = float3.One;

	internal override void InitializeParticle(ref Particle particle) => particle.startSize = Value;
}

public class SizeRangeInitializer : ParticleInitializerModule
{
	public float3 MinValue;

	public float3 MaxValue = float3.One;

	internal override void InitializeParticle(ref Particle particle) => particle.startSize = System.Random.Range(MinValue, MaxValue);
}

public class UniformSizeConstantInitializer : ParticleInitializerModule
{
	public float Value = 0.1f;

	internal override void InitializeParticle(ref Particle particle) => particle.startSize = new float3(Value);
}

public class UniformSizeRangeInitializer : ParticleInitializerModule
{
	public float MinValue = 0.02f;

	public float MaxValue = 0.1f;

	internal override void InitializeParticle(ref Particle particle) => particle.startSize = new float3(System.Random.Range(MinValue, MaxValue));
}

/// <summary>Sets the speed, keeping the direction the emitter gave.</summary>
public class SpeedConstantInitializer : ParticleInitializerModule
{
	public float Value = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.velocity = particle.velocity.Normalized * Value;
}

public class SpeedRangeInitializer : ParticleInitializerModule
{
	public float MinValue = 0.1f;

	public float MaxValue = 1f;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.velocity = particle.velocity.Normalized * System.Random.Range(MinValue, MaxValue);
	}
}

/// <summary>Turns the particle in its billboard plane (around its forward axis).</summary>
public class RotationConstantInitializer : ParticleInitializerModule
{
	public float Value;

	internal override void InitializeParticle(ref Particle particle) => particle.rotation = ParticleMath.Roll(Value);
}

public class RotationRangeInitializer : ParticleInitializerModule
{
	public float MinValue;

	public float MaxValue;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.rotation = ParticleMath.Roll(System.Random.Range(MinValue, MaxValue));
	}
}

public class Rotation3DConstantInitializer : ParticleInitializerModule
{
	public floatQ Value = floatQ.Identity;

	internal override void InitializeParticle(ref Particle particle) => particle.rotation = Value;
}

/// <summary>A rotation from Euler angles (degrees) drawn between the bounds.</summary>
public class Rotation3DEulerRangeInitializer : ParticleInitializerModule
{
	public float3 MinValue;

	public float3 MaxValue;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.rotation = floatQ.Euler(System.Random.Range(MinValue, MaxValue));
	}
}

/// <summary>Spin in the billboard plane, in radians per second.</summary>
public class AngularVelocityConstantInitializer : ParticleInitializerModule
{
	public float Value;

	internal override void InitializeParticle(ref Particle particle) => particle.angularVelocity = new float3(0f, 0f, Value);
}

public class AngularVelocityRangeInitializer : ParticleInitializerModule
{
	public float MinValue;

	public float MaxValue;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.angularVelocity = new float3(0f, 0f, System.Random.Range(MinValue, MaxValue));
	}
}

/// <summary>Spin around each axis, in radians per second.</summary>
public class AngularVelocity3DConstantInitializer : ParticleInitializerModule
{
	public float3 Value;

	internal override void InitializeParticle(ref Particle particle) => particle.angularVelocity = Value;
}

public class AngularVelocity3DRangeInitializer : ParticleInitializerModule
{
	public float3 MinValue;

	public float3 MaxValue;

	internal override void InitializeParticle(ref Particle particle) => particle.angularVelocity = System.Random.Range(MinValue, MaxValue);
}

public class ColorConstantInitializer : ParticleInitializerModule
{
	public color Value = color.White;

	internal override void InitializeParticle(ref Particle particle) => particle.startColor = Value;
}

/// <summary>A color on the line between the two bounds.</summary>
public class ColorRangeInitializer : ParticleInitializerModule
{
	public color MinValue = color.Black;

	public color MaxValue = color.White;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.startColor = MathX.Lerp(MinValue, MaxValue, System.Random.NextSingle());
	}
}

/// <summary>A color whose hue, saturation and value are each drawn between their bounds.</summary>
public class ColorHSV_RangeInitializer : ParticleInitializerModule
{
	public float HueMin;

	public float HueMax = 1f;

	public float SaturationMin;

	public float SaturationMax = 1f;

	public float ValueMin;

	public float ValueMax = 1f;

	internal override void InitializeParticle(ref Particle particle)
	{
		Random random = System.Random;
		ColorHSV hsv = new ColorHSV(random.Range(HueMin, HueMax), random.Range(SaturationMin, SaturationMax), random.Range(ValueMin, ValueMax));
		particle.startColor = (color)hsv;
	}
}

/// <summary>A color picked from the list, each as likely as its weight.</summary>
public class ColorListInitializer : ParticleInitializerModule
{
	public WeightedList<color> Colors;

	internal override void InitializeParticle(ref Particle particle)
	{
		WeightedList<color> colors = Colors;
		if (colors != null && colors.Count > 0)
		{
			particle.startColor = colors.Sample(System.Random.NextSingle());
		}
	}
}

/// <summary>How long each point of the particle's trail lasts, in seconds.</summary>
public class TrailLifetimeConstantInitializer : ParticleInitializerModule
{
	public float Lifetime = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.trailLifetime = Lifetime;
}

public class TrailLifetimeRangeInitializer : ParticleInitializerModule
{
	public float MinLifetime = 0.1f;

	public float MaxLifetime = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.trailLifetime = System.Random.Range(MinLifetime, MaxLifetime);
}

/// <summary>Scales the trail lifetime by the particle's size against ReferenceSize.</summary>
public class TrailLifetimeFromSizeInitializer : ParticleInitializerModule
{
	public float ReferenceSize = 1f;

	internal override void InitializeParticle(ref Particle particle)
	{
		if (ReferenceSize != 0f)
		{
			particle.trailLifetime *= ParticleMath.UniformSize(particle.startSize, UniformSizeMode.Particle) / ReferenceSize;
		}
	}
}

public class TrailWidthConstantInitializer : ParticleInitializerModule
{
	public float Width = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.trailWidth = Width;
}

public class TrailWidthRangeInitializer : ParticleInitializerModule
{
	public float MinWidth = 0.1f;

	public float MaxWidth = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.trailWidth = System.Random.Range(MinWidth, MaxWidth);
}

public class TrailColorConstantInitializer : ParticleInitializerModule
{
	public color Color = color.White;

	internal override void InitializeParticle(ref Particle particle) => particle.trailColor = Color;
}

public class TrailColorRangeInitializer : ParticleInitializerModule
{
	public color MinColor = color.Black;

	public color MaxColor = color.White;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.trailColor = MathX.Lerp(MinColor, MaxColor, System.Random.NextSingle());
	}
}

/// <summary>Width of the ribbon a particle starts (it applies to the whole ribbon).</summary>
public class RibbonWidthConstantInitializer : ParticleInitializerModule
{
	public float Width = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.ribbonWidth = Width;
}

public class RibbonWidthRangeInitializer : ParticleInitializerModule
{
	public float MinWidth = 0.1f;

	public float MaxWidth = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.ribbonWidth = System.Random.Range(MinWidth, MaxWidth);
}

/// <summary>Color of the ribbon a particle starts (it applies to the whole ribbon).</summary>
public class RibbonColorConstantInitializer : ParticleInitializerModule
{
	public color Color = color.White;

	internal override void InitializeParticle(ref Particle particle) => particle.ribbonColor = Color;
}

public class RibbonColorRangeInitializer : ParticleInitializerModule
{
	public color MinColor = color.Black;

	public color MaxColor = color.White;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.ribbonColor = MathX.Lerp(MinColor, MaxColor, System.Random.NextSingle());
	}
}

/// <summary>Width of the ribbon at the point this particle carries.</summary>
public class RibbonFollowerWidthConstantInitializer : ParticleInitializerModule
{
	public float Width = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.followerWidth = Width;
}

public class RibbonFollowerWidthRangeInitializer : ParticleInitializerModule
{
	public float MinWidth = 0.1f;

	public float MaxWidth = 1f;

	internal override void InitializeParticle(ref Particle particle) => particle.followerWidth = System.Random.Range(MinWidth, MaxWidth);
}

/// <summary>Color of the ribbon at the point this particle carries.</summary>
public class RibbonFollowerColorConstantInitializer : ParticleInitializerModule
{
	public color Color = color.White;

	internal override void InitializeParticle(ref Particle particle) => particle.followerColor = Color;
}

public class RibbonFollowerColorRangeInitializer : ParticleInitializerModule
{
	public color MinColor = color.Black;

	public color MaxColor = color.White;

	internal override void InitializeParticle(ref Particle particle)
	{
		particle.followerColor = MathX.Lerp(MinColor, MaxColor, System.Random.NextSingle());
	}
}
