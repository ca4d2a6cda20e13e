// Replacement for PhotonDust's ParticleLightsModule: puts a light on some of the particles and writes them
// into a buffer the engine's lights buffer renderer submits.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Lights that follow particles. Each light has the base color, intensity, range and spot angle, each
/// optionally multiplied by its particle's color, alpha or size.
/// </summary>
public class ParticleLightsModule : ParticleFollowerModule
{
	/// <summary>What the spot angle of a light is multiplied by.</summary>
	public enum AngleMultiplier
	{
		None,
		/// <summary>The particle's size (mean of its axes).</summary>
		Size,
		/// <summary>The particle's alpha.</summary>
		Alpha
	}

	/// <summary>One light as it is stored in the buffer.</summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct LightData
	{
		public float3 position;
		public floatQ rotation;
		public float3 color;
		public float intensity;
		public float range;
		public float spotAngle;
	}

	private readonly HashSet<uint> _followed = new HashSet<uint>();

	private IBackingMemoryBuffer _buffer;

	private int _capacity;

	public color BaseColor = color.White;

	public float BaseIntensity;

	public float BaseRange;

	public float BaseAngle;

	public bool MultiplyColorByParticle;

	public bool MultiplyIntensityByAlpha;

	public bool MultiplyRangeBySize;

	public AngleMultiplier MultiplyAngle;

	/// <summary>Lights written at the last step.</summary>
	public int LightsCount { get; private set; }

	/// <summary>The lights buffer; null before the first light.</summary>
	public IBackingMemoryBuffer RawLightsData => _buffer;

	internal override int FollowerCount => _followed.Count;

	internal override void OnParticleBirth(ref Particle particle)
	{
		if (PickNewParticle())
		{
			_followed.Add(particle.id);
		}
	}

	internal override void OnParticleDeath(ref Particle particle) => _followed.Remove(particle.id);

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		int count = 0;
		if (_followed.Count > 0)
		{
			EnsureCapacity(Math.Min(_followed.Count, Math.Max(0, MaxFollowers)));
		}
		Span<LightData> lights = _buffer == null ? Span<LightData>.Empty : MemoryMarshal.Cast<byte, LightData>(_buffer.RawData);
		for (int i = 0; i < particles.Length && count < lights.Length; i++)
		{
			ref Particle p = ref particles[i];
			if (!_followed.Contains(p.id))
			{
				continue;
			}
			float size = ParticleMath.UniformSize(p.size, UniformSizeMode.Particle);
			LightData light;
			light.position = p.position;
			light.rotation = p.renderRotation;
			light.color = MultiplyColorByParticle ? BaseColor.rgb * p.color.rgb : BaseColor.rgb;
			light.intensity = MultiplyIntensityByAlpha ? BaseIntensity * p.color.a : BaseIntensity;
			light.range = MultiplyRangeBySize ? BaseRange * size : BaseRange;
			light.spotAngle = MultiplyAngle switch
			{
				AngleMultiplier.Size => BaseAngle * size,
				AngleMultiplier.Alpha => BaseAngle * p.color.a,
				_ => BaseAngle
			};
			lights[count++] = light;
		}
		LightsCount = count;
	}

	private void EnsureCapacity(int lights)
	{
		if (lights <= _capacity)
		{
			return;
		}
		int capacity = Math.Max(16, _capacity);
		while (capacity < lights)
		{
			capacity *= 2;
		}
		_buffer?.Dispose();
		_capacity = capacity;
		_buffer = ManagedMemoryBuffer.Allocate(capacity * Marshal.SizeOf<LightData>(), System.Allocator);
	}

	internal override void OnRemoved()
	{
		_buffer?.Dispose();
		_buffer = null;
		_capacity = 0;
		LightsCount = 0;
	}
}
