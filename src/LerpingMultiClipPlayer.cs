/*
 * Mixes several looping clips whose speed and volume follow one Lerp value. OnChanges flattens the
 * valid tracks into _stagingData and sets _stagingDataReady. OnAudioUpdate carries playback state
 * across, swaps the staging and live arrays, and clears the flag. Read mixes from the live array.
 * While the flag is set, OnChanges defers itself instead of overwriting the staged array.
 */
using System;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Audio" })]
public class LerpingMultiClipPlayer : Component, IWorldAudioDataSource, IAudioDataSource, IWorldElement
{
	// The OnAwake defaults give a track the whole Lerp range, normal speed and no fades; a track
	// counts only while its clip asset is available.
	public class Track : SyncObject
	{
		public readonly AssetRef<AudioClip> Clip;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> StartPosition;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> EndPosition;

		[Range(0.1f, 4f, "0.00")]
		public readonly Sync<float> StartSpeed;

		[Range(0.1f, 4f, "0.00")]
		public readonly Sync<float> EndSpeed;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> StartVolumeTransitionRatio;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> EndVolumeTransitionRatio;

		public bool IsValid => Clip.IsAssetAvailable;

		public int ChannelCount => Clip.Asset?.Data?.ChannelCount ?? 0;

		protected override void OnAwake()
		{
			base.OnAwake();
			StartPosition.Value = 0f;
			EndPosition.Value = 1f;
			StartSpeed.Value = 1f;
			EndSpeed.Value = 1f;
			StartVolumeTransitionRatio.Value = 0f;
			EndVolumeTransitionRatio.Value = 0f;
		}
	}

	// Snapshot of one Track plus its playback state: the last fields hold the state a frame starts
	// from, and the next fields hold the state handed to the following frame.
	private struct TrackData
	{
		public Elements.Assets.AudioX clip;

		public float startPos;

		public float endPos;

		public float startSpeed;

		public float endSpeed;

		public float startVolumeFadeRatio;

		public float endVolumeFadeRatio;

		public double lastPos;

		public float lastSpeed;

		public bool lastPlaying;

		public double nextPos;

		public float nextSpeed;

		public bool nextPlaying;

		public bool Active(float pos)
		{
			if (pos >= startPos && pos <= endPos)
			{
				return clip != null;
			}
			return false;
		}

		/// <summary>
		/// Volume ramps up across the first startVolumeFadeRatio of the window and down across the
		/// last endVolumeFadeRatio. Example with a window of 0 to 1 and both ratios at 0.25: a Lerp
		/// of 0.1 gives 0.1 / 0.25 = 0.4, and a Lerp of 0.9 gives (0.9 - 1) / (0.75 - 1) = 0.4.
		/// </summary>
		public void ComputeParams(float pos, out float speed, out float volume)
		{
			float amount = MathX.InverseLerp(startPos, endPos, pos);
			speed = MathX.LerpUnclamped(startSpeed, endSpeed, amount);
			volume = ((startVolumeFadeRatio > 0f) ? MathX.InverseLerp(0f, startVolumeFadeRatio, amount) : 1f);
			volume *= ((endVolumeFadeRatio > 0f) ? MathX.InverseLerp(1f, 1f - endVolumeFadeRatio, amount) : 1f);
			speed = MathX.FilterInvalid(speed);
			volume = MathX.FilterInvalid(MathX.Clamp01(volume));
		}
	}

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Lerp;

	public readonly SyncList<Track> Tracks;

	private TrackData[] _data;

	private TrackData[] _stagingData;

	private bool _stagingDataReady;

	private double lastAudioTime;

	public bool IsActive
	{
		get
		{
			TrackData[] data = _data;
			if (data != null)
			{
				return data.Length != 0;
			}
			return false;
		}
	}

	public int ChannelCount { get; private set; }

	/// <summary>
	/// Mixes the tracks whose span holds Lerp, each looping its clip at the speed and volume
	/// Lerp gives it there. The speed glides across a frame and a track coming in or going out
	/// fades over the frame; reads within one audio frame repeat the same samples.
	/// </summary>
	public void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
	{
		buffer.Fill(default);
		TrackData[] data = _data;
		if (data == null)
		{
			return;
		}
		bool newFrame = simulator.DSP_Time != lastAudioTime;
		lastAudioTime = simulator.DSP_Time;
		float lerp = Lerp.Value;
		Span<S> track = stackalloc S[buffer.Length];
		for (int i = 0; i < data.Length; i++)
		{
			ref TrackData t = ref data[i];
			if (newFrame)
			{
				t.lastPos = t.nextPos;
				t.lastSpeed = t.nextSpeed;
				t.lastPlaying = t.nextPlaying;
			}
			bool playing = t.Active(lerp);
			t.nextPlaying = playing;
			// Tracks outside their window both now and in the last frame are skipped. A track that
			// has just left still plays once, at its last speed, so it can fade out.
			if (!playing && !t.lastPlaying)
			{
				continue;
			}
			t.ComputeParams(lerp, out float speed, out float volume);
			if (!playing)
			{
				speed = t.lastSpeed;
			}
			// The rate is the clip-to-output sample rate ratio times the average of the previous
			// and current speed. For example, a 48000 Hz clip on 44100 Hz output, going from speed
			// 1 to 1.2, reads about 1.088 × 1.1 ≈ 1.197 clip samples per output sample.
			double rate = (double)t.clip.SampleRate / simulator.SampleRate * ((t.lastPlaying ? t.lastSpeed : speed) + speed) * 0.5;
			int read = t.clip.Read(track, t.lastPos, rate, loop: true);
			float from = t.lastPlaying ? volume : 0f;
			float to = playing ? volume : 0f;
			for (int j = 0; j < read; j++)
			{
				buffer[j] = buffer[j].Add(track[j].Multiply(MathX.LerpUnclamped(from, to, (j + 1f) / buffer.Length)));
			}
			t.nextSpeed = speed;
			int count = t.clip.SampleCount;
			// The position wraps by the clip length to match the looping read; a clip with no
			// samples stays at 0 rather than taking a modulo by zero.
			t.nextPos = count > 0 ? (t.lastPos + buffer.Length * rate) % count : 0.0;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// MarkChangeDirty queues this change again, so the staged array isn't rewritten before
		// OnAudioUpdate has swapped it in.
		if (_stagingDataReady)
		{
			MarkChangeDirty();
			return;
		}
		int validTrackCount = 0;
		int maxChannelCount = 0;
		foreach (Track track in Tracks)
		{
			if (track.IsValid)
			{
				validTrackCount++;
				maxChannelCount = MathX.Max(track.ChannelCount, maxChannelCount);
			}
		}
		// A new array is allocated only when the number of valid tracks changes; otherwise the
		// array left over from the last swap is refilled.
		if (_stagingData?.Length != validTrackCount)
		{
			if (validTrackCount > 0)
			{
				_stagingData = new TrackData[validTrackCount];
			}
			else
			{
				_stagingData = null;
				ChannelCount = 0;
			}
		}
		int stagingIndex = 0;
		foreach (Track track in Tracks)
		{
			if (track.IsValid)
			{
				ref TrackData reference = ref _stagingData[stagingIndex++];
				reference.clip = track.Clip.Asset.Data;
				reference.startPos = track.StartPosition;
				reference.endPos = track.EndPosition;
				reference.startSpeed = MathX.ClampMagnitude((float)track.StartSpeed, AudioClipPlayerBase.MAX_PLAYBACK_SPEED);
				reference.endSpeed = MathX.ClampMagnitude((float)track.EndSpeed, AudioClipPlayerBase.MAX_PLAYBACK_SPEED);
				reference.startVolumeFadeRatio = track.StartVolumeTransitionRatio;
				reference.endVolumeFadeRatio = track.EndVolumeTransitionRatio;
			}
		}
		ChannelCount = maxChannelCount;
		_stagingDataReady = true;
	}

	protected override void OnAudioUpdate()
	{
		base.OnAudioUpdate();
		if (!_stagingDataReady)
		{
			return;
		}
		if (_stagingData != null && _data != null)
		{
			for (int i = 0; i < MathX.Min(_data.Length, _stagingData.Length); i++)
			{
				// State is carried over only where the same clip sits at the same index, so
				// reordering tracks or changing a clip doesn't continue the old playback position.
				if (_stagingData[i].clip == _data[i].clip)
				{
					_stagingData[i].nextPos = _data[i].nextPos;
					_stagingData[i].nextSpeed = _data[i].nextSpeed;
					_stagingData[i].nextPlaying = _data[i].nextPlaying;
					_stagingData[i].lastPos = _data[i].lastPos;
					_stagingData[i].lastSpeed = _data[i].lastSpeed;
					_stagingData[i].lastPlaying = _data[i].lastPlaying;
				}
			}
		}
		TrackData[] data = _data;
		TrackData[] stagingData = _stagingData;
		_stagingData = data;
		_data = stagingData;
		_stagingDataReady = false;
	}
}
