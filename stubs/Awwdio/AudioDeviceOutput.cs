// Replacement for Awwdio's AudioDeviceOutput: one mix bus of the simulator. Listeners bound to it
// add their audio into its buffer; after each frame the bus is scaled by its volume and handed to
// its device, if one is set.
using System;

namespace Awwdio;

public class AudioDeviceOutput
{
	private volatile IAudioDeviceOutput _device;

	private float[] _buffer = Array.Empty<float>();

	/// <summary>
	/// Where the frames go; null drops them (nothing is heard).
	/// </summary>
	public IAudioDeviceOutput Device
	{
		get => _device;
		set => _device = value;
	}

	/// <summary>
	/// Gain applied to the whole mix before it reaches the device.
	/// </summary>
	public float Volume { get; set; } = 1f;

	public AudioDeviceOutput(AudioSimulator simulator)
	{
		simulator.RegisterDeviceOutput(this);
	}

	internal void BeginFrame(int frameSize)
	{
		if (_buffer.Length != frameSize * 2)
			_buffer = new float[frameSize * 2];
		else
			Array.Clear(_buffer);
	}

	internal void Mix(ReadOnlySpan<float> stereo)
	{
		Span<float> buffer = _buffer;
		for (int i = 0; i < buffer.Length; i++)
			buffer[i] += stereo[i];
	}

	internal void FinishFrame(double dspTime)
	{
		IAudioDeviceOutput device = _device;
		if (device == null)
			return;

		float volume = Volume;
		if (volume != 1f)
		{
			for (int i = 0; i < _buffer.Length; i++)
				_buffer[i] *= volume;
		}
		device.AudioFrameRendered(_buffer, dspTime);
	}
}
