using Awwdio;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Audio" })]
public class LerpingMultiClipPlayer : Component, IWorldAudioDataSource, IAudioDataSource, IWorldElement
{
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

		/// <summary>
		/// Both ends are inclusive, so tracks sharing a boundary are both active at that point.
		/// </summary>
		public bool Active(float pos)
		{
			if (pos >= startPos && pos <= endPos)
			{
				return clip != null;
			}
			return false;
		}

		/// <summary>
		/// Amount is position within the track's span, e.g. start 0.2, end 0.6, pos 0.4 gives 0.5.
		/// A fade ratio of 0 means no fade on that side; with a start ratio of 0.25 volume reaches
		/// full at amount 0.25.
		/// </summary>
		public void ComputeParams(float pos, out float speed, out float volume)
		{
			float amount = MathX.InverseLerp(startPos, endPos, pos);
			speed = MathX.LerpUnclamped(startSpeed, endSpeed, amount);
			volume = ((startVolumeFadeRatio > 0f) ? MathX.InverseLerp(0f, startVolumeFadeRatio, amount) : 1f);
			// Inverse lerp from 1 down to 1 - ratio gives 0 at the end and 1 where the fade
			// begins.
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

	// Builds track data on the main thread into a staging buffer that the audio thread swaps in;
	// while a previous staging buffer is still unconsumed it re-marks itself dirty instead of
	// overwriting it.
	protected override void OnChanges()
	{
		base.OnChanges();
		if (_stagingDataReady)
		{
			MarkChangeDirty();
			return;
		}
		int num = 0;
		int num2 = 0;
		foreach (Track track in Tracks)
		{
			if (track.IsValid)
			{
				num++;
				num2 = MathX.Max(track.ChannelCount, num2);
			}
		}
		// The buffer is reused when the valid track count is unchanged, so every field must be
		// rewritten below.
		if (_stagingData?.Length != num)
		{
			if (num > 0)
			{
				_stagingData = new TrackData[num];
			}
			else
			{
				_stagingData = null;
				ChannelCount = 0;
			}
		}
		// Entries are packed in list order skipping invalid tracks, which keeps indices aligned
		// with the count computed above.
		int num3 = 0;
		foreach (Track track2 in Tracks)
		{
			if (track2.IsValid)
			{
				ref TrackData reference = ref _stagingData[num3++];
				reference.clip = track2.Clip.Asset.Data;
				reference.startPos = track2.StartPosition;
				reference.endPos = track2.EndPosition;
				// Speeds are clamped to the shared maximum playback speed.
				reference.startSpeed = MathX.ClampMagnitude((float)track2.StartSpeed, AudioClipPlayerBase.MAX_PLAYBACK_SPEED);
				reference.endSpeed = MathX.ClampMagnitude((float)track2.EndSpeed, AudioClipPlayerBase.MAX_PLAYBACK_SPEED);
				reference.startVolumeFadeRatio = track2.StartVolumeTransitionRatio;
				reference.endVolumeFadeRatio = track2.EndVolumeTransitionRatio;
			}
		}
		_stagingDataReady = true;
	}

	// Runs on the audio update; swaps staging and live buffers so neither thread writes the array
	// the other reads.
	protected override void OnAudioUpdate()
	{
		base.OnAudioUpdate();
		if (!_stagingDataReady)
		{
			return;
		}
		if (_stagingData != null && _data != null)
		{
			// Playback state carries over only where the same clip stays at the same index, so
			// reordering tracks restarts them.
			for (int i = 0; i < MathX.Min(_data.Length, _stagingData.Length); i++)
			{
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
		// The old live array becomes the next staging buffer, reused by OnChanges when its length
		// matches.
		TrackData[] data = _data;
		TrackData[] stagingData = _stagingData;
		_stagingData = data;
		_data = stagingData;
		_stagingDataReady = false;
	}
}
