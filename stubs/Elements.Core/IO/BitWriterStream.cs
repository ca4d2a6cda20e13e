// Replacement for Elements.Core: BitWriterStream and BitReaderStream, the streams the bit writer and
// reader of the sync streams go over; they pass the bytes straight through to the stream inside.
using System;
using System.IO;

namespace Elements.Core
{
	/// <summary>
	/// A stream over another one that goes one way only and can't seek.
	/// </summary>
	public abstract class BitStream : Stream
	{
		protected readonly Stream inner;

		protected BitStream(Stream inner)
		{
			this.inner = inner;
		}

		public override bool CanSeek => false;

		public override long Length => inner.Length;

		public override long Position
		{
			get => inner.Position;
			set => throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

		public override void SetLength(long value) => throw new NotSupportedException();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				inner.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Writes through to the stream it wraps, so the bytes are there as soon as they're written.
	/// </summary>
	public class BitWriterStream : BitStream
	{
		public BitWriterStream(Stream inner) : base(inner)
		{
		}

		public override bool CanRead => false;

		public override bool CanWrite => true;

		public override void Write(byte[] buffer, int offset, int count) => inner.Write(buffer, offset, count);

		public override void Flush() => inner.Flush();

		public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
	}

	/// <summary>
	/// Reads from the stream it wraps.
	/// </summary>
	public class BitReaderStream : BitStream
	{
		public BitReaderStream(Stream inner) : base(inner)
		{
		}

		public override bool CanRead => true;

		public override bool CanWrite => false;

		public override int Read(byte[] buffer, int offset, int count) => inner.Read(buffer, offset, count);

		public override void Flush()
		{
		}

		public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
	}
}
