// Replacement for Elements.Assets' SampleHelper: views of float buffers as samples, layout conversion, resampling copies and mixing.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elements.Assets
{
	public static class SampleHelper
	{
		/// <summary>The channel count of a sample type.</summary>
		public static int GetSampleChannelCount(Type sampleType)
		{
			if (sampleType == typeof(MonoSample))
			{
				return MonoSample.ChannelCount;
			}
			if (sampleType == typeof(StereoSample))
			{
				return StereoSample.ChannelCount;
			}
			if (sampleType == typeof(QuadSample))
			{
				return QuadSample.ChannelCount;
			}
			if (sampleType == typeof(Surround51Sample))
			{
				return Surround51Sample.ChannelCount;
			}
			if (sampleType == typeof(Surround71Sample))
			{
				return Surround71Sample.ChannelCount;
			}
			throw new ArgumentException("Not an audio sample type: " + sampleType);
		}

		public static int GetChannelCount<S>() where S : unmanaged, IAudioSample<S> => S.ChannelCount;

		/// <summary>
		/// Interleaved floats seen as samples. offset and count are in samples; a negative count
		/// takes every whole sample after the offset.
		/// </summary>
		public static Span<S> AsAudioBuffer<S>(this Span<float> buffer, int offset = 0, int count = -1) where S : unmanaged, IAudioSample<S>
		{
			Span<S> samples = MemoryMarshal.Cast<float, S>(buffer).Slice(offset);
			return count < 0 ? samples : samples.Slice(0, count);
		}

		public static Span<S> AsAudioBuffer<S>(this float[] buffer, int offset = 0, int count = -1) where S : unmanaged, IAudioSample<S> => AsAudioBuffer<S>(buffer.AsSpan(), offset, count);

		/// <summary>Blends from this sample to the other, by t from 0 to 1.</summary>
		public static S LerpTo<S>(this S from, in S to, float t) where S : unmanaged, IAudioSample<S> => S.Lerp(from, to, t);

		/// <summary>
		/// Samples seen as their interleaved floats.
		/// </summary>
		public static Span<float> AsSampleBuffer<S>(this Span<S> samples) where S : unmanaged, IAudioSample<S> => MemoryMarshal.Cast<S, float>(samples);

		public static Span<MonoSample> AsMonoBuffer(this Span<float> buffer, int offset = 0, int count = -1) => AsAudioBuffer<MonoSample>(buffer, offset, count);

		public static Span<MonoSample> AsMonoBuffer(this float[] buffer, int offset = 0, int count = -1) => AsAudioBuffer<MonoSample>(buffer.AsSpan(), offset, count);

		public static Span<StereoSample> AsStereoBuffer(this Span<float> buffer, int offset = 0, int count = -1) => AsAudioBuffer<StereoSample>(buffer, offset, count);

		public static Span<StereoSample> AsStereoBuffer(this float[] buffer, int offset = 0, int count = -1) => AsAudioBuffer<StereoSample>(buffer.AsSpan(), offset, count);

		public static ReadOnlySpan<StereoSample> AsStereoBuffer(this ReadOnlySpan<float> buffer) => MemoryMarshal.Cast<float, StereoSample>(buffer);

		public static Span<QuadSample> AsQuadBuffer(this Span<float> buffer, int offset = 0, int count = -1) => AsAudioBuffer<QuadSample>(buffer, offset, count);

		public static Span<Surround51Sample> AsSurround51Buffer(this Span<float> buffer, int offset = 0, int count = -1) => AsAudioBuffer<Surround51Sample>(buffer, offset, count);

		public static Span<Surround71Sample> AsSurround71Buffer(this Span<float> buffer, int offset = 0, int count = -1) => AsAudioBuffer<Surround71Sample>(buffer, offset, count);

		/// <summary>A sample in another channel layout (through mono or stereo).</summary>
		public static T Convert<S, T>(in S sample) where S : unmanaged, IAudioSample<S> where T : unmanaged, IAudioSample<T>
		{
			if (typeof(S) == typeof(T))
			{
				S copy = sample;
				return Unsafe.As<S, T>(ref copy);
			}
			if (T.ChannelCount == 1 || S.ChannelCount == 1)
			{
				return T.FromMono(sample.Mono);
			}
			return T.FromStereo(sample.ToStereo());
		}

		/// <summary>Copies samples into another layout, as many as both spans hold.</summary>
		public static void CopySamples<S, T>(this ReadOnlySpan<S> source, Span<T> target) where S : unmanaged, IAudioSample<S> where T : unmanaged, IAudioSample<T>
		{
			int count = Math.Min(source.Length, target.Length);
			for (int i = 0; i < count; i++)
			{
				target[i] = Convert<S, T>(source[i]);
			}
		}

		/// <summary>
		/// Copies samples while resampling: each target sample is read at <paramref name="position"/>
		/// (in source samples, blending the two around it; positions below 0 blend from
		/// <paramref name="lastSample"/>, the last sample of the previous source) and the position
		/// moves on by <paramref name="rate"/>. Stops when the target is full or the source runs
		/// out; returns how many were written. Afterwards position is where the next read would
		/// be and lastSample is the source's last sample.
		/// </summary>
		public static int CopySamples<S, T>(ReadOnlySpan<S> source, Span<T> target, ref double position, ref S lastSample, double rate = 1.0) where S : unmanaged, IAudioSample<S> where T : unmanaged, IAudioSample<T>
		{
			int written = 0;
			double t = position;
			while (written < target.Length)
			{
				int index = (int)Math.Floor(t);
				float frac = (float)(t - index);
				if (index >= source.Length || (frac > 0f && index + 1 >= source.Length))
				{
					break;
				}
				S a = index < 0 ? lastSample : source[index];
				S value = frac > 0f ? S.Lerp(a, source[index + 1], frac) : a;
				target[written++] = Convert<S, T>(value);
				t += rate;
			}
			position = t;
			if (source.Length > 0)
			{
				lastSample = source[source.Length - 1];
			}
			return written;
		}

		/// <summary>Scales every sample.</summary>
		public static void Multiply<S>(Span<S> buffer, float factor) where S : unmanaged, IAudioSample<S>
		{
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = buffer[i].Multiply(factor);
			}
		}

		/// <summary>Mixes samples into a buffer (sample by sample sums).</summary>
		public static void Add<S>(Span<S> buffer, ReadOnlySpan<S> samples) where S : unmanaged, IAudioSample<S>
		{
			int count = Math.Min(buffer.Length, samples.Length);
			for (int i = 0; i < count; i++)
			{
				buffer[i] = buffer[i].Add(samples[i]);
			}
		}
	}
}
