/*
 * Feeds samples from a local audio input device into the referenced audio stream. OnChanges picks
 * the device and swaps subscriptions whenever the device or the filtered/raw choice changes.
 * OnNewAudioData writes each buffer, muting encoded streams while the world is unfocused, the user
 * is silenced, or a voice message records on the default device.
 */
using FenrefenEngine.Undo;
using System;
using Elements.Core;
using Elements.Assets;

namespace FenrefenEngine;

[Category("Users")]
public class UserAudioStream<S> : Component where S : unmanaged, IAudioSample<S>
{
	public readonly SyncRef<AudioStream<S>> Stream;

	public readonly Sync<bool> UseFilteredData;

	/// <summary>
	/// Null or negative selects the default input; other values are clamped to the input list.
	/// </summary>
	public int? TargetDeviceIndex;

	private bool lastFilteredData;

	private AudioStream<S> _currentStream;

	private int lastDeviceIndex = -1;

	private CircularBufferWriteState<StereoSample> _writeState;

	public User User => Stream.Target?.User;

	protected override void OnAwake()
	{
		UseFilteredData.Value = true;
	}

	protected override void OnChanges()
	{
		// Only the stream's own user captures audio, e.g. index 5 with three inputs clamps to 2,
		// and a remote user's stream always gets -1 and no subscription.
		int deviceIndex = TargetDeviceIndex ?? (-1);
		if (User == base.LocalUser)
		{
			if (deviceIndex < 0)
			{
				deviceIndex = base.AudioSystem.DefaultAudioInputIndex;
			}
			else
			{
				deviceIndex = MathX.Clamp(deviceIndex, 0, base.AudioSystem.AudioInputs.Count - 1);
			}
		}
		else
		{
			deviceIndex = -1;
		}
		if (lastDeviceIndex != deviceIndex || lastFilteredData != UseFilteredData.Value)
		{
			UnregisterEvents();
			if (deviceIndex >= 0)
			{
				_currentStream = Stream.Target;
				if (UseFilteredData.Value)
				{
					base.AudioSystem.AudioInputs[deviceIndex].NewFilteredSamples += OnNewAudioData;
				}
				else
				{
					base.AudioSystem.AudioInputs[deviceIndex].NewRawSamples += OnNewAudioData;
				}
				// Stored only when subscribing, so UnregisterEvents detaches from the same
				// filtered or raw event that was attached.
				lastFilteredData = UseFilteredData.Value;
			}
			lastDeviceIndex = deviceIndex;
		}
	}

	private void UnregisterEvents()
	{
		if (lastDeviceIndex >= 0)
		{
			_currentStream = null;
			if (lastFilteredData)
			{
				base.AudioSystem.AudioInputs[lastDeviceIndex].NewFilteredSamples -= OnNewAudioData;
			}
			else
			{
				base.AudioSystem.AudioInputs[lastDeviceIndex].NewRawSamples -= OnNewAudioData;
			}
			lastDeviceIndex = -1;
			// The write position is reset, so a new subscription starts writing from a fresh
			// state.
			_writeState = default(CircularBufferWriteState<StereoSample>);
		}
	}

	protected override void OnDispose()
	{
		UnregisterEvents();
		_currentStream = null;
		base.OnDispose();
	}

	protected override void OnAudioConfigurationChanged()
	{
		// The device choice depends on the input list and default index, so a configuration change
		// marks the component for another OnChanges pass.
		MarkChangeDirty();
	}

	private void OnNewAudioData(ReadOnlySpan<StereoSample> buffer)
	{
		World world = base.World;
		if (world == null)
		{
			return;
		}
		EncodedAudioStream<S> encodedAudioStream = _currentStream as EncodedAudioStream<S>;
		// When muted, a non-encoded stream gets nothing, while an encoded stream is flagged
		// LocalForceMute and still receives the buffer.
		if (world.Focus != World.WorldFocus.Focused || base.LocalUser.IsSilenced || (ContactsDialog.RecordingVoiceMessage && lastDeviceIndex == base.AudioSystem.DefaultAudioInputIndex))
		{
			if (encodedAudioStream == null)
			{
				return;
			}
			encodedAudioStream.LocalForceMute = true;
		}
		else if (encodedAudioStream != null)
		{
			encodedAudioStream.LocalForceMute = false;
		}
		_currentStream?.Write(buffer, ref _writeState);
	}
}
