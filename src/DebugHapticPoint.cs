/*
 * Registers the component as a force haptic source on the input haptic point chosen by Index and
 * always reports the synced Intensity. OnChanges moves the registration when Index changes,
 * Unregister drops the previous point, and OnDispose releases it. The registered count tracks
 * samplers holding the source, and the impact time is stamped only when that count goes from zero
 * to one.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugHapticPoint : Component, IHapticIntensity, IHapticSource, IWorldElement
{
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Intensity;

	public readonly Sync<int> Index;

	public readonly RawOutput<string> Position;

	// -1 means no haptic point is registered, which Unregister checks before touching the input
	// interface.
	private int _lastPoint = -1;

	private int _registeredCount;

	private DateTime _globalImpactTime;

	DateTime IHapticSource.LastGlobalImpactTime => _globalImpactTime;

	void IHapticSource.InformRegistered(HapticSampler sampler)
	{
		if (_registeredCount == 0)
		{
			_globalImpactTime = DateTime.UtcNow;
		}
		_registeredCount++;
	}

	void IHapticSource.InformUnregistered(HapticSampler sampler)
	{
		if (_registeredCount == 0)
		{
			throw new Exception("Registered count is 0, cannot unregister!");
		}
		_registeredCount--;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Index.Value != _lastPoint)
		{
			Unregister();
			// An out-of-range index clears Position and leaves _lastPoint at -1, so later changes
			// re-check the index until it becomes valid.
			if (Index.Value >= 0 && Index.Value < InputInterface.HapticPointCount)
			{
				HapticPoint hapticPoint = InputInterface.GetHapticPoint(Index.Value);
				hapticPoint.RegisterSource(this, SensationClass.Force, this);
				Position.Value = hapticPoint.Position.ToString();
				_lastPoint = Index;
			}
			else
			{
				Position.Value = null;
			}
		}
	}

	private void Unregister()
	{
		if (_lastPoint >= 0)
		{
			InputInterface.GetHapticPoint(_lastPoint).UnregisterSource(this);
			_lastPoint = -1;
		}
	}

	protected override void OnDispose()
	{
		Unregister();
		base.OnDispose();
	}

	public float ComputeIntensity(HapticSampler sampler, List<string> hints)
	{
		return Intensity.Value;
	}
}
