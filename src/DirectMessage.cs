using Elements.Core;

namespace FenrefenEngine
{
    /// <summary>
    /// A direct sync message, i.e. message sent directly to a piece of code running on a specific machine that can handle it.
    /// </summary>
    public class DirectMessage : SyncMessage
	{
		public override MessageType SyncMessageType => MessageType.Direct;

		public override bool Reliable => true;

		/// <summary>
		/// The binary payload of the message. Not compressed.
		/// </summary>
		public byte[] BinaryPayload { get; set; }

		/// <summary>
		/// The target handler for this sync message
		/// </summary>
		public RefID TargetHandler { get; private set; }

		public override bool ShouldCompress => false;

		/// <summary>
		/// Used when decoding; TargetHandler stays default until DecodeData reads it.
		/// </summary>
		public DirectMessage(ulong hostTick, ulong selfTick, IConnection sender) : base(hostTick, selfTick, sender)
		{
		}

		public DirectMessage(RefID target, ulong hostTick, ulong selfTick, IConnection sender) : base(hostTick, selfTick, sender)
		{
			TargetHandler = target;
		}

		protected override void EncodeData(System.IO.BinaryWriter writer)
		{
			// Wire layout is the target RefID, a 7-bit length, then the raw bytes. BinaryPayload
			// must be non-null; an empty array writes length 0.
			writer.Write(TargetHandler);
			writer.Write7BitEncoded((ulong)BinaryPayload.Length);
			writer.Write(BinaryPayload);
		}

		protected override void DecodeData(System.IO.BinaryReader reader)
		{
			TargetHandler = reader.ReadRefID();
			BinaryPayload = ReadPayload(reader);
		}

		/// <summary>
		/// Rejects lengths above int.MaxValue. On a seekable stream it returns at most the bytes
		/// left; otherwise it reads 81920-byte chunks until the length is met or the stream ends.
		/// </summary>
		private static byte[] ReadPayload(System.IO.BinaryReader reader)
		{
			ulong length = reader.Read7BitEncoded();
			if (length > int.MaxValue)
				throw new System.IO.InvalidDataException("Payload length out of range: " + length);
			var stream = reader.BaseStream;
			if (stream.CanSeek)
				return reader.ReadBytes((int)System.Math.Min(length, (ulong)System.Math.Max(0L, stream.Length - stream.Position)));
			using var buffer = new System.IO.MemoryStream();
			int remaining = (int)length;
			while (remaining > 0)
			{
				byte[] chunk = reader.ReadBytes(System.Math.Min(remaining, 81920));
				if (chunk.Length == 0)
					break;
				buffer.Write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.ToArray();
		}
	}
}
