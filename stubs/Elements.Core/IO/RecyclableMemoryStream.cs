// Replacement for Elements.Core: RecyclableMemoryStreamManager and RecyclableMemoryStream, pooled memory streams and large buffers.
using System;
using System.Collections.Concurrent;
using System.IO;

namespace Elements.Core
{
	/// <summary>
	/// Hands out memory streams that go back to the manager when disposed, and large byte buffers
	/// (sized in multiples of largeBufferMultiple) that are given back with ReturnLargeBuffer.
	/// Streams and buffers larger than maximumBufferSize are not kept.
	/// </summary>
	public class RecyclableMemoryStreamManager
	{
		private readonly ConcurrentBag<RecyclableMemoryStream> streams = new ConcurrentBag<RecyclableMemoryStream>();

		private readonly ConcurrentDictionary<int, ConcurrentBag<byte[]>> largeBuffers = new ConcurrentDictionary<int, ConcurrentBag<byte[]>>();

		public int BlockSize { get; }

		public int LargeBufferMultiple { get; }

		public int MaximumBufferSize { get; }

		public RecyclableMemoryStreamManager(int blockSize, int largeBufferMultiple, int maximumBufferSize)
		{
			BlockSize = blockSize;
			LargeBufferMultiple = largeBufferMultiple;
			MaximumBufferSize = maximumBufferSize;
		}

		public MemoryStream GetStream()
		{
			if (!streams.TryTake(out RecyclableMemoryStream stream))
			{
				stream = new RecyclableMemoryStream(this);
			}
			stream.Reopen();
			return stream;
		}

		internal void ReturnStream(RecyclableMemoryStream stream)
		{
			if (stream.Capacity <= MaximumBufferSize)
			{
				streams.Add(stream);
			}
		}

		/// <summary>
		/// A buffer of at least minSize bytes, rounded up to a multiple of LargeBufferMultiple.
		/// </summary>
		public byte[] GetLargeBuffer(int minSize)
		{
			int size = (Math.Max(minSize, 1) + LargeBufferMultiple - 1) / LargeBufferMultiple * LargeBufferMultiple;
			if (largeBuffers.TryGetValue(size, out ConcurrentBag<byte[]> bag) && bag.TryTake(out byte[] buffer))
			{
				return buffer;
			}
			return new byte[size];
		}

		public void ReturnLargeBuffer(byte[] buffer)
		{
			if (buffer == null || buffer.Length > MaximumBufferSize || buffer.Length % LargeBufferMultiple != 0)
			{
				return;
			}
			largeBuffers.GetOrAdd(buffer.Length, _ => new ConcurrentBag<byte[]>()).Add(buffer);
		}
	}

	/// <summary>
	/// A memory stream of a <see cref="RecyclableMemoryStreamManager"/>: disposing it empties it and
	/// gives it back for reuse.
	/// </summary>
	public sealed class RecyclableMemoryStream : MemoryStream
	{
		private readonly RecyclableMemoryStreamManager manager;

		private bool returned;

		internal RecyclableMemoryStream(RecyclableMemoryStreamManager manager)
			: base(manager.BlockSize)
		{
			this.manager = manager;
		}

		internal void Reopen()
		{
			returned = false;
			SetLength(0);
		}

		/// <summary>
		/// Appends count bytes read from the source at its position.
		/// </summary>
		public void WriteFrom(Stream source, long count)
		{
			byte[] buffer = new byte[(int)Math.Min(count, 81920)];
			while (count > 0)
			{
				int read = source.Read(buffer, 0, (int)Math.Min(count, buffer.Length));
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				Write(buffer, 0, read);
				count -= read;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!returned)
			{
				returned = true;
				SetLength(0);
				manager.ReturnStream(this);
			}
		}
	}
}
