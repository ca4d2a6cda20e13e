/*
 * Represents a disconnection as a sync message that only moves through the local processing queue,
 * never over the wire, so both of its serialization hooks throw.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.IO;

namespace FenrefenEngine
{
    /// <summary>
    /// A sync message that only exists locally, to help handle disconnections
    /// </summary>
    public class DisconnectMessage : SyncMessage
	{
        /// <summary>
        /// Both ticks are zero because the message carries no world state.
        /// </summary>
        public DisconnectMessage(IConnection sender) : base(0, 0, sender)
		{
		}

		public override bool ShouldCompress => false;
		public override bool Reliable => true;
		public override MessageType SyncMessageType => MessageType.Disconnect;

		/// <summary>
		/// SyncMessage.Encode or Decode on this type throws NotSupportedException.
		/// </summary>
		protected override void DecodeData(BinaryReader reader) => throw new NotSupportedException("DisconnectMessage is only used locally in the processing queue");
		protected override void EncodeData(BinaryWriter writer) => throw new NotSupportedException("DisconnectMessage is only used locally in the processing queue");
	}
}
