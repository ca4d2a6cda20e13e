using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the data streams a user's machine sends to the others (values, audio); a stream is a
/// worker that belongs to its user. Each sync tick the owner encodes the active streams whose
/// update point it is into the stream message of their group; the others decode them in the same
/// order. Streams that send on their own schedule encode asynchronously.
/// </summary>
public abstract class Stream : Worker, IStream
{
	protected readonly Sync<bool> _active;

	protected readonly Sync<string> _group;

	protected readonly Sync<string> _name;

	public User User => Parent as User;

	public bool Active
	{
		get => _active.Value;
		set => _active.Value = value;
	}

	/// <summary>
	/// The name of the group the stream is sent in; streams of one group share a message.
	/// </summary>
	public string Group
	{
		get => _group.Value;
		set => _group.Value = value;
	}

	public ushort GroupIndex => User.StreamGroupManager.GetGroupIndex(Group);

	public new string Name
	{
		get => _name.Value;
		set => _name.Value = value;
	}

	public bool IsOwnedByLocalUser => User != null && User.IsLocalUser;

	/// <summary>
	/// Whether the stream holds data to read: for the owner its own, for others received data.
	/// </summary>
	public abstract bool HasValidData { get; }

	/// <summary>
	/// Every how many sync ticks the stream is sent as an implicit update point; 0 never.
	/// </summary>
	public abstract uint Period { get; }

	/// <summary>
	/// The tick offset within the period.
	/// </summary>
	public abstract uint Phase { get; }

	internal void Initialize(User user)
	{
		InitializeWorker(user);
		EndInitializationStageForMembers();
		_group.OnValueChange += _ => user.StreamsChanged();
	}

	/// <summary>
	/// Throws (or returns false) when the local user doesn't own the stream: only the owner writes.
	/// </summary>
	public bool CheckOwnership(bool throwOnFail)
	{
		if (IsOwnedByLocalUser)
		{
			return true;
		}
		if (throwOnFail)
		{
			throw new InvalidOperationException($"Only the owner can write to the stream {this}");
		}
		return false;
	}

	public virtual bool IsImplicitUpdatePoint(ulong timePoint)
	{
		return Period > 0 && (timePoint + Phase) % Period == 0;
	}

	public virtual bool IsExplicitUpdatePoint(ulong timePoint) => false;

	public abstract void Encode(BitBinaryWriterX writer);

	public abstract void Decode(BitBinaryReaderX reader, StreamMessage message);

	/// <summary>
	/// Runs once per world update, before the components.
	/// </summary>
	public virtual void Update()
	{
	}

	/// <summary>
	/// Asks for an asynchronous message of this stream to be encoded and sent now.
	/// </summary>
	protected void TriggerAsyncEncode()
	{
		World?.SyncController?.AsyncStreamEncode(this);
	}

	public bool AsyncEncode(BitBinaryWriterX writer) => InternalAsyncEncode(writer);

	public void AsyncDecodeAndDispose(BitBinaryReaderX reader, StreamMessage message)
	{
		try
		{
			InternalAsyncDecode(reader, message);
		}
		finally
		{
			reader.BaseStream.Dispose();
			message.Dispose();
		}
	}

	protected virtual bool InternalAsyncEncode(BitBinaryWriterX writer) => false;

	protected virtual void InternalAsyncDecode(BitBinaryReaderX reader, StreamMessage message)
	{
	}

	public override string ToString() => $"{GetType().GetNiceName()} {Name} ({ReferenceID}) of {User}";
}
