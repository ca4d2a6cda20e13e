using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;

namespace FenrefenEngine
{
    /// <summary>
    /// Base class for all sync messages in the system, 
    /// </summary>
    public abstract class SyncMessage : IDisposable
    {
        /// <summary>
        /// Shared by every message for encode streams and for LZ4 buffers.
        /// </summary>
        public static readonly RecyclableMemoryStreamManager StreamManager = new RecyclableMemoryStreamManager(512, 1024 * 256, 10 * 1024 * 1024);

        protected static readonly LZ4BufferAllocator _lz4BufferAllocator = new LZ4BufferAllocator();
        /// <summary>
        /// LZ4 buffers are borrowed from the stream manager's large-buffer pool and returned to it.
        /// </summary>
        protected class LZ4BufferAllocator : LZ4.IBufferAllocator
        {
            public byte[] GetBuffer(int minSize)
            {
                return StreamManager.GetLargeBuffer(minSize);
            }

            public void ReturnBuffer(byte[] buffer)
            {
                StreamManager.ReturnLargeBuffer(buffer);
            }
        }

        /// <summary>
        /// The type of this sync message
        /// </summary>
        public abstract MessageType SyncMessageType { get; }

        /// <summary>
        /// Whether this message requires reliable execution (TCP) and will wait untill a response arrives from the other side until next sync message can be accessed
        /// </summary>
        public abstract bool Reliable { get; }

        /// <summary>
        /// Whether this message should be compressed before sending
        /// </summary>
        public abstract bool ShouldCompress { get; }

        /// <summary>
        /// The world host's state version before this message was sent
        /// </summary>
        public ulong SenderStateVersion
        {
            get; private set;
        }

        /// <summary>
        /// The sender's sync tick when this message was sent
        /// </summary>
        public ulong SenderSyncTick
        {
            get; private set;
        }

        /// <summary>
        /// Connection the message was received on
        /// </summary>
        public IConnection Sender
        {
            get; private set;
        }

        /// <summary>
        /// User associated with this message, only is available if the user is already confirmed and logged into the session
        /// </summary>
        public User SenderUser
        {
            get; private set;
        }

        /// <summary>
        /// Target user of this message -- only relevant for outgoing messages
        /// </summary>
        private List<IConnection> _targets;

        /// <summary>
        /// The size of encoded message in bytes
        /// </summary>
        public int EncodedSize
        {
            get; private set;
        }

        /// <summary>
        /// Target connections of the message.
        /// </summary>
        public List<IConnection> Targets => _targets;

        /// <summary>
        /// Whether messages of this type should be handled in the "background"
        /// </summary>
        public virtual bool Background => false;

        /// <summary>
        /// Perform the encoding
        /// </summary>
        /// <param name="writer"></param>
        protected abstract void EncodeData(BinaryWriter writer);

        /// <summary>
        /// Perform the decoding
        /// </summary>
        /// <param name="reader"></param>
        protected abstract void DecodeData(BinaryReader reader);

        /// <summary>
        /// Time at which the message was received
        /// </summary>
        public DateTime ReceiveTime
        {
            get; private set;
        }

        /// <summary>
        /// Seconds since this message was received. Used for latency measurements.
        /// </summary>
        public float SecondsSinceReceived => (float)(DateTime.UtcNow - ReceiveTime).TotalSeconds;

        /// <summary>
        /// Whether this message has been disposed
        /// </summary>
        protected bool isDiposed;

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="hostTick">The world host's state version before the message was sent</param>
        /// <param name="selfTick">Sender's sync tick when the message was sent</param>
        /// <param name="sender">The connection the message is being received from</param>
        public SyncMessage(ulong hostTick, ulong selfTick, IConnection sender)
        {
            SenderStateVersion = hostTick;
            SenderSyncTick = selfTick;
            Sender = sender;
            ReceiveTime = DateTime.UtcNow;
            // The targets list is pooled and returned in Dispose, so each message must be disposed
            // exactly once.
            _targets = Pool.BorrowList<IConnection>();
        }

        /// <summary>
        /// Links the sender <see cref="User"/> to this message
        /// </summary>
        /// <param name="user">The user to link to</param>
        public void LinkSenderUser(User user) => SenderUser = user;

        /// <summary>
        /// Encodes this message into a raw outwards bound message, used when sending the message to other clients
        /// </summary>
        /// <returns>The raw outward bound message</returns>
        public RawOutMessage Encode()
        {
            // Layout is one kind byte, a 7-bit host state version, a 7-bit sync tick, then the
            // body. Only the body goes through LZ4; the header is never compressed.
            var raw = new RawOutMessage();

            raw.UseReliable = Reliable;
            raw.Background = Background;

            var stream = StreamManager.GetStream();
            var writer = Pool.BorrowBinaryWriter(stream);

            // Encode the message
            byte messageKind = (byte)SyncMessageType;
            // The high bit flags compression, so MessageType values must stay within 0..127. For
            // example, type 5 compressed is written as 0x85.
            if (ShouldCompress)
                messageKind |= 0x80;
            writer.Write(messageKind);
            writer.Write7BitEncoded(SenderStateVersion);
            writer.Write7BitEncoded(SenderSyncTick);

            LZ4.LZ4Stream lz4Stream = null;
            if (ShouldCompress)
            {
                // IsolateInnerStream keeps the pooled stream open when the LZ4 stream is disposed.
                // Flags and block size must match the decode side.
                lz4Stream = new LZ4.LZ4Stream(stream,
                    LZ4.LZ4StreamMode.Write,
                    LZ4.LZ4StreamFlags.IsolateInnerStream | LZ4.LZ4StreamFlags.HighCompression,
                    1024 * 1024,
                    _lz4BufferAllocator);
                writer.TargetStream = lz4Stream;
            }

            EncodeData(writer);

            // The LZ4 stream is disposed before the length is read, so its last block is written
            // into the stream.
            Pool.Return(ref writer);
            lz4Stream?.Dispose();

            // The pooled stream goes to the raw message and is not disposed here.
            raw.Data = stream;
            // This includes the uncompressed header plus the compressed body.
            EncodedSize = (int)stream.Length;

            foreach (var c in Targets)
            {
                raw.Targets.Add(c);
            }

            return raw;
        }

        /// <summary>
        /// Decodes an inward bound raw message into a sync message
        /// </summary>
        /// <param name="raw">The incoming message to decode</param>
        /// <returns>Decoded sync message</returns>
        public static SyncMessage Decode(RawInMessage raw)
        {
            // Bytes before raw.Offset are skipped.
            var stream = new MemoryStream(raw.Data);
            stream.Seek(raw.Offset, SeekOrigin.Begin);
            var reader = Pool.BorrowBinaryReader(stream);

            // Decode the message
            byte messageKind = reader.ReadByte();
            bool isCompressed = (messageKind & 0x80) != 0;
            // Masking off the compression bit recovers the type.
            MessageType messageType = (MessageType)(byte)(messageKind & (byte)0x7F);
            // Ticks are read for every type, but the control and ping constructors discard them.
            ulong hostTick = reader.Read7BitEncoded();
            ulong selfTick = reader.Read7BitEncoded();

            LZ4.LZ4Stream lz4Stream = null;
            if (isCompressed)
            {
                lz4Stream = new LZ4.LZ4Stream(stream,
                    LZ4.LZ4StreamMode.Read,
                    LZ4.LZ4StreamFlags.IsolateInnerStream | LZ4.LZ4StreamFlags.HighCompression,
                    1024 * 1024,
                    _lz4BufferAllocator);
                reader.TargetStream = lz4Stream;
            }

            SyncMessage msg;

            // Disconnect has no case here because it only exists locally.
            switch (messageType)
            {
                case MessageType.Delta:
                    msg = new DeltaBatch(hostTick, selfTick, raw.Sender);
                    break;

                case MessageType.FullInitialState:
                case MessageType.Full:
                    msg = new FullBatch(hostTick, selfTick, messageType == MessageType.FullInitialState, raw.Sender);
                    break;

                case MessageType.Confirmation:
                    msg = new ConfirmationMessage(hostTick, selfTick, raw.Sender);
                    break;

                case MessageType.Control:
                    msg = new ControlMessage(raw.Sender);
                    break;

                case MessageType.Stream:
                case MessageType.AsyncStream:
                    msg = new StreamMessage(hostTick, selfTick, raw.Sender, messageType == MessageType.AsyncStream);
                    break;

                case MessageType.Ping:
                    msg = new PingMessage(raw.Sender);
                    break;

                case MessageType.Direct:
                    msg = new DirectMessage(hostTick, selfTick, raw.Sender);
                    break;

                // Best effort: the raw buffer is dumped to a temp file. Any failure is swallowed,
                // leaving a null path in the exception text.
                default:
                    string filepath = null;
                    try
                    {
                        filepath = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                        File.WriteAllBytes(filepath, raw.Data);
                    }
                    catch
                    {
                    }
                    throw new Exception("Invalid Sync Message Type: " + messageType + ", Data Dumped to: " + filepath);
            }

            // This replaces the constructor's UtcNow with the time the raw message was received.
            msg.ReceiveTime = raw.ReceiveTime;

            msg.DecodeData(reader);
            // This is the whole raw buffer length, including bytes before Offset, and the
            // compressed size if compressed.
            msg.EncodedSize = raw.Data.Length;
            Pool.Return(ref reader);
            lz4Stream?.Dispose();

            return msg;
        }

        /// <summary>
        /// Disposes this message and return pooled resources.
        /// If finalizer is hit, it means dispose wasn't being called somewhere which will require fixing
        /// </summary>
        public virtual void Dispose()
        {
            // A second Dispose throws rather than doing nothing. Overrides need to call this so
            // the targets list is returned.
            if (isDiposed) throw new Exception("SyncMessage already disposed");
            Pool.Return(ref _targets);
            isDiposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose was never called. It logs a warning and then disposes.
        /// </summary>
        ~SyncMessage()
        {
            if (!isDiposed)
            {
                UniLog.Warning("UNDISPOSED: " + this, stackTrace: false);
                Dispose();
            }
        }

        public override string ToString()
        {
            return $"SyncMessage: {SyncMessageType}, SenderStateVersion: {SenderStateVersion}, SenderSyncTick: {SenderSyncTick}, " +
                $"SenderUser: {SenderUser?.ToString()}, Targets.Count: {Targets?.Count}";
        }
    }
}
