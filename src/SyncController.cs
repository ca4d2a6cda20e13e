/*
 * Tracks sync elements that changed since the last send, encodes them as delta batches, encodes
 * full-state batches, checks and decodes incoming batches, and packs and unpacks stream data.
 * Elements register through AddDirtySyncElement. CollectDeltaMessages then writes one record per
 * element in ascending reference ID order and empties the list. Registering while a collection is
 * running throws. Incoming delta batches are checked by ValidateDeltaMessages, where cross-record
 * rules can invalidate whole groups of records. GatherStreams and ApplyStreams use one layout per
 * stream group: implicit streams first, then a delta-coded ID list, then the explicit streams'
 * payloads. Async stream messages carry one stream each, prefixed by its ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public class SyncController : IDisposable
{
	public Engine Engine => World.Engine;

	public World World { get; private set; }

	public ReferenceController ReferenceController { get; private set; }

	/// <summary>
	/// Set to the stream whose Decode is running inside ApplyStreams, and reset to null after each
	/// successful decode.
	/// </summary>
	public IStream CurrentlyDecodingStream { get; private set; }

	/// <summary>
	/// Same half-second value as the authority keep-alive threshold tested in GatherStreams.
	/// </summary>
	public const float MAX_STREAM_PACKET_INTERVAL = 0.5f;

	private List<SyncElement> _dirtySyncElements = new List<SyncElement>();

	/// <summary>
	/// Cached so every Sort call reuses one delegate instance.
	/// </summary>
	private static Comparison<SyncElement> _compareSyncElements = CompareSyncElements;

	/// <summary>
	/// True only while CollectDeltaMessages runs, so AddDirtySyncElement cannot change the list
	/// being iterated; volatile makes the latest value visible to other threads.
	/// </summary>
	private volatile bool _collectingDeltaMessages;

	/// <summary>
	/// Time of the last stream message sent by GatherStreams or AsyncStreamEncode; an authority
	/// sends a keep-alive once 0.5 s pass without one.
	/// </summary>
	private DateTime _lastStreamMessageTime;

	public SyncController(World owner)
	{
		World = owner;
		ReferenceController = owner.ReferenceController;
	}

	public void Dispose()
	{
		World = null;
		ReferenceController = null;
		_dirtySyncElements.Clear();
	}

	/// <summary>
	/// The state check throws only when the world is not running and is not the authority, so an
	/// authority may register in any state. Duplicates are not filtered: each call adds another
	/// entry, and each entry is encoded in the next delta batch.
	/// </summary>
	public void AddDirtySyncElement(SyncElement element)
	{
		if (World.State != World.WorldState.Running && !World.IsAuthority)
		{
			throw new Exception("Cannot Process Dirty Elements when not Running");
		}
		if (_collectingDeltaMessages)
		{
			throw new Exception("Currently collecting delta messages, cannot register new sync element! SessionStage: " + World.Session.Sync.SyncLoopStage);
		}
		if (element.IsLocalElement)
		{
			throw new Exception("The element is local, cannot register as dirty! " + element);
		}
		_dirtySyncElements.Add(element);
	}

	/// <summary>
	/// Orders records by ascending reference ID, so the encoder and every consumer of the batch see
	/// the same order.
	/// </summary>
	private static int CompareSyncElements(SyncElement a, SyncElement b)
	{
		return a.ReferenceID.CompareTo(b.ReferenceID);
	}

	/// <summary>
	/// The batch is stamped with state version, sync tick and sender world time. Disposed elements
	/// write no record, but the list is still emptied.
	/// </summary>
	public DeltaBatch CollectDeltaMessages()
	{
		DeltaBatch batch = new DeltaBatch(World.StateVersion, World.SyncTick);
		batch.SetSenderTime(World.Time.WorldTime);
		_collectingDeltaMessages = true;
		// Dirty IDs 7, 3, 5 are written as records 3, 5, 7.
		_dirtySyncElements.Sort(_compareSyncElements);
		foreach (SyncElement syncElement in _dirtySyncElements)
		{
			if (!syncElement.IsDisposed)
			{
				BinaryWriter binaryWriter = batch.BeginNewDataRecord(syncElement.ReferenceID);
				syncElement.EncodeDelta(binaryWriter, batch);
				batch.FinishDataRecord(syncElement.ReferenceID);
			}
		}
		_dirtySyncElements.Clear();
		_collectingDeltaMessages = false;
		return batch;
	}

	/// <summary>
	/// Snapshots every non-local SyncElement known to the reference controller as an initial-state
	/// batch. The pooled list is returned once encoding finishes.
	/// </summary>
	public FullBatch EncodeFullBatch()
	{
		List<SyncElement> list = Pool.BorrowList<SyncElement>();
		foreach (KeyValuePair<RefID, IWorldElement> entry in ReferenceController.AllObjects)
		{
			if (!entry.Key.IsLocalID && entry.Value is SyncElement item)
			{
				list.Add(item);
			}
		}
		FullBatch result = EncodeFullBatch(list, isInitialState: true);
		Pool.Return(ref list);
		return result;
	}

	/// <summary>
	/// Sorts the caller's list in place. A local ID throws before anything is written for it. Any
	/// encode failure is rethrown wrapped with the element's type and text.
	/// </summary>
	public FullBatch EncodeFullBatch(List<SyncElement> elements, bool isInitialState = false)
	{
		FullBatch fullBatch = new FullBatch(World.StateVersion, World.SyncTick, isInitialState);
		fullBatch.SetSenderTime(World.Time.WorldTime);
		elements.Sort(_compareSyncElements);
		foreach (SyncElement item in elements)
		{
			if (item.ReferenceID.IsLocalID)
			{
				throw new InvalidOperationException($"Cannot encode local sync element: {item.ReferenceID}\n{item}");
			}
			try
			{
				BinaryWriter binaryWriter = fullBatch.BeginNewDataRecord(item.ReferenceID);
				item.EncodeFull(binaryWriter, fullBatch);
				fullBatch.FinishDataRecord(item.ReferenceID);
			}
			catch (Exception ex)
			{
				throw new Exception($"Exception encoding element of type {item.GetType()}:\n{item}", ex);
			}
		}
		return fullBatch;
	}

	/// <summary>
	/// Appends one full-state record for id to an existing batch. An unknown id throws, and a
	/// non-SyncElement target fails the cast.
	/// </summary>
	public void EncodeFull(RefID id, BinaryMessageBatch syncMessage)
	{
		BinaryWriter binaryWriter = syncMessage.BeginNewDataRecord(id);
		((SyncElement)ReferenceController.GetObjectOrThrow(in id)).EncodeFull(binaryWriter, syncMessage);
		syncMessage.FinishDataRecord(id);
	}

	/// <summary>
	/// Works in three passes. First, each record whose target is a known SyncElement validates
	/// itself; any rules it returns become a ValidationGroup. Second, each referenced ID is
	/// resolved to its record index once. Third, each group is checked. Failures are written into
	/// the batch, so a group checked later sees conflicts set by earlier failed groups.
	/// </summary>
	public void ValidateDeltaMessages(DeltaBatch batch)
	{
		ReferenceController referenceController = ReferenceController;
		List<ValidationGroup.Rule> list = Pool.BorrowList<ValidationGroup.Rule>();
		List<ValidationGroup> groups = Pool.BorrowList<ValidationGroup>();
		for (int i = 0; i < batch.DataRecordCount; i++)
		{
			DataRecord dataRecord = batch.GetDataRecord(i);
			if (!(referenceController.GetObjectOrNull(in dataRecord.targetID) is SyncElement syncElement))
			{
				continue;
			}
			BinaryReaderX reader = batch.SeekDataRecord(i);
			MessageValidity messageValidity = syncElement.Validate(batch, reader, list);
			if (messageValidity != MessageValidity.Valid)
			{
				// A non-valid result invalidates only this record; the conflict flag is set only
				// for Conflict.
				batch.InvalidateDataRecord(i, messageValidity == MessageValidity.Conflict);
			}
			if (list.Count > 0)
			{
				ValidationGroup validationGroup = Pool.Borrow<ValidationGroup>();
				validationGroup.Set(i, syncElement, list);
				groups.Add(validationGroup);
				// The rules list now belongs to the group, so a fresh one is borrowed; the last
				// unused list is returned at the end.
				list = Pool.BorrowList<ValidationGroup.Rule>();
			}
		}
		Dictionary<RefID, int> messageIndex = Pool.BorrowDictionary<RefID, int>();
		RawValueList<int> validationRecordIndices = Pool.BorrowRawValueList<int>();
		foreach (ValidationGroup item in groups)
		{
			foreach (ValidationGroup.Rule validationRule in item.ValidationRules)
			{
				RefID otherMessage = validationRule.OtherMessage;
				if (!messageIndex.ContainsKey(otherMessage))
				{
					messageIndex.Add(otherMessage, batch.FindDataRecordIndex(otherMessage));
				}
			}
		}
		foreach (ValidationGroup group in groups)
		{
			// A group starts failed if its own record was already marked as a conflict in the
			// first pass.
			bool groupFailed = batch.GetDataRecord(group.RequestingRecordIndex).validity == MessageValidity.Conflict;
			validationRecordIndices.Clear();
			foreach (ValidationGroup.Rule rule in group.ValidationRules)
			{
				int recordIndex = messageIndex[rule.OtherMessage];
				// The other record is absent from this batch; this fails the group only for rules
				// with MustExist.
				if (recordIndex < 0)
				{
					if (rule.MustExist)
					{
						groupFailed = true;
					}
					continue;
				}
				DataRecord otherRecord = batch.GetDataRecord(recordIndex);
				validationRecordIndices.Add(ref recordIndex);
				if (otherRecord.validity == MessageValidity.Conflict)
				{
					groupFailed = true;
				}
				if (rule.CustomValidation != null)
				{
					BinaryReaderX otherReader = batch.SeekDataRecord(recordIndex);
					if (!rule.CustomValidation(otherReader))
					{
						groupFailed = true;
					}
				}
			}
			if (!groupFailed)
			{
				continue;
			}
			// A failed group marks its own record and every found record it referenced as
			// conflicts, and invalidates their elements.
			batch.InvalidateDataRecord(group.RequestingRecordIndex, conflict: true);
			group.RequestingSyncElement.Invalidate();
			foreach (int dependentIndex in validationRecordIndices)
			{
				batch.InvalidateDataRecord(dependentIndex, conflict: true);
				DataRecord dependentRecord = batch.GetDataRecord(dependentIndex);
				(referenceController.GetObjectOrNull(in dependentRecord.targetID) as SyncElement)?.Invalidate();
			}
		}
		// Groups go back to the pool only after all checks, because their rules are read in the
		// third pass.
		foreach (ValidationGroup group in groups)
		{
			ValidationGroup obj = group;
			Pool.Return(ref obj);
		}
		Pool.Return(ref list);
		Pool.Return(ref groups);
		Pool.Return(ref messageIndex);
		Pool.Return(ref validationRecordIndices);
	}

	/// <summary>
	/// IDs that are unknown or are not sync elements are skipped.
	/// </summary>
	public void ApplyConfirmations(IEnumerable<RefID> ids, ulong confirmTime)
	{
		ReferenceController referenceController = ReferenceController;
		foreach (RefID id in ids)
		{
			(referenceController.GetObjectOrNull(in id) as SyncElement)?.Confirm(confirmTime);
		}
	}

	public bool DecodeDeltaMessage(int recordIndex, DeltaBatch batch)
	{
		return DecodeBinaryMessage(recordIndex, batch, isFull: false);
	}

	public bool DecodeFullMessage(int recordIndex, FullBatch batch)
	{
		return DecodeBinaryMessage(recordIndex, batch, isFull: true);
	}

	/// <summary>
	/// Corrections are decoded as full state, like full batches.
	/// </summary>
	public bool DecodeCorrection(int recordIndex, ConfirmationMessage batch)
	{
		return DecodeBinaryMessage(recordIndex, batch, isFull: true);
	}

	/// <summary>
	/// Returns false and leaves the record unused when its target is not a known SyncElement. A
	/// decode error is logged with the element's hierarchy and rethrown.
	/// </summary>
	private bool DecodeBinaryMessage(int recordIndex, BinaryMessageBatch message, bool isFull)
	{
		DataRecord dataRecord = message.GetDataRecord(recordIndex);
		if (ReferenceController.GetObjectOrNull(in dataRecord.targetID) is SyncElement syncElement)
		{
			BinaryReaderX reader = message.SeekDataRecord(recordIndex);
			try
			{
				if (!isFull)
				{
					syncElement.DecodeDelta(reader, message);
				}
				else
				{
					syncElement.DecodeFull(reader, message);
				}
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception in decoding element: " + syncElement.ParentHierarchyToString() + ".\n" + DebugManager.PreprocessException(ex), true);
				throw;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Builds at most one message per stream group of the local user. A group's message is added
	/// only if at least one stream is due; otherwise its buffer is disposed. With no group message,
	/// an authority sends an empty keep-alive once at least 0.5 s have passed since the last stream
	/// message.
	/// </summary>
	public void GatherStreams(List<StreamMessage> messages)
	{
		bool anyMessage = false;
		foreach (StreamGroup group in World.LocalUser.StreamGroupManager.Groups)
		{
			int streamCount = 0;
			RecyclableMemoryStream data;
			BitBinaryWriterX writer = Pool.BorrowBitBinaryWriter(new BitWriterStream(data = (RecyclableMemoryStream)(SyncMessage.StreamManager.GetStream())));
			foreach (Stream implicitStream in World.LocalUser.Streams)
			{
				if (implicitStream.Active && implicitStream.GroupIndex == group.GroupIndex && implicitStream.IsImplicitUpdatePoint(World.SyncTick))
				{
					implicitStream.Encode(writer);
					streamCount++;
				}
			}
			RawValueList<ulong> rawValueList = Pool.BorrowRawValueList<ulong>();
			List<Stream> list = Pool.BorrowList<Stream>();
			foreach (Stream explicitStream in World.LocalUser.Streams)
			{
				if (explicitStream.Active && explicitStream.GroupIndex == group.GroupIndex && explicitStream.IsExplicitUpdatePoint(World.SyncTick))
				{
					streamCount++;
					// IDs are collected first, so the list is written before the explicit payloads
					// and the reader knows which streams follow.
					ulong streamID = (ulong)explicitStream.ReferenceID;
					rawValueList.Add(ref streamID);
					list.Add(explicitStream);
				}
			}
			// Written even when empty, so ApplyStreams can always read the sequence after the
			// implicit streams.
			DataCoding.WriteDeltaCodedSequence(writer, rawValueList);
			Pool.Return(ref rawValueList);
			foreach (Stream item in list)
			{
				item.Encode(writer);
			}
			Pool.Return(ref list);
			Pool.Return(ref writer);
			if (streamCount > 0)
			{
				anyMessage = true;
				StreamMessage streamMessage = new StreamMessage(World.LocalUser.ReferenceID, group.LastConfigurationVersion, World.Time.WorldTime, group.GroupIndex, data, World.StateVersion, World.SyncTick);
				messages.Add(streamMessage);
			}
			else
			{
				((System.IO.Stream)data).Dispose();
			}
		}
		if (anyMessage)
		{
			_lastStreamMessageTime = DateTime.UtcNow;
		}
		else
		{
			if (!World.IsAuthority || !((DateTime.UtcNow - _lastStreamMessageTime).TotalSeconds >= 0.5))
			{
				return;
			}
			_lastStreamMessageTime = DateTime.UtcNow;
			RecyclableMemoryStream data = (RecyclableMemoryStream)(SyncMessage.StreamManager.GetStream());
			// Group ushort.MaxValue marks a keep-alive. ApplyStreams reads no payload from it but
			// still uses its time for host time sync.
			StreamMessage keepAliveMessage = new StreamMessage(World.LocalUser.ReferenceID, 0u, World.Time.RealWorldTime, ushort.MaxValue, data, World.StateVersion, World.SyncTick);
			messages.Add(keepAliveMessage);
		}
	}

	/// <summary>
	/// Sends one stream outside the group cycle. The payload is the stream's 7-bit encoded ID
	/// followed by its async data. The metadata is captured before encoding. Nothing is sent
	/// without a session or when the stream wrote nothing, and the buffer is then disposed.
	/// </summary>
	public void AsyncStreamEncode(Stream stream)
	{
		RecyclableMemoryStream data;
		BitBinaryWriterX writer = Pool.BorrowBitBinaryWriter(new BitWriterStream(data = (RecyclableMemoryStream)(SyncMessage.StreamManager.GetStream())));
		StreamGroup group = World.LocalUser.StreamGroupManager.GetGroup(stream.GroupIndex);
		RefID userID = World.LocalUser.ReferenceID;
		uint configurationVersion = group.LastConfigurationVersion;
		double realWorldTime = World.Time.RealWorldTime;
		ushort groupIndex = stream.GroupIndex;
		ulong stateVersion = World.StateVersion;
		ulong syncTick = World.SyncTick;
		writer.Write7BitEncoded((ulong)stream.ReferenceID);
		bool wroteData = stream.AsyncEncode(writer);
		if (World.Session != null && wroteData)
		{
			StreamMessage message = new StreamMessage(userID, configurationVersion, realWorldTime, groupIndex, data, stateVersion, syncTick, isAsynchronous: true);
			World.Session.Messages.Outgoing.EnqueueStreamMessage(message, true);
			_lastStreamMessageTime = DateTime.UtcNow;
		}
		else
		{
			((System.IO.Stream)data).Dispose();
		}
	}

	/// <summary>
	/// Ownership of the message passes to the stream only when AsyncDecodeAndDispose returns
	/// normally. Every other path, including early returns and decode errors, disposes the reader's
	/// stream and the message in the finally block. Host messages schedule time sync even when the
	/// configuration version does not match.
	/// </summary>
	public void AsyncStreamDecodeAndDispose(StreamMessage message)
	{
		bool handedOff = false;
		BitBinaryReaderX reader = null;
		try
		{
			if (!message.IsAsynchronous)
			{
				throw new InvalidOperationException("StreamMessage is synchronous, expecting asynchronous");
			}
			User user = World.TryGetUser(message.UserID);
			if (user == null)
			{
				return;
			}
			if (user.IsHost)
			{
				World.Session.Sync.ScheduleSyncWorldTime(message);
			}
			if (user.StreamConfigurationVersion != message.StreamStateVersion)
			{
				return;
			}
			reader = Pool.BorrowBitBinaryReader(new BitReaderStream(message.GetData()));
			ulong streamID = reader.Read7BitEncoded();
			IStream stream = user.GetStream((RefID)streamID);
			// Drops the message unless the stream found has exactly the encoded ID.
			if (stream == null || stream.ReferenceID != (RefID)streamID)
			{
				return;
			}
			try
			{
				stream.AsyncDecodeAndDispose(reader, message);
				handedOff = true;
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception running AsyncDecode on a stream: {stream}\nStreamID: {(RefID)streamID}\n{ex}", false);
			}
		}
		finally
		{
			if (!handedOff)
			{
				(reader?.BaseStream)?.Dispose();
				message.Dispose();
			}
		}
	}

	/// <summary>
	/// Must read in the same order GatherStreams wrote: implicit streams, the ID sequence, then the
	/// explicit payloads. Both sides rely on iterating the user's streams in the same order.
	/// </summary>
	public void ApplyStreams(StreamMessage message)
	{
		if (message.IsAsynchronous)
		{
			throw new InvalidOperationException("StreamMessage is asynchronous, expecting synchronous");
		}
		// Messages more than 4 s behind local world time are dropped; stream time 100 against
		// world time 105 gives -5, so it is ignored.
		if (message.StreamTime - World.Time.WorldTime < -4.0)
		{
			return;
		}
		User user = World.TryGetUser(message.UserID);
		if (user != null)
		{
			if (user.IsHost)
			{
				World.Time.SyncWorldTime(message.StreamTime, message.SecondsSinceReceived);
			}
			if (message.StreamGroup != ushort.MaxValue && user.StreamConfigurationVersion == message.StreamStateVersion)
			{
				BitReaderStream input = new BitReaderStream(message.GetData());
				BitBinaryReaderX reader = Pool.BorrowBitBinaryReader(input);
				int decodedCount = 0;
				foreach (Stream implicitStream in user.Streams)
				{
					if (!implicitStream.Active || implicitStream.GroupIndex != message.StreamGroup || !implicitStream.IsImplicitUpdatePoint(message.SenderSyncTick))
					{
						continue;
					}
					try
					{
						CurrentlyDecodingStream = implicitStream;
						implicitStream.Decode(reader, message);
						decodedCount++;
						CurrentlyDecodingStream = null;
					}
					catch (Exception ex)
					{
						UniLog.Error($"Exception decoding implicit update point for stream: {implicitStream}\nGroupIndex: {implicitStream.GroupIndex}\nStream Message: {message}\n{ex}", false);
						// A failed decode logs and skips the rest of this message's payload.
						return;
					}
				}
				RawValueList<ulong> rawValueList = Pool.BorrowRawValueList<ulong>();
				DataCoding.ReadDeltaCodedSequence(reader, rawValueList);
				foreach (ulong item in rawValueList)
				{
					IStream stream = user.GetStream((RefID)item);
					try
					{
						CurrentlyDecodingStream = stream;
						stream.Decode(reader, message);
						CurrentlyDecodingStream = null;
					}
					catch (Exception ex2)
					{
						UniLog.Error("Exception decoding explicit update point for stream: " + stream?.ToString() + "\n" + $"Stream Sequence: {string.Join(", ", rawValueList.Select((ulong s) => (RefID)s))}\n" + $"Stream Message: {message}\n{ex2}", false);
						return;
					}
				}
				input.Close();
				Pool.Return(ref rawValueList);
				Pool.Return(ref reader);
			}
		}
	}
}
