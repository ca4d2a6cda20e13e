// Replacement for Elements.Assets' CircularAudioBuffer: a ring of the newest audio samples, addressed by global sample index, with layout conversion and resampling on write and read.
using System;

namespace Elements.Assets
{
	/// <summary>
	/// The part of a ring buffer that doesn't depend on the sample type. Positions are global
	/// sample indices: the first sample ever written is 0.
	/// </summary>
	public abstract class CircularAudioBuffer
	{
		/// <summary>How many samples the ring holds.</summary>
		public abstract int Length { get; }

		/// <summary>How many samples were written in all (the global index of the next one).</summary>
		public long GlobalIndex { get; protected set; }

		/// <summary>The global index of the oldest sample still held.</summary>
		public long OldestIndex => Math.Max(0L, GlobalIndex - Length);

		/// <summary>How many held samples there are from a position on (from the oldest when the position has been overwritten).</summary>
		public int AvailableSamples(long position) => (int)Math.Max(0L, GlobalIndex - Math.Max(position, OldestIndex));
	}

	/// <summary>Where a resampling writer stands: the position of the next output in its input (below 0 meaning between the last input sample and the next input), and that last sample.</summary>
	public struct CircularBufferWriteState<T> where T : unmanaged, IAudioSample<T>
	{
		public double lastPosition;

		public T lastSample;
	}

	/// <summary>Where a resampling reader stands: the global index and the fraction past it of the next read.</summary>
	public struct CircularBufferReadState<T> where T : unmanaged, IAudioSample<T>
	{
		public long lastGlobalPosition;

		public double lastPosition;
	}

	public class CircularAudioBuffer<S> : CircularAudioBuffer where S : unmanaged, IAudioSample<S>
	{
		private readonly S[] _samples;

		public override int Length => _samples.Length;

		/// <summary>A ring of a capacity; the newest samples of a previous ring are carried over, keeping its global indices.</summary>
		public CircularAudioBuffer(int capacity, CircularAudioBuffer<S> previous = null)
		{
			_samples = new S[capacity];
			if (previous != null)
			{
				int count = Math.Min(capacity, previous.AvailableSamples(0));
				GlobalIndex = previous.GlobalIndex - count;
				Span<S> carried = count <= 4096 ? stackalloc S[count] : new S[count];
				long position = GlobalIndex;
				previous.Read(carried, ref position);
				Put<S>(carried);
			}
		}

		private ref S At(long globalIndex) => ref _samples[(int)(globalIndex % _samples.Length)];

		/// <summary>Appends samples (converted to this layout); the oldest are overwritten when the ring is full.</summary>
		public void Put<T>(ReadOnlySpan<T> samples) where T : unmanaged, IAudioSample<T>
		{
			for (int i = 0; i < samples.Length; i++)
			{
				At(GlobalIndex + i) = SampleHelper.Convert<T, S>(samples[i]);
			}
			GlobalIndex += samples.Length;
		}

		/// <summary>
		/// Appends samples resampled by a ratio (input samples per stored sample), carrying the
		/// phase between calls in the state.
		/// </summary>
		public void Put<T>(ReadOnlySpan<T> samples, ref CircularBufferWriteState<T> state, double ratio = 1.0) where T : unmanaged, IAudioSample<T>
		{
			if (samples.Length == 0)
			{
				return;
			}
			if (ratio == 1.0 && state.lastPosition == 0.0)
			{
				Put(samples);
				state.lastSample = samples[samples.Length - 1];
				return;
			}
			S[] temp = new S[(int)Math.Ceiling((samples.Length + 1) / ratio) + 1];
			double position = state.lastPosition;
			int written = SampleHelper.CopySamples(samples, temp.AsSpan(), ref position, ref state.lastSample, ratio);
			state.lastPosition = position - samples.Length;
			Put<S>(temp.AsSpan(0, written));
		}

		/// <summary>
		/// Reads samples from a global position on (from the oldest held when it was overwritten),
		/// converted to the buffer's layout; the position moves past them. With a ratio other
		/// than 1 the samples are stepped through by it (whole steps kept). Returns how many were read.
		/// </summary>
		public int Read<T>(Span<T> buffer, ref long position, double ratio = 1.0) where T : unmanaged, IAudioSample<T>
		{
			CircularBufferReadState<T> state = new CircularBufferReadState<T> { lastGlobalPosition = position };
			int read = Read(buffer, ref state, ratio);
			position = state.lastGlobalPosition;
			return read;
		}

		/// <summary>
		/// Reads samples resampled by a ratio (stored samples per read sample), blending the two
		/// stored samples around each fractional position. The state keeps the position.
		/// </summary>
		public int Read<T>(Span<T> buffer, ref CircularBufferReadState<T> state, double ratio = 1.0) where T : unmanaged, IAudioSample<T>
		{
			if (state.lastGlobalPosition < OldestIndex)
			{
				state.lastGlobalPosition = OldestIndex;
				state.lastPosition = 0.0;
			}
			int read = 0;
			while (read < buffer.Length)
			{
				long index = state.lastGlobalPosition + (long)Math.Floor(state.lastPosition);
				float frac = (float)(state.lastPosition - Math.Floor(state.lastPosition));
				if (index >= GlobalIndex || (frac > 0f && index + 1 >= GlobalIndex))
				{
					break;
				}
				S value = frac > 0f ? S.Lerp(At(index), At(index + 1), frac) : At(index);
				buffer[read++] = SampleHelper.Convert<S, T>(value);
				state.lastPosition += ratio;
				double whole = Math.Floor(state.lastPosition);
				state.lastGlobalPosition += (long)whole;
				state.lastPosition -= whole;
			}
			return read;
		}
	}
}
