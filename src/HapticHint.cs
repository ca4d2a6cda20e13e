/*
 * Holds data for haptic feedback. A mutable sampler record carries sensation, position, impact
 * times and an intensity source. An immutable hint value pairs a hint string with intensity,
 * sensation and source.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Elements.Core;

namespace FenrefenEngine;

public class HapticSampler
{
	public SensationClass Sensation;
	public float3 LocalPosition;
	public DateTime PositionTime;
	public DateTime InitialImpactTime;
	public DateTime InitialGlobalImpactTime;
	public IHapticIntensity IntensitySampler;

	private ConcurrentDictionary<object, object> _customData;

	public ConcurrentDictionary<object, object> CustomData
	{
		get
		{
			// The dictionary is created lazily. If two threads race here, CompareExchange keeps
			// whichever dictionary was stored first, and the losing thread returns that one, so
			// callers share one instance.
			if (_customData == null)
			{
				var created = new ConcurrentDictionary<object, object>();
				return Interlocked.CompareExchange(ref _customData, created, null) ?? created;
			}

			return _customData;
		}
	}
}

public readonly struct HapticHint
{
	public readonly string hint;
	public readonly float intensity;
	public readonly SensationClass sensation;
	public readonly HapticSourceID hapticSource;

	public HapticHint(string hint, float intensity, SensationClass sensation, HapticSourceID hapticSource)
	{
		this.hint = hint;
		this.intensity = intensity;
		this.sensation = sensation;
		this.hapticSource = hapticSource;
	}
}
