/*
 * Feeds live input-device audio to the audio system. OnChanges picks the device and subscribes to
 * its filtered or raw sample event. Each delivered block is written into a circular stereo buffer,
 * and Read pulls samples from it. Disposal unsubscribes from the device.
 */
using Elements.Assets;
using Awwdio;
using System;

namespace FenrefenEngine;

[Category("Audio/Utility")]
public class LocalAudioDeviceStream : Component, IWorldAudioDataSource, IAudioDataSource
{
	public readonly Sync<int> AudioDeviceIndex;

	public readonly Sync<bool> UseFilteredData;

	private bool lastFilteredData;

	public bool IsActive => true;

	public int ChannelCount => 2;

	private int lastDeviceIndex = -1;

	private CircularAudioBuffer<StereoSample> _audioData = new CircularAudioBuffer<StereoSample>(8192, null);

	private double _lastAudioTime = -1.0;

	private CircularBufferWriteState<StereoSample> _writeState;

	private long currentReadPosition;

	private long nextReadPosition;

	protected override void OnAwake()
	{
		base.OnAwake();
		UseFilteredData.Value = true;
	}

	protected override void OnChanges()
	{
		int deviceIndex = AudioDeviceIndex.Value;
		// A negative index selects the system default input; otherwise it is clamped into range,
		// so 5 with three inputs becomes 2.
		if (deviceIndex < 0)
		{
			deviceIndex = Engine.AudioSystem.DefaultAudioInputIndex;
		}
		else
		{
			deviceIndex = Elements.Core.MathX.Clamp(deviceIndex, 0, base.AudioSystem.AudioInputCount - 1);
		}
		// Resubscribe only when the resolved device or the filtered/raw choice changed, detaching
		// the old handler first.
		if (lastDeviceIndex != deviceIndex || UseFilteredData.Value != lastFilteredData)
		{
			UnregisterEvents();
			if (deviceIndex >= 0 && deviceIndex < base.AudioSystem.AudioInputCount)
			{
				if (UseFilteredData.Value)
				{
					base.AudioSystem.AudioInputs[deviceIndex].NewFilteredSamples += OnNewAudioData;
				}
				else
				{
					base.AudioSystem.AudioInputs[deviceIndex].NewRawSamples += OnNewAudioData;
				}
			}
			lastDeviceIndex = deviceIndex;
			lastFilteredData = UseFilteredData.Value;
		}
	}

	private void UnregisterEvents()
	{
		if (lastDeviceIndex >= 0)
		{
			if (lastFilteredData)
			{
				base.AudioSystem.AudioInputs[lastDeviceIndex].NewFilteredSamples -= OnNewAudioData;
			}
			else
			{
				base.AudioSystem.AudioInputs[lastDeviceIndex].NewRawSamples -= OnNewAudioData;
			}
			lastDeviceIndex = -1;
			_writeState = default(CircularBufferWriteState<StereoSample>);
		}
	}

	private void OnNewAudioData(ReadOnlySpan<StereoSample> buffer)
	{
		// Samples that arrive while the component has no world are dropped.
		if (World == null)
		{
			return;
		}
		_audioData.Put(buffer, ref _writeState, 1.0);
	}

	protected override void OnAudioConfigurationChanged()
	{
		// Reruns OnChanges so the device index is resolved again against the new input list.
		MarkChangeDirty();
	}

	protected override void OnDispose()
	{
		UnregisterEvents();
		base.OnDispose();
	}

	public void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
	{
		Engine engine = Engine;
		if (IsDisposed || engine == null)
		{
			buffer.Fill(default(S));
			return;
		}
		double dSPTime = engine.AudioSystem.DSPTime;
		// Every Read within one DSP tick starts from the same position and gets the same samples;
		// only a new DSP time moves the start to where the previous tick ended.
		bool isNewTick = _lastAudioTime != dSPTime;
		_lastAudioTime = dSPTime;
		if (isNewTick)
		{
			currentReadPosition = nextReadPosition;
		}
		long readIndex = currentReadPosition;
		// When fewer samples are buffered than requested, output silence and keep the position so
		// the data is read once enough has arrived.
		if (((CircularAudioBuffer)_audioData).AvailableSamples(currentReadPosition) >= buffer.Length)
		{
			int samplesRead = _audioData.Read(buffer, ref readIndex, 1.0);
			Span<S> span = buffer.Slice(samplesRead);
			span.Fill(default(S));
			if (isNewTick)
			{
				nextReadPosition = readIndex;
			}
		}
		else
		{
			buffer.Fill(default(S));
		}
	}
}
