/*
 * Publishes one smoothed mono volume: StoreVolume blends each new reading with the last one by
 * Smoothing (0 takes the new value, 1 keeps the old), and every common update copies it to Volume.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(["Media/Utility"])]
public class VolumeMeter : VolumeMeterBase
{
	public readonly RawOutput<float> Volume;

	private float _lastVolume;

	protected override int? OverrideChannelCount => 1;

	protected override void OnCommonUpdate()
	{
		Volume.Value = _lastVolume;
	}

	protected override void StoreVolume(Span<float> volumes)
	{
		_lastVolume = MathX.LerpUnclamped(volumes[0], _lastVolume, Smoothing.Value);
	}

	protected override void ClearVolume()
	{
		_lastVolume = 0f;
	}
}
