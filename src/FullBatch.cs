using Elements.Core;

namespace FenrefenEngine
{
    /// <summary>
    /// A full batch of data records, can be initial state or a full sync operation (for when there is too many changes and the data graph needs to be resynced)
    /// </summary>
    public class FullBatch : BinaryMessageBatch
    {
        public bool IsInitialState { get; private set; }

        /// <summary>
        /// The initial-state flag travels only in the message type, which is how Decode recovers
        /// it.
        /// </summary>
        public override MessageType SyncMessageType => IsInitialState ? MessageType.FullInitialState : MessageType.Full;
        public override bool Reliable => true;
        public override bool Background => false;

        /// <summary>
        /// Unlike DeltaBatch, a full batch never copies data from another batch.
        /// </summary>
        public FullBatch(ulong hostTick, ulong selfTick, bool isInitialState, IConnection sender = null) : base(hostTick, selfTick, sender, null)
        {
            IsInitialState = isInitialState;
        }
    }
}
