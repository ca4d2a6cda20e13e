// Replacement for Awwdio's Listener: an ear in a space. It hears the space's outputs relative to
// its position and rotation, runs what takes effects through its mixer chain, keeps the frame in
// CurrentBuffer and adds it to the device output it is bound to.
using System;

namespace Awwdio;

public class Listener
{
	private float[] _currentBuffer = Array.Empty<float>();

	internal AudioSpace Space { get; }

	/// <summary>
	/// Last rendered frame: interleaved stereo, FrameSize frames long.
	/// </summary>
	public float[] CurrentBuffer => _currentBuffer;

	internal RigidTransform Transform { get; private set; } = new RigidTransform(default, Elements.Core.floatQ.Identity);

	internal AudioDeviceOutput Device { get; private set; }

	internal AudioInlet Inlet { get; private set; }

	internal DSP_Mixer FirstMixer { get; private set; }

	internal Listener(AudioSpace space)
	{
		Space = space;
	}

	public void UpdateTransform(ChangesBatch batch, RigidTransform transform)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () => Transform = transform);
	}

	/// <summary>
	/// Sends the listener's audio to the device output from the next frame on; null sends it
	/// nowhere.
	/// </summary>
	public void BindToDevice(AudioDeviceOutput device)
	{
		Space.Simulator.EnqueueChange(() => Device = device);
	}

	/// <summary>
	/// Routes audio that takes effects through the inlet into the mixer chain starting at first;
	/// with no mixer, it is heard as it is.
	/// </summary>
	public void MapMixer(ChangesBatch batch, AudioInlet inlet, DSP_Mixer first)
	{
		ChangesBatch.Schedule(batch, Space.Simulator, () =>
		{
			Inlet = inlet;
			FirstMixer = inlet != null ? first : null;
		});
	}

	internal void FinishFrame(ReadOnlySpan<float> mixed)
	{
		if (_currentBuffer.Length != mixed.Length)
			_currentBuffer = new float[mixed.Length];
		mixed.CopyTo(_currentBuffer);
		Device?.Mix(mixed);
	}
}
