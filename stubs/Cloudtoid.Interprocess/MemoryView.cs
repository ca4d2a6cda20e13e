// Stand-in for the shared-memory queue library (Cloudtoid.Interprocess): a named block of memory.
// The engine runs headless with the renderer inside the same process, so a named view is a block of
// native memory kept in a process-wide table: the side that creates it allocates it, the other side
// opens it by name, and it is freed when the last view on it is disposed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;

namespace Cloudtoid.Interprocess
{
	/// <summary>
	/// Name and size of a memory view, and whether this side creates it or opens an existing one.
	/// </summary>
	public readonly struct MemoryViewOptions
	{
		public readonly string Name;
		public readonly long Capacity;
		public readonly bool Create;

		public MemoryViewOptions(string name, long capacity, bool create)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("Memory view needs a name", nameof(name));
			}
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity), "Capacity must be positive");
			}
			Name = name;
			Capacity = capacity;
			Create = create;
		}
	}

	/// <summary>
	/// A view on a named block of memory shared by everything in the process that opens the name.
	/// </summary>
	public sealed unsafe class MemoryView : IDisposable
	{
		private sealed class Block
		{
			public byte* pointer;
			public long capacity;
			public int views;
		}

		private static readonly Dictionary<string, Block> _blocks = new Dictionary<string, Block>();

		private Block _block;
		private readonly ILogger _logger;

		public string Name { get; }
		public long Capacity { get; }

		public IntPtr Pointer => _block != null ? (IntPtr)_block.pointer : throw new ObjectDisposedException(Name);

		public Span<byte> Data => new Span<byte>((void*)Pointer, checked((int)Capacity));

		public MemoryView(MemoryViewOptions options, ILoggerFactory loggerFactory)
		{
			Name = options.Name;
			Capacity = options.Capacity;
			_logger = loggerFactory.CreateLogger<MemoryView>();
			lock (_blocks)
			{
				if (_blocks.TryGetValue(Name, out var block))
				{
					if (options.Create)
					{
						throw new InvalidOperationException($"Memory view {Name} already exists");
					}
					if (block.capacity < Capacity)
					{
						throw new InvalidOperationException($"Memory view {Name} holds {block.capacity} bytes, {Capacity} requested");
					}
				}
				else
				{
					if (!options.Create)
					{
						throw new InvalidOperationException($"Memory view {Name} does not exist");
					}
					block = new Block
					{
						pointer = (byte*)NativeMemory.AllocZeroed((nuint)Capacity),
						capacity = Capacity
					};
					_blocks.Add(Name, block);
					_logger.LogDebug("Created memory view {Name} of {Capacity} bytes", Name, Capacity);
				}
				block.views++;
				_block = block;
			}
		}

		public void Dispose()
		{
			lock (_blocks)
			{
				if (_block == null)
				{
					return;
				}
				if (--_block.views == 0)
				{
					_blocks.Remove(Name);
					NativeMemory.Free(_block.pointer);
					_logger.LogDebug("Freed memory view {Name}", Name);
				}
				_block = null;
			}
		}
	}
}
