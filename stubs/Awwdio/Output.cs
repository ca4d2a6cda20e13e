// Replacement for Awwdio's output (the native side of the engine's AudioOutput component): a
// sound emitter in a space. Each frame its source is read once as stereo; for each listener the
// audio is attenuated by distance along the rolloff curve, panned by the direction it comes from,
// and blended with the plain stereo signal by the spatial blend. Gains glide across a frame, so
// moving sounds do not click.
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace Awwdio;

/// <summary>
/// How an output is heard. Distances are in world units.
/// </summary>
public struct OutputParameters
{
	public float Volume;

	/// <summary>
	/// 0 plays the source as plain stereo, 1 fully positioned in the space.
	/// </summary>
	public float SpatialBlend;

	/// <summary>
	/// Pans the positioned sound by the direction it comes from; off, it is heard centred.
	/// </summary>
	public bool Spatialize;

	/// <summary>
	/// Heard at full loudness at any distance.
	/// </summary>
	public bool Global;

	public float MinDistance;

	public float MaxDistance;

	public AudioRolloffCurve RolloffCurve;

	/// <summary>
	/// Bypasses the listeners' effect chains.
	/// </summary>
	public bool IgnoreEffects;
}

public class Output
{
	private struct Gains
	{
		public float left, right;
	}

	private IAudioDataSource _source;

	private RigidTransform _transform = new RigidTransform(default, floatQ.Identity);

	private OutputParameters _parameters = new OutputParameters { Volume = 1f, SpatialBlend = 1f, Spatialize = true, MinDistance = 1f, MaxDistance = 500f };

	private HashSet<Listener> _excluded;

	private readonly Dictionary<Listener, Gains> _lastGains = new Dictionary<Listener, Gains>();

	private float[] _stereo = Array.Empty<float>();

	private bool _readFailed;

	internal AudioSpace Space { get; }

	internal OutputParameters Parameters => _parameters;

	internal float Loudness { get; set; }

	internal bool IsAudible => _source != null && _parameters.Volume > 0f && _source.IsActive;

	internal Output(AudioSpace space)
	{
		Space = space;
	}

	public void UpdateSource(ChangesBatch batch, IAudioDataSource source)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () => _source = source);
	}

	public void UpdateTransform(ChangesBatch batch, RigidTransform transform)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () => _transform = transform);
	}

	public void UpdateParameters(ChangesBatch batch, OutputParameters parameters)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () => _parameters = parameters);
	}

	/// <summary>
	/// Listeners that do not hear this output at all.
	/// </summary>
	public void UpdateExcludedListeners(ChangesBatch batch, IEnumerable<Listener> excluded)
	{
		HashSet<Listener> set = excluded != null ? new HashSet<Listener>(excluded) : null;
		if (set != null && set.Count == 0)
			set = null;
		ChangesBatch.Schedule(batch, Space.Simulator, () => _excluded = set);
	}

	internal bool Excludes(Listener listener) => _excluded != null && _excluded.Contains(listener);

	internal void ForgetListener(Listener listener) => _lastGains.Remove(listener);

	/// <summary>
	/// Volume times the best attenuation any listener hears this output with, for the voice limit.
	/// </summary>
	internal float EstimateLoudness(List<Listener> listeners)
	{
		float best = 0f;
		foreach (Listener listener in listeners)
		{
			if (Excludes(listener))
				continue;
			float distance = (_transform.position - listener.Transform.position).Magnitude;
			float heard = _parameters.SpatialBlend * Attenuation(distance) + (1f - _parameters.SpatialBlend);
			best = MathF.Max(best, heard);
		}
		return best * _parameters.Volume;
	}

	internal void ReadSource(int frameSize)
	{
		if (_stereo.Length != frameSize * 2)
			_stereo = new float[frameSize * 2];
		try
		{
			_source.Read(_stereo.AsStereoBuffer(), Space.Simulator);
		}
		catch (Exception ex)
		{
			Array.Clear(_stereo);
			if (!_readFailed)
				UniLog.Warning("Exception reading audio source " + _source + ":\n" + ex);
			_readFailed = true;
		}
	}

	/// <summary>
	/// Adds this frame of the output, as the listener hears it, into target.
	/// </summary>
	internal void MixInto(Listener listener, Span<float> target)
	{
		float blend = MathX.Clamp01(_parameters.SpatialBlend);
		float volume = _parameters.Volume;

		// Gains of the positioned part, on the mono sum
		float3 relative = listener.Transform.rotation.Inverted * (_transform.position - listener.Transform.position);
		float distance = relative.Magnitude;
		float attenuation = Attenuation(distance) * blend * volume;
		float pan = _parameters.Spatialize && distance > 1e-4f ? MathX.Clamp(relative.x / distance, -1f, 1f) : 0f;
		Gains gains;
		gains.left = attenuation * MathF.Cos(MathF.Max(0f, pan) * MathF.PI * 0.5f);
		gains.right = attenuation * MathF.Cos(MathF.Max(0f, -pan) * MathF.PI * 0.5f);

		if (!_lastGains.TryGetValue(listener, out Gains last))
			last = gains;
		_lastGains[listener] = gains;

		float direct = (1f - blend) * volume;
		int frames = target.Length / 2;
		float step = frames > 0 ? 1f / frames : 0f;
		ReadOnlySpan<float> source = _stereo;
		for (int i = 0; i < frames; i++)
		{
			float t = (i + 1) * step;
			float gl = last.left + (gains.left - last.left) * t;
			float gr = last.right + (gains.right - last.right) * t;
			float l = source[i * 2];
			float r = source[i * 2 + 1];
			float mono = (l + r) * 0.5f;
			target[i * 2] += mono * gl + l * direct;
			target[i * 2 + 1] += mono * gr + r * direct;
		}
	}

	/// <summary>
	/// Loudness factor at a distance: 1 within the minimum distance, 0 from the maximum on, and the
	/// rolloff curve between; a global output is not attenuated.
	/// </summary>
	private float Attenuation(float distance)
	{
		if (_parameters.Global)
			return 1f;
		float min = MathF.Max(_parameters.MinDistance, 1e-4f);
		float max = _parameters.MaxDistance;
		if (distance <= min)
			return 1f;
		if (distance >= max)
			return 0f;
		return _parameters.RolloffCurve switch
		{
			AudioRolloffCurve.Linear => 1f - (distance - min) / (max - min),
			// Inverse distance, shifted and scaled so it reaches exactly 0 at the maximum distance
			_ => (min / distance - min / max) / (1f - min / max),
		};
	}
}
