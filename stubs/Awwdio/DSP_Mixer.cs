// Replacement for Awwdio's DSP_Mixer: one link of a listener's effect chain. It runs its filter
// on the chain's audio and passes the result to the next link.
using System;

namespace Awwdio;

public class DSP_Mixer
{
	internal AudioSpace Space { get; }

	internal IAudioDSP_Filter Filter { get; }

	internal DSP_Mixer Next { get; private set; }

	public DSP_Mixer(AudioSpace space, IAudioDSP_Filter filter)
	{
		Space = space;
		Filter = filter;
	}

	/// <summary>
	/// The link after this one; null ends the chain.
	/// </summary>
	public void SetNext(ChangesBatch batch, DSP_Mixer next)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () => Next = next);
	}

	internal void Process(Span<float> stereo, AudioSimulator simulator)
	{
		Filter?.Process(stereo);
	}
}
