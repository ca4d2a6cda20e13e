// Replacement for Awwdio's IAudioDSP_Filter: an audio effect the simulator runs on a listener's
// effect audio (reverb, blend wrappers), switched on and off by the engine's effect components.
using System;

namespace Awwdio;

public interface IAudioDSP_Filter
{
	/// <summary>
	/// A disabled filter passes audio through unchanged.
	/// </summary>
	void UpdateEnabled(ChangesBatch batch, bool enabled);

	/// <summary>
	/// Processes one frame of interleaved stereo in place, on the rendering thread.
	/// </summary>
	internal void Process(Span<float> stereo);
}

/// <summary>
/// Common part of the filters: the simulator they render for and the enabled switch.
/// </summary>
public abstract class AudioDSP_FilterBase : IAudioDSP_Filter
{
	private bool _enabled = true;

	protected AudioSimulator Simulator { get; }

	protected AudioDSP_FilterBase(AudioSimulator simulator)
	{
		Simulator = simulator;
	}

	public void UpdateEnabled(ChangesBatch batch, bool enabled)
	{
		ChangesBatch.Schedule(batch, Simulator, () => _enabled = enabled);
	}

	void IAudioDSP_Filter.Process(Span<float> stereo)
	{
		if (_enabled)
			ProcessEnabled(stereo);
	}

	protected abstract void ProcessEnabled(Span<float> stereo);
}
