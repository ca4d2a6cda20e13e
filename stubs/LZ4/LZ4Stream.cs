// Replacement for the LZ4 library's LZ4Stream: a block-compressing stream over another stream.
// The block codec is K4os.Compression.LZ4; the framing around the blocks is this file's own.
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using K4os.Compression.LZ4;

namespace LZ4;

/// <summary>
/// Compresses what is written into blocks of at most the block size, or decompresses such blocks
/// when read. Each block is an 8-byte header (little-endian raw length, then stored length)
/// followed by the stored bytes; a stored length equal to the raw length means the block is kept
/// uncompressed because LZ4 did not make it smaller. The stream ends where the inner stream ends.
/// </summary>
public class LZ4Stream : Stream
{
	private const int DEFAULT_BLOCK_SIZE = 1024 * 1024;

	private const int HEADER_SIZE = 8;

	/// <summary>
	/// Pooled buffers for streams opened without an allocator.
	/// </summary>
	private sealed class SharedPoolAllocator : IBufferAllocator
	{
		public static readonly SharedPoolAllocator Instance = new SharedPoolAllocator();

		public byte[] GetBuffer(int minSize) => ArrayPool<byte>.Shared.Rent(minSize);

		public void ReturnBuffer(byte[] buffer) => ArrayPool<byte>.Shared.Return(buffer);
	}

	private readonly Stream _inner;

	private readonly LZ4StreamMode _mode;

	private readonly LZ4StreamFlags _flags;

	private readonly int _blockSize;

	private readonly IBufferAllocator _allocator;

	// Uncompressed bytes of the current block: written so far, or decoded and not yet read.
	private byte[] _block;

	private int _blockLength;

	private int _blockPosition;

	// Compressed bytes of a block on their way to or from the inner stream.
	private byte[] _stored;

	private readonly byte[] _header = new byte[HEADER_SIZE];

	private bool _disposed;

	public LZ4Stream(Stream innerStream, CompressionMode mode)
		: this(innerStream, mode == CompressionMode.Compress ? LZ4StreamMode.Write : LZ4StreamMode.Read, LZ4StreamFlags.None, DEFAULT_BLOCK_SIZE, null)
	{
	}

	public LZ4Stream(Stream innerStream, LZ4StreamMode mode, LZ4StreamFlags flags, int blockSize, IBufferAllocator allocator)
	{
		ArgumentNullException.ThrowIfNull(innerStream);
		ArgumentOutOfRangeException.ThrowIfNegativeOrZero(blockSize);
		_inner = innerStream;
		_mode = mode;
		_flags = flags;
		_blockSize = blockSize;
		_allocator = allocator ?? SharedPoolAllocator.Instance;
	}

	public override bool CanRead => !_disposed && _mode == LZ4StreamMode.Read;

	public override bool CanWrite => !_disposed && _mode == LZ4StreamMode.Write;

	public override bool CanSeek => false;

	public override long Length => throw new NotSupportedException();

	public override long Position
	{
		get => throw new NotSupportedException();
		set => throw new NotSupportedException();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		ValidateBufferArguments(buffer, offset, count);
		return Read(buffer.AsSpan(offset, count));
	}

	public override int Read(Span<byte> buffer)
	{
		if (!CanRead)
		{
			throw new NotSupportedException("This LZ4 stream is not readable");
		}
		int total = 0;
		while (buffer.Length > 0)
		{
			if (_blockPosition == _blockLength && !ReadBlock())
			{
				break;
			}
			int count = Math.Min(buffer.Length, _blockLength - _blockPosition);
			_block.AsSpan(_blockPosition, count).CopyTo(buffer);
			_blockPosition += count;
			buffer = buffer.Slice(count);
			total += count;
		}
		return total;
	}

	/// <summary>
	/// Decodes the next block into _block. Returns false at the clean end of the inner stream.
	/// </summary>
	private bool ReadBlock()
	{
		int headerRead = _inner.ReadAtLeast(_header, HEADER_SIZE, throwOnEndOfStream: false);
		if (headerRead == 0)
		{
			return false;
		}
		if (headerRead < HEADER_SIZE)
		{
			throw new EndOfStreamException("Truncated LZ4 block header");
		}
		int rawLength = BinaryPrimitives.ReadInt32LittleEndian(_header);
		int storedLength = BinaryPrimitives.ReadInt32LittleEndian(_header.AsSpan(4));
		if (rawLength <= 0 || storedLength <= 0 || storedLength > rawLength)
		{
			throw new InvalidDataException($"Invalid LZ4 block header, raw length {rawLength}, stored length {storedLength}");
		}
		EnsureBuffer(ref _block, rawLength);
		if (storedLength == rawLength)
		{
			_inner.ReadExactly(_block, 0, rawLength);
		}
		else
		{
			EnsureBuffer(ref _stored, storedLength);
			_inner.ReadExactly(_stored, 0, storedLength);
			int decoded = LZ4Codec.Decode(_stored, 0, storedLength, _block, 0, rawLength);
			if (decoded != rawLength)
			{
				throw new InvalidDataException("Corrupt LZ4 block");
			}
		}
		_blockLength = rawLength;
		_blockPosition = 0;
		return true;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		ValidateBufferArguments(buffer, offset, count);
		Write(new ReadOnlySpan<byte>(buffer, offset, count));
	}

	public override void Write(ReadOnlySpan<byte> buffer)
	{
		if (!CanWrite)
		{
			throw new NotSupportedException("This LZ4 stream is not writable");
		}
		EnsureBuffer(ref _block, _blockSize);
		while (buffer.Length > 0)
		{
			int count = Math.Min(buffer.Length, _blockSize - _blockLength);
			buffer.Slice(0, count).CopyTo(_block.AsSpan(_blockLength));
			_blockLength += count;
			buffer = buffer.Slice(count);
			if (_blockLength == _blockSize)
			{
				WriteBlock();
			}
		}
	}

	/// <summary>
	/// Compresses the pending bytes of _block into the inner stream.
	/// </summary>
	private void WriteBlock()
	{
		if (_blockLength == 0)
		{
			return;
		}
		EnsureBuffer(ref _stored, LZ4Codec.MaximumOutputSize(_blockLength));
		LZ4Level level = (_flags & LZ4StreamFlags.HighCompression) != 0 ? LZ4Level.L09_HC : LZ4Level.L00_FAST;
		int encoded = LZ4Codec.Encode(_block, 0, _blockLength, _stored, 0, _stored.Length, level);
		bool compressed = encoded > 0 && encoded < _blockLength;
		BinaryPrimitives.WriteInt32LittleEndian(_header, _blockLength);
		BinaryPrimitives.WriteInt32LittleEndian(_header.AsSpan(4), compressed ? encoded : _blockLength);
		_inner.Write(_header, 0, HEADER_SIZE);
		_inner.Write(compressed ? _stored : _block, 0, compressed ? encoded : _blockLength);
		_blockLength = 0;
	}

	/// <summary>
	/// Writes the pending partial block, so everything written so far reaches the inner stream.
	/// </summary>
	public override void Flush()
	{
		if (CanWrite)
		{
			WriteBlock();
			_inner.Flush();
		}
	}

	private void EnsureBuffer(ref byte[] buffer, int size)
	{
		if (buffer != null && buffer.Length >= size)
		{
			return;
		}
		byte[] old = buffer;
		buffer = null;
		if (old != null)
		{
			_allocator.ReturnBuffer(old);
		}
		buffer = _allocator.GetBuffer(size);
	}

	protected override void Dispose(bool disposing)
	{
		if (!_disposed && disposing)
		{
			try
			{
				if (_mode == LZ4StreamMode.Write)
				{
					WriteBlock();
				}
			}
			finally
			{
				_disposed = true;
				if (_block != null)
				{
					_allocator.ReturnBuffer(_block);
					_block = null;
				}
				if (_stored != null)
				{
					_allocator.ReturnBuffer(_stored);
					_stored = null;
				}
				if ((_flags & LZ4StreamFlags.IsolateInnerStream) == 0)
				{
					_inner.Dispose();
				}
			}
		}
		base.Dispose(disposing);
	}

	public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

	public override void SetLength(long value) => throw new NotSupportedException();
}
