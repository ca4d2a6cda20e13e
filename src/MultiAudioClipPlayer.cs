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

	/// <summary>
	/// Immutable snapshot of one track, so the audio thread never reads sync fields directly.
	/// </summary>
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

	/// <summary>
	/// Double buffering: OnChanges fills the staging array and OnAudioUpdate swaps it in, so Read
	/// never sees a half-built array.
	/// </summary>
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
		// Swap on the audio update so Read and the swap don't overlap; the old array becomes the
		// next staging target.
		if (_stagingDataReady)
		{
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
		// Scratch buffer for the second and later tracks; the first track renders straight into
		// the output.
		Span<S> span = stackalloc S[buffer.Length];
		bool flag = false;
		int result = 0;
		// Position arrives in output samples; convert it to seconds so each clip can rescale by
		// its own sample rate and speed.
		position *= simulator.InvSampleRate;
		for (int i = 0; i < _data.Length; i++)
		{
			TrackData trackData = _data[i];
			if (!(trackData.volume <= 0f) && !MathX.Approximately(trackData.relativeSpeed, 0.0))
			{
				Span<S> span2 = span;
				if (!flag)
				{
					span2 = buffer;
				}
				// Clamps the combined speed to MAX_PLAYBACK_SPEED in magnitude.
				double rate2 = MathX.ClampMagnitude(rate * trackData.relativeSpeed, (double)MAX_PLAYBACK_SPEED, 0.0);
				int num = trackData.clip.Read(span2, position * trackData.relativeSpeed * (double)trackData.clip.SampleRate, rate2 * trackData.baseRate, loop);
				if (num < span2.Length)
				{
					Span<S> span3 = span2.Slice(num);
					span3.Fill(default(S));
				}
				// Reports the longest read among tracks, so playback continues while any clip
				// still has samples.
				result = MathX.Max(num, result);
				if (!MathX.Approximately(trackData.volume, 1f, 1E-06f))
				{
					SampleHelper.Multiply(span2, trackData.volume);
				}
				if (flag)
				{
					SampleHelper.Add(buffer, span2);
				}
				flag = true;
			}
		}
		return result;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Staging data has not been consumed yet; retry on a later change pass instead of
		// overwriting it.
		if (_stagingDataReady)
		{
			MarkChangeDirty();
			return;
		}
		int num = 0;
		int val = 0;
		double val2 = 0.0;
		double b = 0.0;
		foreach (Track track in Tracks)
		{
			if (track.IsValid)
			{
				num++;
			}
		}
		if (_stagingData?.Length != num)
		{
			if (num == 0)
			{
				_stagingData = null;
			}
			else
			{
				_stagingData = new TrackData[num];
			}
		}
		int num2 = 0;
		foreach (Track track2 in Tracks)
		{
			if (!track2.IsValid)
			{
				continue;
			}
			// The counting pass and this pass use the same IsValid test, so the array size
			// matches.
			ref TrackData reference = ref _stagingData[num2++];
			AudioClip target = track2.Clip.Asset;
			reference.clip = target.Data;
			reference.volume = MathX.Clamp01(track2.Volume.Value);
			reference.relativeSpeed = track2.RelativeSpeed.Value;
			reference.baseRate = target.BaseRate;
			// Effective duration at this speed, e.g. a 4 s clip at speed 2 lasts 2 s.
			double num3 = reference.clip.Duration / (double)track2.RelativeSpeed.Value;
			val = MathX.Max(reference.clip.ChannelCount, val);
			val2 = MathX.Max(num3, val2);
			// The first valid track sets the loop length; later tracks extend it to a common
			// multiple.
			if (b == 0.0)
			{
				b = num3;
				continue;
			}
			if (!MathX.Approximately(b, num3))
			{
				// Loop length is the least common multiple in tenths of a second, e.g. 1.5 s and
				// 2.0 s give 15 and 20, LCM 60, so 6.0 s.
				int num4 = MathX.RoundToInt(b * 10.0);
				int num5 = MathX.RoundToInt(num3 * 10.0);
				b = (double)MathX.LeastCommonMultiple(num4, num5) / 10.0;
			}
		}
		_stagingMaxChannelCount = val;
		_stagingMaxClipLength = val2;
		_stagingMaxLoopLength = b;
		_stagingDataReady = true;
	}
}
