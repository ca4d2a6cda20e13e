// Replacement for PhotonDust's color modules: each step they multiply a particle's color (worked out again
// from its start color) by a color taken from its age, speed, direction of travel, orientation or place.
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace PhotonDust;

/// <summary>Multiplies by the gradient's color at the particle's age (0 at birth, 1 at death).</summary>
public class ColorOverLifetimeGradient : ParticleAppearanceModule
{
	public CurveColorAnimationTrack Gradient;

	internal override void Apply(ref Particle particle)
	{
		if (Gradient != null)
		{
			particle.color *= Gradient.Sample(particle.NormalizedAge);
		}
	}
}

/// <summary>Multiplies the alpha by the gradient's value at the particle's age (0 at birth, 1 at death).</summary>
public class AlphaOverLifetimeGradient : ParticleAppearanceModule
{
	public CurveFloatAnimationTrack Gradient;

	internal override void Apply(ref Particle particle)
	{
		if (Gradient != null)
		{
			particle.color = particle.color.MulA(Gradient.Sample(particle.NormalizedAge));
		}
	}
}

public class ColorOverLifetimeStartEnd : ParticleAppearanceModule
{
	public color StartColor = color.White;

	public color EndColor = color.White;

	internal override void Apply(ref Particle particle) => particle.color *= MathX.Lerp(StartColor, EndColor, particle.NormalizedAge);
}

/// <summary>Multiplies by the texture's color across its middle row, at the particle's age.</summary>
public class ColorOverLifetimeTexture : ParticleAppearanceModule
{
	public Bitmap2D Texture;

	internal override void Apply(ref Particle particle)
	{
		if (Texture != null)
		{
			particle.color *= ParticleMath.SampleRow(Texture, particle.NormalizedAge);
		}
	}
}

/// <summary>Multiplies by a color between MinColor and MaxColor as the speed goes from MinSpeed to MaxSpeed.</summary>
public class ColorBySpeedMinMax : ParticleAppearanceModule
{
	public float MinSpeed;

	public float MaxSpeed = 1f;

	public colorX MinColor = colorX.White;

	public colorX MaxColor = colorX.White;

	internal override void Apply(ref Particle particle)
	{
		float t = MathX.InverseLerp(MinSpeed, MaxSpeed, particle.Speed);
		color min = MinColor.ToProfile(ColorProfile.sRGB);
		color max = MaxColor.ToProfile(ColorProfile.sRGB);
		particle.color *= MathX.Lerp(min, max, t);
	}
}

/// <summary>
/// Multiplies by a color whose hue, saturation and value each go from their min to their max as the speed
/// goes from MinSpeed to MaxSpeed (hues past 1 go round the color wheel again).
/// </summary>
public class ColorBySpeedMinMaxHSV : ParticleAppearanceModule
{
	public float MinSpeed;

	public float MaxSpeed = 1f;

	public float MinHue;

	public float MaxHue = 1f;

	public float MinSaturation = 1f;

	public float MaxSaturation = 1f;

	public float MinValue = 1f;

	public float MaxValue = 1f;

	internal override void Apply(ref Particle particle)
	{
		float t = MathX.InverseLerp(MinSpeed, MaxSpeed, particle.Speed);
		ColorHSV hsv = new ColorHSV(MathX.Repeat01(MathX.Lerp(MinHue, MaxHue, t)), MathX.Lerp(MinSaturation, MaxSaturation, t),
			MathX.Lerp(MinValue, MaxValue, t));
		particle.color *= (color)hsv;
	}
}

/// <summary>
/// Multiplies by the texture's color across its middle row, at u going from 0 to 1 as the speed goes from
/// MinSpeed to MaxSpeed; speeds outside that range wrap as U_WrapMode says.
/// </summary>
public class ColorBySpeedTexture : ParticleAppearanceModule
{
	public float MinSpeed;

	public float MaxSpeed = 1f;

	public WrapMode U_WrapMode = WrapMode.Clamp;

	public Bitmap2D Texture;

	internal override void Apply(ref Particle particle)
	{
		if (Texture == null)
		{
			return;
		}
		float range = MaxSpeed - MinSpeed;
		float u = range != 0f ? (particle.Speed - MinSpeed) / range : 0f;
		particle.color *= ParticleMath.SampleRow(Texture, ParticleMath.Wrap(u, U_WrapMode));
	}
}

/// <summary>
/// Multiplies by AlignedColor where a direction of the particle points along ReferenceDirection, by
/// OrthogonalColor where it is square to it and by OppositeColor where it points against it, blending
/// between them.
/// </summary>
public abstract class ColorByDirectionBase : ParticleAppearanceModule
{
	public float3 ReferenceDirection = float3.Forward;

	public color AlignedColor = color.Yellow;

	public color OrthogonalColor = color.Cyan;

	public color OppositeColor = color.Magenta;

	internal abstract float3 Direction(in Particle particle);

	internal override void Apply(ref Particle particle)
	{
		float3 direction = Direction(particle).Normalized;
		if (direction == float3.Zero)
		{
			return;
		}
		float alignment = MathX.Dot(direction, ReferenceDirection);
		particle.color *= alignment >= 0f ? MathX.Lerp(OrthogonalColor, AlignedColor, alignment) : MathX.Lerp(OrthogonalColor, OppositeColor, -alignment);
	}
}

/// <summary>Colors by the direction of travel.</summary>
public class ColorByVelocityDirection : ColorByDirectionBase
{
	internal override float3 Direction(in Particle particle) => particle.velocity;
}

/// <summary>Colors by the direction the particle faces (its forward axis).</summary>
public class ColorByOrientationDirection : ColorByDirectionBase
{
	internal override float3 Direction(in Particle particle) => particle.renderRotation * float3.Forward;
}

/// <summary>Multiplies the red, green and blue by spherical harmonics evaluated in a direction of the particle.</summary>
public abstract class ColorBySphericalHarmonics<S> : ParticleAppearanceModule where S : ISphericalHarmonics
{
	public S SH;

	internal abstract float3 Direction(in Particle particle);

	internal override void Apply(ref Particle particle)
	{
		float3 direction = Direction(particle);
		if (direction != float3.Zero)
		{
			color sh = ParticleMath.EvaluateSH(SH, direction);
			particle.color = new color(particle.color.rgb * sh.rgb, particle.color.a);
		}
	}
}

public class ColorByVelocityDirectionSH1 : ColorBySphericalHarmonics<SphericalHarmonicsL1<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.velocity;
}

public class ColorByVelocityDirectionSH2 : ColorBySphericalHarmonics<SphericalHarmonicsL2<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.velocity;
}

public class ColorByVelocityDirectionSH3 : ColorBySphericalHarmonics<SphericalHarmonicsL3<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.velocity;
}

public class ColorByVelocityDirectionSH4 : ColorBySphericalHarmonics<SphericalHarmonicsL4<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.velocity;
}

public class ColorByOrientationDirectionSH1 : ColorBySphericalHarmonics<SphericalHarmonicsL1<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.renderRotation * float3.Forward;
}

public class ColorByOrientationDirectionSH2 : ColorBySphericalHarmonics<SphericalHarmonicsL2<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.renderRotation * float3.Forward;
}

public class ColorByOrientationDirectionSH3 : ColorBySphericalHarmonics<SphericalHarmonicsL3<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.renderRotation * float3.Forward;
}

public class ColorByOrientationDirectionSH4 : ColorBySphericalHarmonics<SphericalHarmonicsL4<colorX>>
{
	internal override float3 Direction(in Particle particle) => particle.renderRotation * float3.Forward;
}

/// <summary>Multiplies by the 3D texture's color (repeating) at position * Scale + Offset.</summary>
public class ColorFromTexture3D : ParticleAppearanceModule
{
	public Bitmap3D Texture3D;

	public float3 Scale = float3.One;

	public float3 Offset;

	internal override void Apply(ref Particle particle)
	{
		if (Texture3D != null)
		{
			particle.color *= ParticleMath.SampleRepeat(Texture3D, particle.position * Scale + Offset);
		}
	}
}

/// <summary>
/// Colors the particles by the thread that simulated them (a hue per thread), to see how the work is
/// spread.
/// </summary>
public class ColorByThreadDiagnosticModule : ParticleAppearanceModule
{
	internal override void Apply(ref Particle particle)
	{
		int thread = Environment.CurrentManagedThreadId;
		particle.color = ColorHSV.Hue(MathX.Repeat01(thread * 0.618034f));
	}
}
