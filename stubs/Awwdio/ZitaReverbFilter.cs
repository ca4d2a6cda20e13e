// Replacement for Awwdio's ZitaReverbFilter: the reverb effect, rendered by SharpPipe's reverb at
// the simulator's sample rate with the parameters the engine's reverb component sets.
using System;
using SharpPipe;

namespace Awwdio;

public class ZitaReverbFilter : AudioDSP_FilterBase
{
	private readonly ZitaReverb _reverb;

	public ZitaReverbFilter(AudioSimulator simulator) : base(simulator)
	{
		_reverb = new ZitaReverb(simulator.SampleRate);
	}

	public void Update(ChangesBatch batch, ZitaParameters parameters)
	{
		ChangesBatch.Schedule(batch, Simulator, () => _reverb.SetParameters(parameters));
	}

	protected override void ProcessEnabled(Span<float> stereo)
	{
		_reverb.Process(stereo);
	}
}
