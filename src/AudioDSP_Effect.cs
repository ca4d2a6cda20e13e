/*
 * Base for audio effect components: a change queues the effect once with the audio manager, whose
 * next changes batch calls Update to push enabled state and settings into the filter.
 */
using Awwdio;
using Elements.Core;

namespace FenrefenEngine;

public abstract class AudioDSP_Effect : Component
{
	private bool _updateScheduled;

	internal abstract IAudioDSP_Filter Filter { get; }

	protected abstract void UpdateEffect(ChangesBatch batch);

	protected override void OnChanges()
	{
		base.OnChanges();

		if (_updateScheduled) return;
		_updateScheduled = true;
		Audio.RegisterUpdatedEffect(this);
	}

	internal void Update(ChangesBatch batch)
	{
		Filter.UpdateEnabled(batch, Enabled);
		UpdateEffect(batch);

		// Cleared only after the filter is updated, so later changes queue the effect again.
		_updateScheduled = false;
    }
}
