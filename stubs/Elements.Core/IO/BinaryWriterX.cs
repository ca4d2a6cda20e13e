// Replacement for Elements.Core: BinaryWriterX, a BinaryWriter that can be pointed at another stream.
using System.IO;
using System.Text;

namespace Elements.Core
{
	/// <summary>
	/// A little-endian binary writer (UTF-8 strings) whose target stream can be swapped, so one
	/// writer can be pooled and reused. It never closes the streams it writes to.
	/// </summary>
	public class BinaryWriterX : BinaryWriter
	{
		public BinaryWriterX()
			: base(Stream.Null, Encoding.UTF8, leaveOpen: true)
		{
		}

		public Stream TargetStream
		{
			get => OutStream == Stream.Null ? null : OutStream;
			set => OutStream = value ?? Stream.Null;
		}

		/// <summary>Writes the value 7 bits a byte, low bits first, the top bit marking that more follow.</summary>
		public void Write7BitEncoded(ulong value) => BinaryExtensions.Write7BitEncoded(this, value);

		protected override void Dispose(bool disposing)
		{
			// The target belongs to the caller: only detach from it.
			TargetStream = null;
		}
	}
}
