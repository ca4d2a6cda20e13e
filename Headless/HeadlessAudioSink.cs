// Stand-in for the sound device: the machine running the headless program has none, and the
// engine registers no output driver for it. The sink takes the frames the engine mixes for its
// primary output (from the listeners bound to the local user) and keeps count of them and of their
// loudest sample, which the program logs when it stops.
using System;
using System.Threading;
using Awwdio;

namespace FenrefenEngine.Headless;

/// <summary>
/// Receives the mixed frames of a device output in place of a sound card.
/// </summary>
public class HeadlessAudioSink : IAudioDeviceOutput
{
	private long _frames;

	private long _audibleFrames;

	private float _peak;

	/// <summary>
	/// Frames received.
	/// </summary>
	public long Frames => Interlocked.Read(ref _frames);

	/// <summary>
	/// Frames received with at least one sample that isn't zero.
	/// </summary>
	public long AudibleFrames => Interlocked.Read(ref _audibleFrames);

	/// <summary>
	/// The largest absolute sample received.
	/// </summary>
	public float Peak => Volatile.Read(ref _peak);

	public void AudioFrameRendered(float[] buffer, double dspTime)
	{
		float peak = 0f;
		foreach (float sample in buffer)
		{
			peak = MathF.Max(peak, MathF.Abs(sample));
		}
		Interlocked.Increment(ref _frames);
		if (peak > 0f)
		{
			Interlocked.Increment(ref _audibleFrames);
		}
		if (peak > _peak)
		{
			Volatile.Write(ref _peak, peak);
		}
	}
}
