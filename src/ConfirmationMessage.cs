/*
 * Data records are collected in one pooled memory stream, with each record keeping the target
 * RefID, byte offset, length and validity or processed flags of its part. Writers call
 * BeginNewDataRecord, write to the returned writer, then call FinishDataRecord with the same id
 * before starting the next record. Records can be invalidated and then dropped by
 * RemoveInvalidRecords, which copies the valid bytes into a new stream. Encoding writes the sender
 * time, the delta-coded target ids, the 7-bit lengths and then the raw bytes, and decoding
 * rebuilds the offsets from those lengths. ConfirmationMessage adds its confirm time in front of
 * this payload.
 */
using System;
using System.IO;
using System.Linq;
using Elements.Core;
#nullable enable

namespace FenrefenEngine;

public abstract class BinaryMessageBatch : SyncMessage
{
	/// <summary>
	/// ShouldCompress compares this against the buffered record bytes only, not the header written
	/// by EncodeData.
	/// </summary>
	private const int COMPRESSION_THRESHOLD = 150;

	private BinaryReaderX? reader;
	private BinaryWriterX? writer;
	private RecyclableMemoryStream? memoryStream;
	private RawValueList<DataRecord>? dataRecords;
	/// <summary>
	/// Nullable so that SetSenderTime can assign it only once; SenderTime throws until it is set.
	/// </summary>
	private double? _senderTime;

	public double SenderTime
	{
		get
		{
			if (!_senderTime.HasValue)
				throw new Exception("Message doesn't contain sender time!");
			return _senderTime.Value;
		}
	}

	/// <summary>
	/// Each instance borrows its own record list and stream, and the writer and reader are both
	/// bound to that stream. With copyData, the records are copied first and then its bytes are
	/// written into the fresh stream, so the copied offsets point at the same bytes.
	/// </summary>
	public BinaryMessageBatch(ulong hostTick, ulong selfTick, IConnection? sender, BinaryMessageBatch? copyData = null)
		: base(hostTick, selfTick, sender)
	{
		dataRecords = Pool.BorrowRawValueList<DataRecord>();
		memoryStream = (RecyclableMemoryStream)StreamManager.GetStream();
		writer = Pool.BorrowBinaryWriter(memoryStream);
		reader = Pool.BorrowBinaryReader(memoryStream);

		if (copyData != null)
		{
			dataRecords.AddRange(copyData.dataRecords);
			
			// We can't take any shortcuts here - we can't share the same memory streams for both messages,
			// since they can have different DataRecord offsets or have some of the DataRecords invalidated.
			copyData.memoryStream.WriteTo(memoryStream);
		}
	}

	/// <summary>
	/// DecodeData calls this, so a decoded message cannot have its sender time set again.
	/// </summary>
	public void SetSenderTime(double time)
	{
		if (_senderTime.HasValue)
			throw new Exception("Sender time is already set");
		_senderTime = time;
	}

	/// <summary>
	/// Reports -1 after Dispose has nulled the list.
	/// </summary>
	public int DataRecordCount => dataRecords?.Count ?? -1;

	/// <summary>
	/// The record's offset is the current stream position and its length is -1 until it is
	/// finished. Because all records share the writer, their bytes must be written one record at a
	/// time.
	/// </summary>
	public BinaryWriter BeginNewDataRecord(RefID targetId)
	{
		if (targetId.IsLocalID)
			throw new InvalidOperationException($"Cannot encode local reference id: {targetId}");
		var record = new DataRecord(targetId, (int)memoryStream.Position, -1);
		dataRecords.Add(in record);
		return writer;
	}

	public void FinishDataRecord(RefID targetId)
	{
		// Only the last record can be finished, and it must still be open with the same id.
		// Example: begun at position 40, after 12 bytes the length becomes 52 - 40 = 12.
		var lastRecord = dataRecords[^1];
		if (lastRecord.length != -1 || lastRecord.targetID != targetId)
			throw new Exception("Finishing invalid data record!");
		lastRecord.length = (int)memoryStream.Position - lastRecord.offset;
		// DataRecord is a struct, so the changed copy has to be stored back; the same holds for
		// the other record setters.
		dataRecords[^1] = lastRecord;
	}

	public DataRecord GetDataRecord(int index) => dataRecords[index];
		
	public bool IsProcessed(int index) => dataRecords[index].processed;

	public int FindDataRecordIndex(RefID targetId) => dataRecords.FindIndex(r => r.targetID == targetId);
	
	/// <summary>
	/// Conflict records are reported by GetConflictingDataRecords, and both Conflict and Ignore
	/// records are dropped by RemoveInvalidRecords.
	/// </summary>
	public void InvalidateDataRecord(int index, bool conflict)
	{
		var record = dataRecords[index];
		record.validity = conflict ? MessageValidity.Conflict : MessageValidity.Ignore;
		dataRecords[index] = record;
	}

	public void MarkDataRecordAsProcessed(int index)
	{
		var record = dataRecords[index];
		record.processed = true;
		dataRecords[index] = record;
	}

	public void RemoveInvalidRecords()
	{
		// Nothing is rebuilt when every record is still valid.
		if (dataRecords.Any(r => r.validity != MessageValidity.Valid))
		{
			RawValueList<DataRecord> newRecords = Pool.BorrowRawValueList<DataRecord>();
			RecyclableMemoryStream newMemoryStream = (RecyclableMemoryStream)StreamManager.GetStream();
			foreach (var record in dataRecords)
			{
				if (record.validity == MessageValidity.Valid)
				{
					// Offsets are packed again. Example: records (0,10), (10,5), (15,8) with the
					// middle one invalid become (0,10) and (10,8).
					newRecords.Add(new DataRecord(record.targetID, (int)newMemoryStream.Position, record.length));
					memoryStream.Seek(record.offset, SeekOrigin.Begin);
					// Seek sets the source position, and then length bytes are copied from there.
					newMemoryStream.WriteFrom(memoryStream, record.length);
				}
			}
			
			memoryStream.Dispose();
			Pool.Return(ref dataRecords);
			memoryStream = newMemoryStream;
			dataRecords = newRecords;
			// The pooled writer and reader still refer to the disposed stream, so they are
			// rebound.
			writer.TargetStream = memoryStream;
			reader.TargetStream = memoryStream;
		}
	}

	/// <summary>
	/// The shared reader is not limited to the record's length, so it can read on into the next
	/// record's bytes.
	/// </summary>
	public BinaryReaderX SeekDataRecord(int index)
	{
		var record = dataRecords[index];
		memoryStream.Seek(record.offset, SeekOrigin.Begin);
		return reader;
	}

	/// <summary>
	/// Appends to the caller's list without clearing it and returns only the number it added.
	/// </summary>
	public int GetConflictingDataRecords(RawValueList<RefID> ids)
	{
		int count = 0;
		foreach (var r in dataRecords)
		{
			var record = r;
			if (record.validity == MessageValidity.Conflict)
			{
				ids.Add(record.targetID);
				count++;
			}
		}
		return count;
	}

	public override bool ShouldCompress => memoryStream.Length >= COMPRESSION_THRESHOLD;

	/// <summary>
	/// Throws if the sender time was never set or if any record is still open.
	/// </summary>
	protected override void EncodeData(BinaryWriter writer)
	{
		writer.Write(SenderTime);
		
		RawValueList<ulong> mappedTargets = Pool.BorrowRawValueList<ulong>();
		foreach (var r in dataRecords)
			mappedTargets.Add((ulong)r.targetID);
		DataCoding.WriteDeltaCodedSequence(writer, mappedTargets);
		Pool.Return(ref mappedTargets);
		
		foreach (var r in dataRecords)
		{
			if (r.length < 0)
				throw new Exception("Unfinished data record");
			writer.Write7BitEncoded((ulong)r.length);
		}

		// GetBuffer can be longer than the data, so only Length bytes are written.
		byte[] buffer = memoryStream.GetBuffer();
		writer.BaseStream.Write(buffer, 0, (int)memoryStream.Length);
	}

	/// <summary>
	/// Offsets are running sums of the lengths. Example: lengths 4, 7, 2 give offsets 0, 4, 11 and
	/// 13 bytes in all.
	/// </summary>
	protected override void DecodeData(BinaryReader reader)
	{
		SetSenderTime(reader.ReadDouble());
		
		RawValueList<ulong> targets = Pool.BorrowRawValueList<ulong>();
		DataCoding.ReadDeltaCodedSequence(reader, targets);
		var offset = 0;
		for (var i = 0; i < targets.Count; i++)
		{
			ulong encodedLength = reader.Read7BitEncoded();
			// Keeps offset + length within int range so the cast below cannot overflow, and
			// returns the pooled list before throwing.
			if (encodedLength > (ulong)(int.MaxValue - offset))
			{
				Pool.Return(ref targets);
				throw new InvalidDataException("Data record length is out of range");
			}
			int length = (int)encodedLength;

			var r = new DataRecord((RefID)targets[i], offset, length);
			offset += length;
			dataRecords.Add(ref r);
		}

		Pool.Return(ref targets);
		var baseStream = reader.BaseStream;
		// The size check is possible only on seekable streams; otherwise WriteFrom reads whatever
		// is available.
		if (baseStream.CanSeek && offset > baseStream.Length - baseStream.Position)
			throw new InvalidDataException("Data records exceed the message size");
		memoryStream.WriteFrom(baseStream, offset);
	}

	/// <summary>
	/// Pooled objects are returned and the fields are nulled, so later record calls on this
	/// instance fail.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
		Pool.Return(ref reader);
		Pool.Return(ref writer);
		memoryStream.Dispose();
		Pool.Return(ref dataRecords);
		dataRecords = null;
		reader = null;
		writer = null;
		memoryStream = null;
	}

	public override string ToString()
	{
		string str = base.ToString();
		return str + $", DataRecordCount: {DataRecordCount}, DataBytes: {memoryStream?.Length}";
	}
}

/// <summary>
/// One payload in a batch: offset and length are byte positions in the batch stream, and length is
/// -1 while the record is open.
/// </summary>
public struct DataRecord
{
	public RefID targetID;
	public int offset;
	public int length;
	public MessageValidity validity;
	public bool processed;

	public DataRecord(RefID targetID, int offset, int length, MessageValidity validity = MessageValidity.Valid)
	{
		this.targetID = targetID;
		this.offset = offset;
		this.length = length;
		this.validity = validity;
		this.processed = false;
	}
}

public class ConfirmationMessage : BinaryMessageBatch
{
	public ulong ConfirmTime { get; private set; }

	public override bool Reliable => true;

	public override MessageType SyncMessageType => MessageType.Confirmation;

	/// <summary>
	/// Used before decoding: ConfirmTime stays 0 until DecodeData reads it.
	/// </summary>
	public ConfirmationMessage(ulong hostTick, ulong selfTick, IConnection sender)
		: base(hostTick, selfTick, sender)
	{
	}

	public ConfirmationMessage(ulong confirmTime, ulong hostTime, ulong selfTime, IConnection? sender = null)
		: base(hostTime, selfTime, sender)
	{
		ConfirmTime = confirmTime;
	}

	protected override void EncodeData(BinaryWriter writer)
	{
		// The confirm time goes in front of the base payload, and DecodeData reads it in the same
		// order.
		writer.Write7BitEncoded(ConfirmTime);
		base.EncodeData(writer);
	}

	protected override void DecodeData(BinaryReader reader)
	{
		ConfirmTime = reader.Read7BitEncoded();
		base.DecodeData(reader);
	}
}
