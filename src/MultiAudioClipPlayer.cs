/*
 * Plays several audio clips as one mixed source, each track with its own volume and speed.
 * OnChanges gathers the valid tracks into a staging array. OnAudioUpdate swaps that array into the
 * live array that Read mixes, so the array being read is only replaced on the audio update. Clip
 * length, looped length and channel count are staged and swapped together with each array.
 */
using System;
using System.Runtime.InteropServices;
using Awwdio;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Audio")]
public class MultiAudioClipPlayer : AudioClipPlayerBase
{
	public class Track : SyncObject
	{
		public readonly AssetRef<AudioClip> Clip;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> Volume;

		[Range(0.1f, 4f, "0.00")]
		public readonly Sync<float> RelativeSpeed;

		public bool IsValid
		{
			get
			{
				if (Clip.IsAssetAvailable)
				{
					// Zero speed is rejected because a track's duration is divided by its speed.
					return !MathX.Approximately(RelativeSpeed.Value, 0f);
				}
				return false;
			}
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			Volume.Value = 1f;
			RelativeSpeed.Value = 1f;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	private struct TrackData
	{
		public AudioX clip;

		public float volume;

		public double relativeSpeed;

		public double baseRate;
	}

	private double _maxClipLength;

	private double _maxLoopClipLength;

	private int _maxChannelCount;

	private TrackData[] _data;

	private TrackData[] _stagingData;

	private double _stagingMaxClipLength;

	private double _stagingMaxLoopLength;

	private int _stagingMaxChannelCount;

	private bool _stagingDataReady;

	public readonly SyncList<Track> Tracks;

	public override double ClipLength
	{
		get
		{
			// While looping, the length is the common loop period of all tracks rather than the
			// longest single track.
			if (!Loop)
			{
				return _maxClipLength;
			}
			return _maxLoopClipLength;
		}
	}

	public override int ChannelCount => _maxChannelCount;

	protected override bool CanBeActive
	{
		get
		{
			if (_data != null)
			{
				return _maxClipLength > 0.0;
			}
			return false;
		}
	}

	protected override double BaseRate => 1.0;

	protected override int SampleRate => Engine.AudioSystem.SampleRate;

	protected override string DebugString => "MultiAudioClip";

	protected override void OnAudioUpdate()
	{
		base.OnAudioUpdate();
		if (_stagingDataReady)
		{
			// The old live array becomes the staging array, which OnChanges reuses when the valid
			// track count is unchanged.
			TrackData[] data = _data;
			_data = _stagingData;
			_stagingData = data;
			_maxClipLength = _stagingMaxClipLength;
			_maxLoopClipLength = _stagingMaxLoopLength;
			_maxChannelCount = _stagingMaxChannelCount;
			UpdateClipLength();
			_stagingDataReady = false;
		}
	}

	protected override int Read<S>(Span<S> buffer, double position, double rate, bool loop, AudioSimulator simulator)
	{
		if (_data == null || _maxClipLength <= 0.0)
		{
			return 0;
		}
		Span<S> span = stackalloc S[buffer.Length];
		bool anyTrackRendered = false;
		int result = 0;
		// position arrives in output samples and is turned into seconds here, then into each
		// clip's own sample position below.
		position *= simulator.InvSampleRate;
		for (int i = 0; i < _data.Length; i++)
		{
			TrackData trackData = _data[i];
			if (!(trackData.volume <= 0f) && !MathX.Approximately(trackData.relativeSpeed, 0.0))
			{
				Span<S> trackBuffer = span;
				// The first audible track renders straight into the output; later tracks render
				// into the scratch buffer and are added in.
				if (!anyTrackRendered)
				{
					trackBuffer = buffer;
				}
				double trackRate = MathX.ClampMagnitude(rate * trackData.relativeSpeed, (double)MAX_PLAYBACK_SPEED, 0.0);
				int samplesRead = trackData.clip.Read(trackBuffer, position * trackData.relativeSpeed * (double)trackData.clip.SampleRate, trackRate * trackData.baseRate, loop);
				if (samplesRead < trackBuffer.Length)
				{
					Span<S> unreadTail = trackBuffer.Slice(samplesRead);
					unreadTail.Fill(default(S));
				}
				// The result is the longest read among the rendered tracks.
				result = MathX.Max(samplesRead, result);
				if (!MathX.Approximately(trackData.volume, 1f, 1E-06f))
				{
					SampleHelper.Multiply(trackBuffer, trackData.volume);
				}
				if (anyTrackRendered)
				{
					SampleHelper.Add(buffer, trackBuffer);
				}
				anyTrackRendered = true;
			}
		}
		// If no track is audible, the buffer is left unwritten and 0 is returned.
		return result;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// A staged array that has not yet been swapped in is not overwritten; the change is
		// retried on a later pass.
		if (_stagingDataReady)
		{
			MarkChangeDirty();
			return;
		}
		int validTrackCount = 0;
		int maxChannelCount = 0;
		double maxClipLength = 0.0;
		double loopLength = 0.0;
		foreach (Track track in Tracks)
		{
			if (track.IsValid)
			{
				validTrackCount++;
			}
		}
		if (_stagingData?.Length != validTrackCount)
		{
			if (validTrackCount == 0)
			{
				_stagingData = null;
			}
			else
			{
				_stagingData = new TrackData[validTrackCount];
			}
		}
		int stagingIndex = 0;
		foreach (Track track in Tracks)
		{
			if (!track.IsValid)
			{
				continue;
			}
			ref TrackData reference = ref _stagingData[stagingIndex++];
			AudioClip target = track.Clip.Asset;
			reference.clip = target.Data;
			reference.volume = MathX.Clamp01(track.Volume.Value);
			reference.relativeSpeed = track.RelativeSpeed.Value;
			reference.baseRate = target.BaseRate;
			// A track's duration is scaled by its speed: a 4 s clip at speed 2 lasts 2 s.
			double clipDuration = reference.clip.Duration / (double)track.RelativeSpeed.Value;
			maxChannelCount = MathX.Max(reference.clip.ChannelCount, maxChannelCount);
			maxClipLength = MathX.Max(clipDuration, maxClipLength);
			if (loopLength == 0.0)
			{
				loopLength = clipDuration;
				continue;
			}
			// Differing durations combine by least common multiple in tenths of a second: 2.0 s
			// and 3.0 s give 20 and 30, so the loop lasts 6.0 s.
			if (!MathX.Approximately(loopLength, clipDuration))
			{
				int loopTenths = MathX.RoundToInt(loopLength * 10.0);
				int clipTenths = MathX.RoundToInt(clipDuration * 10.0);
				loopLength = (double)MathX.LeastCommonMultiple(loopTenths, clipTenths) / 10.0;
			}
		}
		_stagingMaxChannelCount = maxChannelCount;
		_stagingMaxClipLength = maxClipLength;
		_stagingMaxLoopLength = loopLength;
		_stagingDataReady = true;
	}
}
