/*
 * Drives a video texture that the renderer decodes and plays, while the engine keeps its metadata
 * and routes the chosen audio track into the audio system. Load sends the source to the renderer
 * and stores the ready and frame callbacks. The ready message fills in length, size and track
 * data, activates an audio track and fires the ready callback. Audio flows through a reader bound
 * to a named queue that the renderer is told to fill, and AudioRead pulls samples from it.
 * Commands are sent only when a renderer is present.
 */
using System;
using System.Collections.Generic;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public class VideoTexture : DynamicRendererAsset<VideoTexture>, ITexture2D, ITexture, IRendererAsset, IAsset
{
	private VideoTextureAudioReader _audioReader;

	/// <summary>
	/// Ready callback, which also marks that Load has already been accepted.
	/// </summary>
	private AssetIntegrated _onReady;

	private Action _onTextureUpdated;

	private List<AudioTrackInfo> _audioTracks;

	/// <summary>
	/// Index into _audioTracks, not the renderer's TrackIndex; it is -1 when no track qualifies.
	/// </summary>
	private int _defaultTrackIndex;

	/// <summary>
	/// Track requested by the caller, kept so HandleVideoReady can apply it once tracks are known;
	/// null means use the default.
	/// </summary>
	private int? _initAudioTrackIndex;

	/// <summary>
	/// Index of the track whose reader is active; -1 makes the next activation start a reader.
	/// </summary>
	private int _lastTrackIndex = -1;

	public bool IsLoaded { get; private set; }

	public int2 Size { get; private set; }

	protected override RenderAssetManager<VideoTexture> Manager => base.RenderSystem.VideoTextures;

	public bool HasAlpha { get; private set; }

	public double Length { get; private set; }

	public string PlaybackEngine { get; private set; }

	public float CurrentClockError { get; private set; }

	public IReadOnlyList<AudioTrackInfo> AudioTracks => _audioTracks;

	/// <summary>
	/// States addressed to another asset are rejected with an exception rather than ignored.
	/// </summary>
	public void HandleClockError(VideoTextureClockErrorState state)
	{
		if (state.assetId != AssetId)
		{
			throw new ArgumentException("This state doesn't belong to this asset");
		}
		CurrentClockError = state.currentClockError;
	}

	public void HandleVideoReady(VideoTextureReady ready)
	{
		Length = ready.length;
		Size = ready.size;
		PlaybackEngine = ready.playbackEngine;
		HasAlpha = ready.hasAlpha;
		// The track list is rebuilt on every ready message, so it is empty, not null, when the
		// renderer reports no tracks.
		_audioTracks = new List<AudioTrackInfo>();
		if (ready.audioTracks != null)
		{
			foreach (VideoAudioTrack data in ready.audioTracks)
			{
				_audioTracks.Add(new AudioTrackInfo(data));
			}
			// The default is the first track whose name is missing or lacks "disable" in any
			// letter case. For example, tracks named "Disabled audio" and "English" give index 1;
			// if all match, FindIndex yields -1.
			_defaultTrackIndex = _audioTracks.FindIndex((AudioTrackInfo track) => track.Name == null || !track.Name.Contains("disable", StringComparison.InvariantCultureIgnoreCase));
		}
		UniLog.Log($"Audio tracks:\n{string.Join("\n", _audioTracks)}, Default Index: {_defaultTrackIndex}");
		// On a new renderer-side instance, the last index is cleared so ActivateAudioTrack starts
		// a fresh reader even for the same index.
		if (ready.instanceChanged)
		{
			_lastTrackIndex = -1;
		}
		ActivateAudioTrack(_initAudioTrackIndex);
		// IsLoaded is set before the callback, so the callback sees a loaded texture.
		IsLoaded = true;
		_onReady?.Invoke(ready.instanceChanged);
	}

	/// <summary>
	/// The field is cleared first so AudioRead falls back to silence. The reader itself is disposed
	/// later through the audio system's pre-render task.
	/// </summary>
	private void DisposeAudioReader()
	{
		VideoTextureAudioReader reader = _audioReader;
		_audioReader = null;
		if (reader != null)
		{
			base.Engine.AudioSystem.SchedulePreRenderTask(reader.Dispose);
		}
	}

	private void InitAudioTrack(AudioTrackInfo track)
	{
		// Without a renderer, no track is started and any existing reader is kept.
		if (!base.RenderSystem.HasRenderer)
		{
			return;
		}
		DisposeAudioReader();

		// Each track start gets a fresh queue name, and the reader is sized from the track's
		// channel count and sample rate. The renderer is then told which track to write into that
		// queue.
		string queueName = RenderiteMessagingHost.GenerateQueueName();
		_audioReader = VideoTextureAudioReader.Create(queueName, track.ChannelCount, track.SampleRate, Engine.AudioSystem.Simulator);

		VideoTextureStartAudioTrack startAudioTrack = new VideoTextureStartAudioTrack();
		startAudioTrack.assetId = AssetId;
		startAudioTrack.audioTrackIndex = track.TrackIndex;
		startAudioTrack.queueCapacity = _audioReader.QueueCapacity;
		startAudioTrack.queueName = _audioReader.QueueName;
		RenderSystem.SendAssetUpdate(startAudioTrack);
	}

	public void HandleTextureChanged(VideoTextureChanged changed)
	{
		// Forwards frame updates to the callback given to Load.
		_onTextureUpdated();
	}

	public void SetTextureProperties(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV)
	{
		if (base.RenderSystem.HasRenderer)
		{
			VideoTextureProperties videoTextureProperties = new VideoTextureProperties();
			videoTextureProperties.assetId = AssetId;
			videoTextureProperties.filterMode = filterMode;
			videoTextureProperties.anisoLevel = anisoLevel;
			videoTextureProperties.wrapU = wrapU;
			videoTextureProperties.wrapV = wrapV;
			RenderSystem.SendAssetUpdate(videoTextureProperties);
		}
	}

	/// <summary>
	/// The request is stored before being applied, so a track chosen before the video is ready
	/// still takes effect in HandleVideoReady.
	/// </summary>
	public void SetPlaybackProperties(int? audioTrackIndex)
	{
		_initAudioTrackIndex = audioTrackIndex;
		ActivateAudioTrack(audioTrackIndex);
	}

	private void ActivateAudioTrack(int? audioTrackIndex)
	{
		// Before the ready message, or with no tracks, there is nothing to activate.
		if (_audioTracks == null || _audioTracks.Count == 0)
			return;

		// Out-of-range requests, including a -1 default, fall back to the first track; for
		// example, index 5 with three tracks plays track 0.
		int trackIndex = audioTrackIndex ?? _defaultTrackIndex;
		if (trackIndex < 0 || trackIndex >= _audioTracks.Count)
		{
			trackIndex = 0;
		}

		// Requesting the active track again does nothing, so repeated calls do not restart the
		// reader.
		if (trackIndex != _lastTrackIndex)
		{
			_lastTrackIndex = trackIndex;
			InitAudioTrack(_audioTracks[trackIndex]);
		}
	}

	public void UpdateState(bool play, bool loop, double position)
	{
		if (base.RenderSystem.HasRenderer)
		{
			VideoTextureUpdate videoTextureUpdate = new VideoTextureUpdate();
			videoTextureUpdate.assetId = AssetId;
			videoTextureUpdate.play = play;
			videoTextureUpdate.loop = loop;
			videoTextureUpdate.position = position;
			RenderSystem.SendAssetUpdate(videoTextureUpdate);
		}
	}

	public void Load(string path, string additionalPath, string forceEngine, string mime, int? audioTrackIndex, AssetIntegrated onReady, Action onTextureUpdated)
	{
		// Loading happens once: unloaded assets and ones whose ready callback is already stored
		// are rejected.
		if (base.LoadState == AssetLoadState.Unloaded)
		{
			throw new InvalidOperationException("Trying to load asset that's already been unloaded");
		}
		if (_onReady != null)
		{
			throw new InvalidOperationException("This video texture was already loaded");
		}
		// With no path or no renderer, the load is reported ready at once with true, and no
		// callbacks are stored.
		if (path != null && base.RenderSystem.HasRenderer)
		{
			UniLog.Log($"Loading video from: {path} (additional: {additionalPath}), ForcedEngine: {forceEngine}, Mime: {mime}");
			VideoTextureLoad videoTextureLoad = new VideoTextureLoad();
			videoTextureLoad.assetId = AssetId;
			videoTextureLoad.source = path;
			videoTextureLoad.additionalSource = additionalPath;
			videoTextureLoad.overrideEngine = forceEngine;
			videoTextureLoad.mimeType = mime;
			videoTextureLoad.audioSystemSampleRate = base.Engine.AudioSystem.SampleRate;
			_onReady = onReady;
			_onTextureUpdated = onTextureUpdated;
			RenderSystem.SendAssetUpdate(videoTextureLoad);
		}
		else
		{
			onReady(true);
		}
	}

	public void AudioRead<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
	{
		// The field is read once so a concurrent DisposeAudioReader cannot swap it mid-call. With
		// no reader, the buffer is filled with silence.
		VideoTextureAudioReader currentReader = _audioReader;
		if (currentReader != null)
		{
			currentReader.AudioRead(buffer, simulator);
			return;
		}
		buffer.Clear();
	}

	internal void UpdateDownloadProgress(float progress)
	{
		DownloadProgress = progress;
	}

	internal void SetPartiallyLoaded()
	{
		SetLoadState(AssetLoadState.PartiallyLoaded);
	}

	internal void SetFullyLoaded()
	{
		SetLoadState(AssetLoadState.FullyLoaded);
	}

	internal void SetFailedToLoad()
	{
		SetLoadState(AssetLoadState.Failed);
	}

	public override void Unload()
	{
		UniLog.Log($"Unloading video AssetId: {AssetId}");
		// The audio reader is released even without a renderer; the unload command is sent only
		// when one exists.
		DisposeAudioReader();
		if (base.RenderSystem.HasRenderer)
		{
			UnloadVideoTexture unloadTexture3DCommand = new UnloadVideoTexture();
			unloadTexture3DCommand.assetId = AssetId;
			RenderSystem.SendAssetUpdate(unloadTexture3DCommand);
		}
		base.Unload();
	}
}
