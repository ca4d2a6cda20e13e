using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A place on the user's body (or a device) where haptic feedback can be felt. The haptic sources
/// touching it register here with the sensation they give; sampling adds up their intensities per
/// sensation, which the device driver then plays.
/// </summary>
public class HapticPoint
{
	private readonly Dictionary<IHapticSource, HapticSampler> _sources = new Dictionary<IHapticSource, HapticSampler>();

	private readonly List<IDirectHapticSource> _directSources = new List<IDirectHapticSource>();

	public InputInterface Input { get; private set; }

	/// <summary>
	/// Size of the area the point stands for, in meters.
	/// </summary>
	public float Radius { get; private set; }

	public HapticPointPosition Position { get; private set; }

	public float Force { get; private set; }

	public float Temperature { get; private set; }

	public float Pain { get; private set; }

	public float Vibration { get; private set; }

	/// <summary>
	/// The sum of every source's intensity at the last sampling, whatever its sensation.
	/// </summary>
	public float TotalActivationIntensity { get; private set; }

	public HapticPoint(InputInterface input, float radius = 0f, HapticPointPosition position = null)
	{
		Input = input;
		Radius = radius;
		Position = position;
	}

	/// <summary>
	/// A source gives one sensation at a time: registering it again replaces its sampler.
	/// </summary>
	public HapticSampler RegisterSource(IHapticSource source, SensationClass sensation, IHapticIntensity intensity)
	{
		DateTime now = DateTime.UtcNow;
		HapticSampler sampler = new HapticSampler
		{
			Sensation = sensation,
			IntensitySampler = intensity,
			PositionTime = now,
			InitialImpactTime = now,
			InitialGlobalImpactTime = source.LastGlobalImpactTime
		};
		HapticSampler old;
		lock (_sources)
		{
			_sources.TryGetValue(source, out old);
			_sources[source] = sampler;
		}
		if (old != null)
		{
			source.InformUnregistered(old);
		}
		source.InformRegistered(sampler);
		return sampler;
	}

	/// <summary>
	/// The world is the one the source is in; the source is told in its own world's update.
	/// </summary>
	public void UnregisterSource(IHapticSource source, World world = null)
	{
		HapticSampler sampler;
		lock (_sources)
		{
			if (!_sources.Remove(source, out sampler))
			{
				return;
			}
		}
		if (world != null && !world.IsDestroyed)
		{
			world.RunSynchronously(delegate
			{
				source.InformUnregistered(sampler);
			});
		}
		else
		{
			source.InformUnregistered(sampler);
		}
	}

	/// <summary>
	/// A source that sets the sensations of this point itself, without a sampler (a value it holds).
	/// </summary>
	public void RegisterDirectSource(IDirectHapticSource source)
	{
		lock (_sources)
		{
			if (!_directSources.Contains(source))
			{
				_directSources.Add(source);
			}
		}
	}

	public void UnregisterDirectSource(IDirectHapticSource source, World world = null)
	{
		lock (_sources)
		{
			_directSources.Remove(source);
		}
	}

	/// <summary>
	/// Computes each sensation from the registered sources: intensities not above the threshold
	/// (in size) are left out, the rest add up; force, pain and vibration are kept between 0 and 1,
	/// temperature keeps its sign (cold below 0).
	/// </summary>
	public void SampleSources(float threshold, List<string> hints = null)
	{
		float force = 0f;
		float temperature = 0f;
		float pain = 0f;
		float vibration = 0f;
		float total = 0f;
		lock (_sources)
		{
			foreach (HapticSampler sampler in _sources.Values)
			{
				float intensity = sampler.IntensitySampler?.ComputeIntensity(sampler, hints) ?? 0f;
				if (!(MathX.Abs(intensity) > threshold))
				{
					continue;
				}
				total += intensity;
				Add(sampler.Sensation, intensity);
			}
			foreach (IDirectHapticSource source in _directSources)
			{
				for (SensationClass sensation = SensationClass.Force; sensation <= SensationClass.Vibration; sensation++)
				{
					float intensity = source.GetIntensity(sensation);
					if (MathX.Abs(intensity) > threshold)
					{
						total += intensity;
						Add(sensation, intensity);
					}
				}
			}
		}
		void Add(SensationClass sensation, float intensity)
		{
			switch (sensation)
			{
				case SensationClass.Force:
					force += intensity;
					break;
				case SensationClass.Temperature:
					temperature += intensity;
					break;
				case SensationClass.Pain:
					pain += intensity;
					break;
				case SensationClass.Vibration:
					vibration += intensity;
					break;
			}
		}
		Force = MathX.Clamp01(force);
		Temperature = temperature;
		Pain = MathX.Clamp01(pain);
		Vibration = MathX.Clamp01(vibration);
		TotalActivationIntensity = total;
	}

	public override string ToString()
	{
		return $"HapticPoint {Position}, Radius: {Radius}";
	}
}
