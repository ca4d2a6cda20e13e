// Replacement for Elements.Core: ContinuousHasher, a write-only stream that hashes what is written.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Elements.Core
{
	/// <summary>
	/// A stream that feeds everything written to it into a hash algorithm, buffered in blocks of
	/// the given size; <see cref="FinalizeHash"/> gives the digest.
	/// </summary>
	public class ContinuousHasher<H> : Stream where H : HashAlgorithm, new()
	{
		private readonly H hash = new H();

		private readonly byte[] buffer;

		private int count;

		private long length;

		public ContinuousHasher(int bufferSize)
		{
			buffer = new byte[bufferSize];
		}

		public override bool CanRead => false;

		public override bool CanSeek => false;

		public override bool CanWrite => true;

		public override long Length => length;

		public override long Position
		{
			get => length;
			set => throw new NotSupportedException();
		}

		public override void Write(byte[] data, int offset, int size)
		{
			length += size;
			while (size > 0)
			{
				int n = Math.Min(size, buffer.Length - count);
				Buffer.BlockCopy(data, offset, buffer, count, n);
				count += n;
				offset += n;
				size -= n;
				if (count == buffer.Length)
				{
					Flush();
				}
			}
		}

		public override void Flush()
		{
			hash.TransformBlock(buffer, 0, count, null, 0);
			count = 0;
		}

		public byte[] FinalizeHash()
		{
			Flush();
			hash.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
			return hash.Hash;
		}

		public override int Read(byte[] data, int offset, int size) => throw new NotSupportedException();

		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

		public override void SetLength(long value) => throw new NotSupportedException();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				hash.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
