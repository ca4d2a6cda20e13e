// Stand-in for the renderer's shared library (Renderite.Shared): how render messages point into the
// shared memory the engine fills, and how the renderer side reads it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cloudtoid.Interprocess;
using Microsoft.Extensions.Logging.Abstractions;

namespace Renderite.Shared
{
	public static class Helper
	{
		/// <summary>
		/// Name of the shared memory view with the given id, under an instance's prefix. Both sides
		/// compose names this way, so the renderer finds the engine's buffers by id alone.
		/// </summary>
		public static string ComposeMemoryViewName(string prefix, int bufferId) => $"{prefix}_{bufferId:X}";
	}

	/// <summary>
	/// Where a run of T values lies in shared memory: which buffer (memory view id), its capacity,
	/// and the byte offset and byte length inside it. The default value describes no data.
	/// </summary>
	public struct SharedMemoryBufferDescriptor<T> where T : unmanaged
	{
		public int bufferId;
		public int bufferCapacity;
		public int offset;
		public int length;

		public SharedMemoryBufferDescriptor(int bufferId, int bufferCapacity, int offset, int length)
		{
			this.bufferId = bufferId;
			this.bufferCapacity = bufferCapacity;
			this.offset = offset;
			this.length = length;
		}

		public bool IsEmpty => length <= 0;

		/// <summary>
		/// The same bytes, read as values of another type.
		/// </summary>
		public SharedMemoryBufferDescriptor<U> As<U>() where U : unmanaged => new SharedMemoryBufferDescriptor<U>(bufferId, bufferCapacity, offset, length);

		public override string ToString() => $"Buffer: {bufferId}, Offset: {offset}, Length: {length}";
	}

	/// <summary>
	/// Bits packed into 32-bit words, lowest bit first.
	/// </summary>
	public readonly ref struct BitSpan
	{
		private readonly Span<uint> _data;

		public BitSpan(Span<uint> data)
		{
			_data = data;
		}

		public bool this[int index]
		{
			get => (_data[index >> 5] & (1u << (index & 31))) != 0;
			set
			{
				if (value)
				{
					_data[index >> 5] |= 1u << (index & 31);
				}
				else
				{
					_data[index >> 5] &= ~(1u << (index & 31));
				}
			}
		}

		/// <summary>
		/// Number of words needed to hold the given number of bits.
		/// </summary>
		public static int ComputeMinimumBufferLength(int bitCount) => (bitCount + 31) >> 5;
	}

	/// <summary>
	/// The renderer's side of the shared memory: opens the engine's memory views by id as the
	/// descriptors name them and keeps them open until told the engine freed them.
	/// </summary>
	public sealed class SharedMemoryAccessor : IDisposable
	{
		private readonly Dictionary<int, MemoryView> _views = new Dictionary<int, MemoryView>();

		public string Prefix { get; }

		public SharedMemoryAccessor(string prefix)
		{
			Prefix = prefix;
		}

		public unsafe Span<T> AccessData<T>(SharedMemoryBufferDescriptor<T> descriptor) where T : unmanaged
		{
			if (descriptor.IsEmpty)
			{
				return Span<T>.Empty;
			}
			MemoryView view;
			lock (_views)
			{
				if (!_views.TryGetValue(descriptor.bufferId, out view))
				{
					view = new MemoryView(new MemoryViewOptions(Helper.ComposeMemoryViewName(Prefix, descriptor.bufferId), descriptor.bufferCapacity, false), NullLoggerFactory.Instance);
					_views.Add(descriptor.bufferId, view);
				}
			}
			if (descriptor.offset < 0 || (long)descriptor.offset + descriptor.length > view.Capacity)
			{
				throw new ArgumentOutOfRangeException(nameof(descriptor), $"{descriptor} lies outside its buffer of {view.Capacity} bytes");
			}
			return MemoryMarshal.Cast<byte, T>(view.Data.Slice(descriptor.offset, descriptor.length));
		}

		/// <summary>
		/// Closes the view of a buffer the engine no longer uses.
		/// </summary>
		public void ReleaseView(int bufferId)
		{
			lock (_views)
			{
				if (_views.Remove(bufferId, out var view))
				{
					view.Dispose();
				}
			}
		}

		public void Dispose()
		{
			lock (_views)
			{
				foreach (var view in _views.Values)
				{
					view.Dispose();
				}
				_views.Clear();
			}
		}
	}
}
