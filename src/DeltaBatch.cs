using Elements.Core;
using System.Runtime;

namespace FenrefenEngine
{
    /// <summary>
    /// DEalt batch, which contains deltas that update the previous state to the new state
    /// </summary>
    public class DeltaBatch : BinaryMessageBatch
	{
		public override MessageType SyncMessageType => MessageType.Delta;
		public override bool Reliable => true;

		/// <summary>
		/// Decode constructs delta batches without copyData.
		/// </summary>
		public DeltaBatch(ulong hostTick, ulong selfTick, IConnection sender = null, DeltaBatch copyData = null) : base(hostTick, selfTick, sender, copyData) { }
	}

	/// <summary>
	/// A single message encapsulating once change to the record indentified by the record id in the <see cref="DeltaBatch"/> context
	/// </summary>
	public struct DeltaMessage
	{
		/// <summary>
		/// The batch this sync message belongs to
		/// </summary>
		public DeltaBatch Batch
		{
			get; private set;
		}

		/// <summary>
		/// The record this message targets
		/// </summary>
		public DataRecord Record
		{
			get; private set;
		}

		/// <summary>
		/// Constructs the delta message
		/// </summary>
		/// <param name="batch">Batch this message belongs to</param>
		/// <param name="record">Record the change targets</param>
		public DeltaMessage(DeltaBatch batch, DataRecord record)
		{
			Batch = batch;
			Record = record;
		}
	}
}
