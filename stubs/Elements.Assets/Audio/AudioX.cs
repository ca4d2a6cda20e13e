// Replacement for Elements.Assets' AudioX: audio clip data (interleaved float samples) decoded from WAV (own reader), Ogg Vorbis (NVorbis) and MP3 (NLayer), read with resampling and looping, resampled, and written as WAV.
using System;
using System.IO;

namespace Elements.Assets
{
	/// <summary>
	/// A clip of audio. A clip opened from a file is decoded when it is first read (or by
	/// <see cref="FullyDecode"/>); a clip made for recording takes samples and is finished with
	/// <see cref="FinishEncode"/>.
	/// </summary>
	public class AudioX : IDisposable
	{
		private float[] _samples;
		private int _sampleCount;
		private Func<Stream> _source;
		private string _extension;

		public ChannelConfiguration Channels { get; private set; }

		public int ChannelCount => (int)Channels;

		public int SampleRate { get; private set; }

		/// <summary>How many samples (frames of every channel) the clip has.</summary>
		public int SampleCount => _sampleCount;

		public double Duration => (double)_sampleCount / SampleRate;

		public bool IsDecoded => _samples != null;

		/// <summary>The settings a recording clip is encoded with; null for other clips.</summary>
		public AudioEncodeSettings EncodeSettings { get; private set; }

		/// <summary>The interleaved samples (decoding the clip first if needed).</summary>
		public float[] RawSamples
		{
			get
			{
				FullyDecode();
				return _samples;
			}
		}

		/// <summary>An empty clip to be filled.</summary>
		public AudioX(ChannelConfiguration channels, int sampleRate)
		{
			Channels = channels;
			SampleRate = sampleRate;
			_samples = Array.Empty<float>();
		}

		/// <summary>An empty clip that records samples and is encoded by the settings.</summary>
		public AudioX(AudioEncodeSettings encodeSettings, string name)
			: this(encodeSettings.Channels, encodeSettings.SampleRate)
		{
			EncodeSettings = encodeSettings;
		}

		/// <summary>A clip of an audio file; its header is read now, the samples on first use.</summary>
		public AudioX(string file)
			: this(() => File.OpenRead(file), Path.GetExtension(file))
		{
		}

		/// <summary>A clip of audio data in a stream (kept and decoded on first use); the extension names its kind.</summary>
		public AudioX(Stream stream, string extension)
			: this(() =>
			{
				stream.Position = 0;
				return new NonClosingStream(stream);
			}, extension)
		{
		}

		private AudioX(Func<Stream> source, string extension)
		{
			_source = source;
			_extension = extension?.TrimStart('.').ToLowerInvariant();
			using Stream stream = source();
			AudioDecoder.ReadInfo(stream, _extension, out int channels, out int sampleRate, out long samples);
			Channels = ChannelHelper.FromChannelCount(channels);
			SampleRate = sampleRate;
			_sampleCount = (int)samples;
		}

		/// <summary>Decodes every sample now, if not done yet.</summary>
		public void FullyDecode()
		{
			if (_samples != null)
			{
				return;
			}
			using Stream stream = _source();
			_samples = AudioDecoder.Decode(stream, _extension, out int channels, out int sampleRate);
			_sampleCount = _samples.Length / channels;
			_source = null;
		}

		/// <summary>Sets how many samples the clip has, keeping those that were there (silence after).</summary>
		public void SetSampleCount(int count)
		{
			FullyDecode();
			if (count * ChannelCount != _samples.Length)
			{
				Array.Resize(ref _samples, count * ChannelCount);
			}
			_sampleCount = count;
		}

		/// <summary>Sets the length of the clip in seconds.</summary>
		public void SetDuration(double seconds) => SetSampleCount((int)Math.Round(seconds * SampleRate));

		/// <summary>Appends samples (converted to the clip's layout), as recording does.</summary>
		public void AddSamples<S>(ReadOnlySpan<S> samples) where S : unmanaged, IAudioSample<S>
		{
			int start = SampleCount;
			SetSampleCount(start + samples.Length);
			int channels = ChannelCount;
			for (int i = 0; i < samples.Length; i++)
			{
				WriteFrame(start + i, samples[i], channels);
			}
		}

		private void WriteFrame<S>(int index, in S sample, int channels) where S : unmanaged, IAudioSample<S>
		{
			Span<float> frame = _samples.AsSpan(index * channels, channels);
			switch (Channels)
			{
				case ChannelConfiguration.Mono:
					frame[0] = SampleHelper.Convert<S, MonoSample>(sample).amplitude;
					break;
				case ChannelConfiguration.Stereo:
					StereoSample s = SampleHelper.Convert<S, StereoSample>(sample);
					frame[0] = s.left;
					frame[1] = s.right;
					break;
				case ChannelConfiguration.Quad:
					Fill(frame, SampleHelper.Convert<S, QuadSample>(sample));
					break;
				case ChannelConfiguration.Surround51:
					Fill(frame, SampleHelper.Convert<S, Surround51Sample>(sample));
					break;
				default:
					Fill(frame, SampleHelper.Convert<S, Surround71Sample>(sample));
					break;
			}
		}

		private static void Fill<T>(Span<float> frame, in T sample) where T : unmanaged, IAudioSample<T>
		{
			for (int c = 0; c < frame.Length; c++)
			{
				frame[c] = sample[c];
			}
		}

		/// <summary>The sample at an index, in the clip's own layout seen as the target layout.</summary>
		private S GetSample<S>(int index) where S : unmanaged, IAudioSample<S>
		{
			int channels = ChannelCount;
			ReadOnlySpan<float> frame = _samples.AsSpan(index * channels, channels);
			return Channels switch
			{
				ChannelConfiguration.Mono => SampleHelper.Convert<MonoSample, S>(new MonoSample(frame[0])),
				ChannelConfiguration.Stereo => SampleHelper.Convert<StereoSample, S>(new StereoSample(frame[0], frame[1])),
				ChannelConfiguration.Quad => SampleHelper.Convert<QuadSample, S>(new QuadSample(frame[0], frame[1], frame[2], frame[3])),
				ChannelConfiguration.Surround51 => SampleHelper.Convert<Surround51Sample, S>(new Surround51Sample(frame[0], frame[1], frame[2], frame[3], frame[4], frame[5])),
				_ => SampleHelper.Convert<Surround71Sample, S>(new Surround71Sample(frame[0], frame[1], frame[2], frame[3], frame[4], frame[5], frame[6], frame[7]))
			};
		}

		/// <summary>
		/// Reads samples from a position (in samples of the clip, fractions blend neighbours),
		/// stepping by <paramref name="rate"/> per sample read. When looping the position wraps
		/// around the clip; otherwise reading stops at its end. Returns how many were read.
		/// </summary>
		public int Read<S>(Span<S> buffer, double position, double rate = 1.0, bool loop = false) where S : unmanaged, IAudioSample<S>
		{
			FullyDecode();
			int count = SampleCount;
			if (count == 0)
			{
				return 0;
			}
			int read = 0;
			for (; read < buffer.Length; read++)
			{
				if (loop)
				{
					position %= count;
					if (position < 0)
					{
						position += count;
					}
				}
				else if (position < 0 || position > count - 1)
				{
					break;
				}
				int index = (int)Math.Floor(position);
				float frac = (float)(position - index);
				S a = GetSample<S>(index);
				if (frac > 0f)
				{
					int next = index + 1 < count ? index + 1 : (loop ? 0 : index);
					a = S.Lerp(a, GetSample<S>(next), frac);
				}
				buffer[read] = a;
				position += rate;
			}
			return read;
		}

		/// <summary>Converts the clip to another sample rate (linear interpolation).</summary>
		public void Resample(int sampleRate)
		{
			FullyDecode();
			if (sampleRate == SampleRate || SampleCount == 0)
			{
				SampleRate = sampleRate;
				return;
			}
			int channels = ChannelCount;
			double ratio = (double)SampleRate / sampleRate;
			int count = Math.Max(1, (int)Math.Floor((SampleCount - 1) / ratio) + 1);
			float[] result = new float[count * channels];
			for (int i = 0; i < count; i++)
			{
				double position = i * ratio;
				int index = Math.Min((int)position, SampleCount - 1);
				int next = Math.Min(index + 1, SampleCount - 1);
				float frac = (float)(position - index);
				for (int c = 0; c < channels; c++)
				{
					float a = _samples[index * channels + c];
					result[i * channels + c] = a + (_samples[next * channels + c] - a) * frac;
				}
			}
			_samples = result;
			_sampleCount = count;
			SampleRate = sampleRate;
		}

		/// <summary>
		/// Ends a recording: the samples are checked against the encode settings, which must be
		/// ones this library can write (WAV).
		/// </summary>
		public void FinishEncode()
		{
			if (EncodeSettings == null)
			{
				throw new InvalidOperationException("The clip isn't being recorded");
			}
			if (EncodeSettings is not WavEncodeSettings)
			{
				throw new NotSupportedException($"No encoder for {EncodeSettings.Extension} audio is available");
			}
		}

		/// <summary>The extension of the file the clip is saved as.</summary>
		public string FileExtension => EncodeSettings?.Extension ?? "wav";

		/// <summary>Writes the clip as a 16 bit PCM WAVE file.</summary>
		public void Save(Stream stream) => AudioDecoder.WriteWav(stream, RawSamples, SampleCount, ChannelCount, SampleRate);

		public void Save(string path)
		{
			using FileStream stream = File.Create(path);
			Save(stream);
		}

		public void Dispose()
		{
			_samples = null;
			_source = null;
			_sampleCount = 0;
		}

		public override string ToString() => $"AudioX {Channels} {SampleRate} Hz, {SampleCount} samples ({Duration:0.###} s)";

		/// <summary>A view of a stream whose disposal leaves the stream open.</summary>
		private sealed class NonClosingStream : Stream
		{
			private readonly Stream _inner;

			public NonClosingStream(Stream inner) => _inner = inner;

			public override bool CanRead => _inner.CanRead;
			public override bool CanSeek => _inner.CanSeek;
			public override bool CanWrite => false;
			public override long Length => _inner.Length;
			public override long Position { get => _inner.Position; set => _inner.Position = value; }
			public override void Flush() { }
			public override int Read(byte[] buffer, int offset, int count) => _inner.Read(buffer, offset, count);
			public override long Seek(long offset, SeekOrigin origin) => _inner.Seek(offset, origin);
			public override void SetLength(long value) => throw new NotSupportedException();
			public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
		}
	}
}
