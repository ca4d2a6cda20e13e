// Replacement for Elements.Core: PrimitiveCircularBuffer, the ring buffer of plain values the buffer streams send.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elements.Core
{
	/// <summary>
	/// A first-in first-out ring of plain values. Writing into a full buffer grows it (when it can
	/// expand, up to MaxCapacity), then drops the oldest values (when it can overflow and the write
	/// allows it); otherwise the write throws.
	/// </summary>
	public class PrimitiveCircularBuffer<T> where T : struct
	{
		private T[] items;

		private int start;

		public int Size { get; private set; }

		public int MaxCapacity { get; set; } = int.MaxValue;

		public bool CanExpand { get; set; }

		public bool CanOverflow { get; set; }

		public int ElementSize => Unsafe.SizeOf<T>();

		/// <summary>
		/// How many values fit; a smaller capacity keeps the newest values.
		/// </summary>
		public int Capacity
		{
			get => items.Length;
			set
			{
				T[] old = items;
				int keep = Math.Min(Size, value);
				items = new T[value];
				for (int i = 0; i < keep; i++)
				{
					items[i] = old[(start + Size - keep + i) % old.Length];
				}
				start = 0;
				Size = keep;
			}
		}

		public PrimitiveCircularBuffer(int capacity)
		{
			items = new T[Math.Max(1, capacity)];
		}

		public void Put(T[] data, bool allowOverwrite) => Put(data.AsSpan(), allowOverwrite);

		/// <summary>
		/// Puts count values read from the raw bytes at the offset.
		/// </summary>
		public void Put(byte[] raw, int offset, int count, bool allowOverwrite)
		{
			Put(MemoryMarshal.Cast<byte, T>(raw.AsSpan(offset, count * ElementSize)), allowOverwrite);
		}

		private void Put(ReadOnlySpan<T> data, bool allowOverwrite)
		{
			int needed = Size + data.Length;
			if (needed > Capacity && CanExpand && Capacity < MaxCapacity)
			{
				Capacity = Math.Min(MaxCapacity, Math.Max(needed, Capacity * 2));
			}
			int excess = Size + data.Length - Capacity;
			if (excess > 0)
			{
				if (!allowOverwrite || !CanOverflow)
				{
					throw new InvalidOperationException($"The buffer can't take {data.Length} more values: {Size} of {Capacity} used");
				}
				if (data.Length > Capacity)
				{
					data = data.Slice(data.Length - Capacity);
					excess = Size + data.Length - Capacity;
				}
				Skip(excess);
			}
			for (int i = 0; i < data.Length; i++)
			{
				items[(start + Size + i) % items.Length] = data[i];
			}
			Size += data.Length;
		}

		public void Get(T[] data, int offset, int count) => Get(data.AsSpan(offset, count));

		/// <summary>
		/// Takes the count oldest values out as raw bytes at the offset.
		/// </summary>
		public void Get(byte[] raw, int offset, int count)
		{
			Get(MemoryMarshal.Cast<byte, T>(raw.AsSpan(offset, count * ElementSize)));
		}

		public T[] Get(int count)
		{
			T[] data = new T[count];
			Get(data.AsSpan());
			return data;
		}

		private void Get(Span<T> data)
		{
			if (data.Length > Size)
			{
				throw new InvalidOperationException($"The buffer holds {Size} values, {data.Length} asked for");
			}
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = items[(start + i) % items.Length];
			}
			Skip(data.Length);
		}

		private void Skip(int count)
		{
			start = (start + count) % items.Length;
			Size -= count;
		}
	}
}
