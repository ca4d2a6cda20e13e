// Stand-in for the shared-memory queue library (Cloudtoid.Interprocess): exposes a region of
// unmanaged memory (such as a MemoryView) as Memory<T>.
using System;
using System.Buffers;

namespace Cloudtoid.Interprocess
{
	/// <summary>
	/// Memory manager over memory it does not own: disposing it leaves the memory alone.
	/// </summary>
	public sealed unsafe class UnmanagedMemoryManager<T> : MemoryManager<T> where T : unmanaged
	{
		private readonly T* _pointer;
		private readonly int _length;

		public UnmanagedMemoryManager(IntPtr pointer, int length)
		{
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(length));
			}
			_pointer = (T*)pointer;
			_length = length;
		}

		public override Span<T> GetSpan() => new Span<T>(_pointer, _length);

		public override MemoryHandle Pin(int elementIndex = 0)
		{
			if ((uint)elementIndex > (uint)_length)
			{
				throw new ArgumentOutOfRangeException(nameof(elementIndex));
			}
			return new MemoryHandle(_pointer + elementIndex);
		}

		public override void Unpin()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}
	}
}
