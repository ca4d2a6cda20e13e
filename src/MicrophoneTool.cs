/*
 * Records the local user's default audio input with this tool and turns each finished recording
 * into a saved audio asset with a spawned player. A primary press starts a recording and claims
 * the synced RecordingUser for the local user. A release in Hold mode, or a second press, finishes
 * it. FinishRecording passes the stopped recorder to a task that encodes the audio, saves it to
 * the local database and spawns an audio player in front of the user. OnChanges also ends a local
 * recording when RecordingUser moves away from the local user, and disposal ends any active
 * recording.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Tools")]
[OldTypeName("FenrefenEngine.MicrophoneTip")]
public class MicrophoneTool : Tool
{
	public enum RecordFormat
	{
		WAV,
		OGG_Vorbis,
		FLAC
	}

	public enum RecordMode
	{
		Hold,
		Press
	}

	public enum DataSource
	{
		FilteredAndNormalized,
		Raw
	}

	public readonly Sync<RecordFormat> Format;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Quality;

	public readonly Sync<RecordMode> Mode;

	public readonly Sync<DataSource> Source;

	public readonly SyncRef<User> RecordingUser;

	public readonly SyncTime RecordingStartTime;

	public readonly RawOutput<bool> IsRecording;

	/// <summary>
	/// Only this client's live recorder: set in StartRecording and cleared in FinishRecording, so a
	/// non-null value means a local recording is running.
	/// </summary>
	private AudioInputRecorder _recorder;

	/// <summary>
	/// False when the recording was started under ToolSimulator, which makes CanRecord also check
	/// the user's voice mode and voice message state.
	/// </summary>
	private bool _isSafeRecording;

	public override bool UsesLaser => false;

	public override bool UsesSecondary => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		Mode.Value = RecordMode.Hold;
		Source.Value = DataSource.FilteredAndNormalized;
		Quality.Value = 0.5f;
		Format.Value = RecordFormat.OGG_Vorbis;
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		menu.AddEnumSetItems(Format, "{0}", colorX.Cyan, colorX.White, new List<OptionDescription<RecordFormat>>
		{
			new OptionDescription<RecordFormat>(RecordFormat.WAV, "Tools.Microphone.Format.WAV".AsLocaleKey()),
			new OptionDescription<RecordFormat>(RecordFormat.OGG_Vorbis, "Tools.Microphone.Format.Vorbis".AsLocaleKey()),
			new OptionDescription<RecordFormat>(RecordFormat.FLAC, "Tools.Microphone.Format.FLAC".AsLocaleKey())
		});
		menu.AddEnumSetItems(Mode, "{0}", colorX.Red, colorX.White, new List<OptionDescription<RecordMode>>
		{
			new OptionDescription<RecordMode>(RecordMode.Hold, "Tools.Microphone.ModeHold".AsLocaleKey()),
			new OptionDescription<RecordMode>(RecordMode.Press, "Tools.Microphone.ModePress".AsLocaleKey())
		});
		menu.AddEnumSetItems(Source, "{0}", colorX.Yellow, colorX.White, new List<OptionDescription<DataSource>>
		{
			new OptionDescription<DataSource>(DataSource.FilteredAndNormalized, "Tools.Microphone.SourceFiltered".AsLocaleKey()),
			new OptionDescription<DataSource>(DataSource.Raw, "Tools.Microphone.SourceRaw".AsLocaleKey())
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// True while any user, not only the local one, holds the recording.
		IsRecording.Value = RecordingUser.Target != null;
		// If another user claims RecordingUser, or it is cleared, while this client still has a
		// recorder, the local recording is finished and saved.
		if (RecordingUser.Target != base.LocalUser && _recorder != null)
		{
			FinishRecording();
		}
	}

	public override void OnPrimaryPress()
	{
		// A second press stops the local user's own recording, which is how Press mode ends. In
		// Hold mode the release already cleared RecordingUser, so the next press starts a new
		// recording.
		if (RecordingUser.Target == base.LocalUser)
		{
			FinishRecording();
		}
		else
		{
			StartRecording();
		}
	}

	public override void OnPrimaryRelease()
	{
		if (Mode.Value == RecordMode.Hold)
		{
			FinishRecording();
		}
	}

	private void StartRecording()
	{
		// Recording never starts while the world is in the background.
		if (base.World.Focus == World.WorldFocus.Background)
		{
			return;
		}
		_isSafeRecording = !ToolSimulator.IsSimulating;
		RecordingUser.Target = base.LocalUser;
		RecordingStartTime.SetNow();
		AudioEncodeSettings audioEncodeSettings;
		switch (Format.Value)
		{
		case RecordFormat.WAV:
			audioEncodeSettings = new WavEncodeSettings();
			break;
		case RecordFormat.OGG_Vorbis:
			audioEncodeSettings = new VorbisEncodeSettings
			{
				Quality = Quality
			};
			break;
		case RecordFormat.FLAC:
			audioEncodeSettings = new FlacEncodeSettings();
			break;
		default:
			throw new Exception("Invalid encode format: " + Format);
		}
		// Recordings are always mono at the engine audio system's sample rate.
		audioEncodeSettings.Channels = ChannelConfiguration.Mono;
		audioEncodeSettings.SampleRate = base.Engine.AudioSystem.SampleRate;
		_recorder = new AudioInputRecorder(base.AudioSystem.DefaultAudioInput, audioEncodeSettings, CanRecord);
		// Passing true asks the recorder for unfiltered input when Source is Raw.
		_recorder.StartRecording(Source.Value == DataSource.Raw);
	}

	private bool CanRecord()
	{
		if (base.World.Focus == World.WorldFocus.Background)
		{
			return false;
		}
		// For simulated recordings, input is refused when the voice mode is below Normal or a
		// voice message is being recorded.
		if (!_isSafeRecording && (base.LocalUser.VoiceMode < VoiceMode.Normal || base.LocalUser.RecordingVoiceMessage))
		{
			return false;
		}
		return true;
	}

	private void FinishRecording()
	{
		if (_recorder != null)
		{
			_recorder.StopRecording();
			// The field is cleared before the save task starts. Clearing RecordingUser then
			// triggers OnChanges, and its FinishRecording call finds no recorder and does nothing.
			AudioInputRecorder finishedRecorder = _recorder;
			_recorder = null;
			// When disposed, the recording is stopped but not saved, and RecordingUser is left
			// unchanged.
			if (!base.IsDisposed)
			{
				StartTask(async delegate
				{
					await SaveAndSpawnRecording(finishedRecorder);
				});
				if (RecordingUser.Target == base.LocalUser)
				{
					RecordingUser.Target = null;
				}
			}
		}
	}

	private async Task SaveAndSpawnRecording(AudioInputRecorder recorder)
	{
		// An empty recording spawns nothing.
		if (recorder.Audio.SampleCount == 0)
		{
			return;
		}
		string recordingName = $"Audio Recording by {base.LocalUser.UserName} - {DateTime.Now.ToLongTimeString()} {DateTime.Now.ToShortDateString()}";
		Slot recordingSlot = base.LocalUserSpace.AddSlot("Audio Recording");
		SlotPositioning.PositionInFrontOfUser(recordingSlot, float3.Backward);
		// The slot stays non-persistent until the asset has been saved and a URI exists for the
		// player.
		recordingSlot.PersistentSelf = false;
		recordingSlot.AttachComponent<AudioMetadata>().SetFromCurrentWorld();
		// Encoding and saving run off the world thread. ToWorld returns to it before the slot is
		// changed again.
		await default(ToBackground);
		AudioX audio = recorder.FinishRecording();
		Uri uri = await base.Engine.LocalDB.SaveAssetAsync(audio).ConfigureAwait(continueOnCapturedContext: false);
		await default(ToWorld);
		recordingSlot.PersistentSelf = true;
		AudioPlayerInterface audioPlayerInterface = await recordingSlot.SpawnEntity<AudioPlayerInterface, LegacyAudioPlayer>(SkyFrost.Base.FavoriteEntity.AudioPlayer);
		audioPlayerInterface.InitializeEntity(recordingName);
		audioPlayerInterface.SetSource(uri);
	}

	protected override void OnDispose()
	{
		FinishRecording();
		base.OnDispose();
	}
}
