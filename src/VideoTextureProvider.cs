using System;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Plays a video from a URL as a texture. The renderer loads and plays it (a local file by its
/// path, anything else by its address) and reports when it is ready; the video's audio comes back
/// through the video texture and is read here, scaled by Volume. Playback follows the synced
/// playback state; with Stream on the video is live and has no end.
/// </summary>
[Category(new string[] { "Assets" })]
public partial class VideoTextureProvider : AssetProvider<VideoTexture>, ITexture2DProvider, IWorldAudioDataSource, IPlayable
{
	public readonly Sync<Uri> URL;

	public readonly Sync<bool> Stream;

	public readonly Sync<float> Volume;

	public readonly Sync<TextureFilterMode> FilterMode;

	public readonly Sync<int> AnisotropicLevel;

	public readonly Sync<TextureWrapMode> WrapModeU;

	public readonly Sync<TextureWrapMode> WrapModeV;

	protected readonly SyncPlayback _playback;

	private VideoTexture _video;

	private Uri _loadedURL;

	private bool _ready;

	public override VideoTexture Asset => VideoTexture.Target != null ? VideoTexture.Asset : _video;

	/// <summary>
	/// True once the renderer reported the video ready, not when the load is sent.
	/// </summary>
	public override bool IsAssetAvailable => VideoTexture.Target != null ? VideoTexture.IsAssetAvailable : _ready;

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	public bool IsActive => _ready && IsPlaying;

	/// <summary>
	/// The video texture hands its audio on as stereo.
	/// </summary>
	public int ChannelCount => 2;

	public float Position
	{
		get => _playback.Position;
		set => _playback.Position = value;
	}

	public float NormalizedPosition
	{
		get => _playback.NormalizedPosition;
		set => _playback.NormalizedPosition = value;
	}

	public float Speed
	{
		get => _playback.Speed;
		set => _playback.Speed = value;
	}

	public bool Loop
	{
		get => _playback.Loop;
		set => _playback.Loop = value;
	}

	public double ClipLength => _playback.ClipLength;

	public bool IsStreaming => Stream.Value;

	public bool IsPlaying => _playback.IsPlaying;

	public bool IsFinished => _playback.IsFinished;

	[SyncMethod(typeof(Action), new string[] { })]
	public void Play() => _playback.Play();

	[SyncMethod(typeof(Action), new string[] { })]
	public void Stop() => _playback.Stop();

	[SyncMethod(typeof(Action), new string[] { })]
	public void Pause() => _playback.Pause();

	[SyncMethod(typeof(Action), new string[] { })]
	public void Resume() => _playback.Resume();

	protected override void OnAwake()
	{
		base.OnAwake();
		Volume.Value = 1f;
		FilterMode.Value = TextureFilterMode.Bilinear;
		AnisotropicLevel.Value = 8;
		_playback.OnPlaybackChange += delegate
		{
			MarkChangeDirty();
		};
	}

	/// <summary>
	/// A new URL unloads the old video and loads the new one; every pass hands the renderer the
	/// texture settings and the playback state.
	/// </summary>
	protected override void UpdateAsset()
	{
		if (VideoTexture.Target != null)
		{
			FreeAsset();
			RelayVideo();
			return;
		}
		if (_video != null && _loadedURL != URL.Value)
		{
			FreeAsset();
		}
		if (_video == null)
		{
			if (URL.Value == null)
			{
				return;
			}
			_loadedURL = URL.Value;
			VideoTexture video = new VideoTexture();
			video.InitializeDynamic(AssetManager);
			_video = video;
			string path = _loadedURL.IsFile ? _loadedURL.LocalPath : _loadedURL.OriginalString;
			video.Load(path, null, null, null, null, instanceChanged => VideoReady(video, instanceChanged), () => RunSynchronously(AssetUpdated));
		}
		_video.SetTextureProperties(FilterMode.Value, AnisotropicLevel.Value, WrapModeU.Value, WrapModeV.Value);
		_video.UpdateState(IsPlaying, Loop, Position);
	}

	private void VideoReady(VideoTexture video, bool instanceChanged)
	{
		RunSynchronously(delegate
		{
			if (video != _video)
			{
				return;
			}
			_ready = true;
			_playback.ClipLength = Stream.Value ? double.PositiveInfinity : video.Length;
			if (instanceChanged)
			{
				AssetCreated();
			}
			else
			{
				AssetUpdated();
			}
		});
	}

	protected override void FreeAsset()
	{
		if (_video == null)
		{
			return;
		}
		VideoTexture video = _video;
		_video = null;
		_loadedURL = null;
		_ready = false;
		video.Unload();
		AssetRemoved();
	}

	public void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
	{
		VideoTexture video = _video;
		if (video == null || !IsActive)
		{
			buffer.Clear();
			return;
		}
		video.AudioRead(buffer, simulator);
		float volume = Volume.Value;
		if (volume != 1f)
		{
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = buffer[i].Multiply(volume);
			}
		}
	}
}
