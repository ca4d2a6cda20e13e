using Elements.Core;
using System;
using System.IO;

namespace FenrefenEngine
{
    /// <summary>
    /// A ping sync message used to verify the connection is still active, contains the time when ping was sent.
    /// </summary>
    public class PingMessage : SyncMessage
	{
		/// <summary>
		/// Is this a response?
		/// </summary>
		public bool Response
		{
			get; private set;
		}

		/// <summary>
		/// If this a response, this is the time of the original ping
		/// </summary>
		public DateTime Time
		{
			get; private set;
		}

		public override MessageType SyncMessageType => MessageType.Ping;
		public override bool Reliable => true;
		public override bool ShouldCompress => false;

		/// <summary>
		/// Marks this message as a response
		/// </summary>
		public void MarkResponse()
		{
			Response = true;
		}

		/// <summary>
		/// Used when decoding; Time and Response are filled by DecodeData. Ping ticks are always
		/// zero.
		/// </summary>
		public PingMessage(IConnection sender) : base(0, 0, sender) { }
		public PingMessage(DateTime time, IConnection sender = null) : base(0, 0, sender) { Time = time; }

		/// <summary>
		/// Field order must match DecodeData: time first, then the response flag.
		/// </summary>
		protected override void EncodeData(BinaryWriter writer)
		{
			writer.Write(Time);
			writer.Write(Response);
		}

		protected override void DecodeData(BinaryReader reader)
		{
			Time = reader.ReadDateTime();
			Response = reader.ReadBoolean();
		}
	}
}
