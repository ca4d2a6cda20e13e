/*
 * Audio effect that blends another effect's filter by a weight, sending the clamped weight and the
 * nested filter to a native blend wrapper on each update.
 */
using System;
using Awwdio;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Audio" })]
public class AudioFilterBlendWrapper : AudioDSP_Effect
{
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> BlendWeight;

    public readonly SyncRef<AudioDSP_Effect> NestedFilter;

	private FilterBlendWrapper _filter;

    internal override IAudioDSP_Filter Filter => _filter;

    protected override void OnAwake()
    {
        base.OnAwake();
        BlendWeight.Value = 1f;
		_filter = new FilterBlendWrapper(Audio.Simulator);
    }

	protected override void UpdateEffect(ChangesBatch batch)
	{
		// Clamp01 limits the synced value, e.g. 1.4 becomes 1.
		_filter.UpdateBlend(batch, MathX.Clamp01(BlendWeight.Value));
        // With no nested target, null is passed as the filter.
        _filter.UpdateFilter(batch, NestedFilter.Target?.Filter);
	}
}
