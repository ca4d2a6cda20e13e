using System;
using System.Buffers;
using Elements.Core;

namespace FenrefenEngine;

[Category(["Media/Utility"])]
public abstract class VolumeMeterBase : AudioAnalysisBase
{
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Smoothing;

	public readonly Sync<float> Power;

	public readonly Sync<VolumeMeterMethod> Method;

	private static float[] buffer;

	private static float[] references;

	protected abstract void StoreVolume(Span<float> volumes);

	protected abstract void ClearVolume();

	protected virtual int? OverrideChannelCount => null;

	protected override void OnAwake()
	{
		base.OnAwake();
		// With Smoothing at 0, each reading replaces the last with no carry-over.
		Smoothing.Value = 0f;
		Power.Value = 1f;
	}

	protected override void Clear()
	{
		// Resetting is left to the subclass, which zeroes whatever it stores.
		ClearVolume();
	}
}
