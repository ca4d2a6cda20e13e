using Elements.Core;
using SkyFrost.Base;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace FenrefenEngine
{
	/// <summary>
	/// A sync message that provides control over the syncing process, it's used mainly for connection, indexing, asset and session management
	/// </summary>
	public class ControlMessage : SyncMessage
	{
		/// <summary>
		/// The type of message this type is being interpretted as based on it's contents
		/// </summary>
		public enum Message
		{
			//Connection
			JoinRequest,
			JoinChallenge,
			JoinAuthenticate,
			JoinContactChallenge,
			JoinContactChallengeReady,
			JoinGrant,
			JoinRequestStartStreams,
			JoinReject,

			//Assets
			AssetRequest,
			AssetTransmissionStart,
			AssetChunk,
			AssetNextChunkRequest,
			AssetNotAvailable,
			AssetMetadataRequest,
			AssetMetadata,

			UNKNOWN
		}
		
		public override bool Reliable => true;
		
		/// <summary>
		/// Only asset chunks are marked background; every other control message, the join handshake
		/// included, is not.
		/// </summary>
		public override bool Background
		{
			get
			{
				switch (ControlMessageType)
				{
					case Message.AssetChunk:
						return true;
					default:
						return false;
				}
			}
		}
		
		public override MessageType SyncMessageType => MessageType.Control;
		public override bool ShouldCompress => false;
		/// <summary>
		/// Encode and decode both key off this, so the payload is written and read only for
		/// AssetChunk.
		/// </summary>
		public bool HasPayload => ControlMessageType == Message.AssetChunk;

		/// <summary>
		/// Type of the message
		/// </summary>
		public Message ControlMessageType
		{
			get; private set;
		}

		/// <summary>
		/// The data conatined within the message
		/// </summary>
		public DataTreeDictionary Data
		{
			get; private set;
		}

		/// <summary>
		/// Binary payload of the message (if there is any <see cref="HasPayload"/>)
		/// </summary>
		public byte[] BinaryPayload
		{
			get; set;
		}
		
		/// <summary>
		/// Constructor for deserializing
		/// </summary>
		/// <param name="sender">Who is sending the message</param>
		public ControlMessage(IConnection sender) : base(0, 0, sender)
		{
			// Used when decoding: the type stays at its default (JoinRequest) until DecodeData
			// reads it, and the header ticks are discarded here.
			Data = new DataTreeDictionary();
		}
		
		/// <summary>
		/// Constructor for raw construction
		/// </summary>
		/// <param name="type">Type of the message</param>
		/// <param name="sender">Who is sending the message</param>
		public ControlMessage(Message type, IConnection sender = null) : this(sender)
		{
			ControlMessageType = type;
		}
		
		protected override void EncodeData(BinaryWriter writer)
		{
			writer.WriteEnumBinary(ControlMessageType);
			// Flush before the BSON is written directly to BaseStream, so the enum bytes are
			// already in the stream ahead of it.
			writer.Flush();
			Data.ToRawBSON(writer.BaseStream);
			if (HasPayload)
			{
				// BinaryPayload must be set for AssetChunk; a null payload throws here.
				writer.Write7BitEncoded((ulong)BinaryPayload.Length);
				writer.Write(BinaryPayload);
			}
		}

		protected override void DecodeData(BinaryReader reader)
		{
			ControlMessageType = reader.ReadEnumBinary<Message>();
			Data = DataTreeConverter.FromRawBSON(reader.BaseStream);
			if (HasPayload)
			{
				BinaryPayload = ReadPayload(reader);
			}
		}

		/// <summary>
		/// Rejects lengths above int.MaxValue. On a seekable stream it returns at most the bytes
		/// left, so a length of 1000 with 600 bytes remaining gives 600 bytes. Otherwise it reads
		/// 81920-byte chunks until the length is met or the stream ends.
		/// </summary>
		private static byte[] ReadPayload(BinaryReader reader)
		{
			ulong length = reader.Read7BitEncoded();
			if (length > int.MaxValue)
				throw new InvalidDataException("Payload length out of range: " + length);
			var stream = reader.BaseStream;
			if (stream.CanSeek)
				return reader.ReadBytes((int)Math.Min(length, (ulong)Math.Max(0L, stream.Length - stream.Position)));
			using var buffer = new MemoryStream();
			int remaining = (int)length;
			while (remaining > 0)
			{
				byte[] chunk = reader.ReadBytes(Math.Min(remaining, 81920));
				if (chunk.Length == 0)
					break;
				buffer.Write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.ToArray();
		}
	}
}
