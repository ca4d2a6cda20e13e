using Elements.Core;
using System;
using System.IO;

namespace FenrefenEngine
{
    /// <summary>
    /// A sync message carrying the stream values one user's machine sent for one stream group: the
    /// continuous data (poses, audio, ...) that goes without confirmation. Synchronous ones are
    /// applied in the sync loop, asynchronous ones as they arrive.
    /// </summary>
    public class StreamMessage : SyncMessage
    {
        /// <summary>
        /// A message received longer ago than this is dropped rather than applied.
        /// </summary>
        public const double MAX_AGE_SECONDS = 4.0;

        private RecyclableMemoryStream _data;

        /// <summary>
        /// The user whose streams the data belongs to
        /// </summary>
        public RefID UserID { get; private set; }

        /// <summary>
        /// The stream configuration version of the group the data was written under
        /// </summary>
        public uint StreamStateVersion { get; private set; }

        /// <summary>
        /// The sender's world time when the data was written
        /// </summary>
        public double StreamTime { get; private set; }

        /// <summary>
        /// Index of the stream group; ushort.MaxValue marks a keep-alive that only carries time
        /// </summary>
        public ushort StreamGroup { get; private set; }

        /// <summary>
        /// Whether the message is decoded as it arrives instead of in the sync loop
        /// </summary>
        public bool IsAsynchronous { get; private set; }

        /// <summary>
        /// Whether the message came in too long ago to be worth applying
        /// </summary>
        public bool IsOutdated => SecondsSinceReceived > MAX_AGE_SECONDS;

        public override MessageType SyncMessageType => IsAsynchronous ? MessageType.AsyncStream : MessageType.Stream;
        public override bool Reliable => false;
        public override bool ShouldCompress => false;

        /// <summary>
        /// Constructor for deserializing
        /// </summary>
        public StreamMessage(ulong hostTick, ulong selfTick, IConnection sender, bool isAsynchronous) : base(hostTick, selfTick, sender)
        {
            IsAsynchronous = isAsynchronous;
        }

        /// <summary>
        /// Constructor for a message written on this machine; the message takes over the data
        /// stream.
        /// </summary>
        public StreamMessage(RefID userID, uint configurationVersion, double streamTime, ushort streamGroup, RecyclableMemoryStream data, ulong stateVersion, ulong syncTick, bool isAsynchronous = false) : base(stateVersion, syncTick, null)
        {
            UserID = userID;
            StreamStateVersion = configurationVersion;
            StreamTime = streamTime;
            StreamGroup = streamGroup;
            IsAsynchronous = isAsynchronous;
            _data = data;
        }

        /// <summary>
        /// A copy of a received message with its own data, for the authority to pass on to the
        /// other users.
        /// </summary>
        public StreamMessage(StreamMessage message) : base(message.SenderStateVersion, message.SenderSyncTick, null)
        {
            UserID = message.UserID;
            StreamStateVersion = message.StreamStateVersion;
            StreamTime = message.StreamTime;
            StreamGroup = message.StreamGroup;
            IsAsynchronous = message.IsAsynchronous;
            _data = (RecyclableMemoryStream)StreamManager.GetStream();
            _data.Write(message._data.GetBuffer(), 0, (int)message._data.Length);
        }

        /// <summary>
        /// The stream data, to be read from its start
        /// </summary>
        public System.IO.Stream GetData()
        {
            return new MemoryStream(_data.GetBuffer(), 0, (int)_data.Length, false);
        }

        protected override void EncodeData(BinaryWriter writer)
        {
            writer.Write7BitEncoded((ulong)UserID);
            writer.Write7BitEncoded(StreamStateVersion);
            writer.Write(StreamTime);
            writer.Write(StreamGroup);
            writer.Write7BitEncoded((ulong)_data.Length);
            writer.Write(_data.GetBuffer(), 0, (int)_data.Length);
        }

        protected override void DecodeData(BinaryReader reader)
        {
            UserID = new RefID(reader.Read7BitEncoded());
            StreamStateVersion = (uint)reader.Read7BitEncoded();
            StreamTime = reader.ReadDouble();
            StreamGroup = reader.ReadUInt16();
            int length = (int)reader.Read7BitEncoded();
            _data = (RecyclableMemoryStream)StreamManager.GetStream();
            _data.Write(reader.ReadBytes(length));
        }

        public override void Dispose()
        {
            _data?.Dispose();
            _data = null;
            base.Dispose();
        }

        public override string ToString()
        {
            return $"StreamMessage User: {UserID}, Group: {StreamGroup}, ConfigurationVersion: {StreamStateVersion}, Time: {StreamTime}, Async: {IsAsynchronous}, Size: {_data?.Length}";
        }
    }
}
