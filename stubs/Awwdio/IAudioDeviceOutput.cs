// Replacement for Awwdio's IAudioDeviceOutput: the sink (a sound card driver) that receives each
// rendered frame of a device output.
namespace Awwdio;

public interface IAudioDeviceOutput
{
	/// <summary>
	/// Receives one rendered frame: interleaved stereo floats, FrameSize frames long, rendered for
	/// the given DSP time. The buffer is reused for the next frame.
	/// </summary>
	void AudioFrameRendered(float[] buffer, double dspTime);
}
