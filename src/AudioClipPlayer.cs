using System;
using Awwdio;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Plays one audio clip, in step with the synced playback.
/// </summary>
[Category(new string[] { "Audio" })]
public class AudioClipPlayer : AudioClipPlayerBase, IPlayable
{
	public readonly AssetRef<AudioClip> Clip;

	/// <summary>
	/// The clip as the audio thread reads it; swapped whole when the clip changes.
	/// </summary>
	private AudioClip _clip;

	public override double ClipLength => _clip?.Data?.Duration ?? 0.0;

	public override int ChannelCount => _clip?.Data?.ChannelCount ?? 0;

	protected override bool CanBeActive => _clip?.Data != null;

	protected override double BaseRate => _clip?.BaseRate ?? 1.0;

	protected override int SampleRate => _clip?.Data?.SampleRate ?? AudioSystem.SampleRate;

	protected override string DebugString => "AudioClip: " + Clip.Target;

	protected override void OnAwake()
	{
		base.OnAwake();
		Clip.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		_clip = Clip.IsAssetAvailable ? Clip.Asset : null;
		UpdateClipLength();
	}

	protected override int Read<S>(Span<S> buffer, double position, double rate, bool loop, AudioSimulator simulator)
	{
		AudioX data = _clip?.Data;
		return data?.Read(buffer, position, rate, loop) ?? 0;
	}
}
