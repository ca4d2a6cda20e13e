using System;

namespace FenrefenEngine;

/// <summary>
/// The user's data streams (see <see cref="Stream"/>), by RefID, and the groups they are sent in.
/// </summary>
public partial class User
{
	protected readonly StreamBag streams;

	protected readonly Sync<uint> streamConfigurationVersion;

	public StreamGroupManager StreamGroupManager { get; private set; }

	public System.Collections.Generic.IEnumerable<Stream> Streams => streams.Values;

	/// <summary>
	/// Raised by the owner whenever its set of streams changes; stream data written under another
	/// version is dropped by the receivers.
	/// </summary>
	public uint StreamConfigurationVersion => streamConfigurationVersion.Value;

	private void InitializeStreams()
	{
		StreamGroupManager = new StreamGroupManager(this);
		streams.OnElementAdded += StreamAdded;
		streams.OnElementRemoved += StreamRemoved;
	}

	private void StreamAdded(ISyncBag bag, RefID key, Stream stream, bool isNew)
	{
		if (stream.World == null)
		{
			World.ReferenceController.AllocationBlockBegin(in key);
			try
			{
				stream.Initialize(this);
			}
			finally
			{
				World.ReferenceController.AllocationBlockEnd();
			}
		}
		StreamsChanged();
	}

	private void StreamRemoved(ISyncBag bag, RefID key, Stream stream)
	{
		if (!stream.IsDisposed)
		{
			stream.Dispose();
		}
		StreamsChanged();
	}

	internal void StreamsChanged()
	{
		StreamGroupManager.MarkDirty();
		if (IsLocalUser)
		{
			streamConfigurationVersion.Value++;
		}
	}

	/// <summary>
	/// Adds a new stream of the type to this user; only the user's own machine adds streams.
	/// </summary>
	public S AddStream<S>() where S : Stream, new()
	{
		S stream = new S();
		streams.Add(World.ReferenceController.PeekID(), stream, isNew: true);
		stream.Active = true;
		return stream;
	}

	public S GetStream<S>(Predicate<S> filter) where S : Stream
	{
		foreach (Stream stream in streams.Values)
		{
			if (stream is S typed && filter(typed))
			{
				return typed;
			}
		}
		return null;
	}

	public IStream GetStream(RefID id)
	{
		return streams.TryGetValue(id, out Stream stream) ? stream : null;
	}

	/// <summary>
	/// The user's stream of the type with the name, added (and set up by the action) if missing.
	/// </summary>
	public S GetStreamOrAdd<S>(string name, Action<S> setup) where S : Stream, new()
	{
		S stream = GetStream<S>(s => s.Name == name);
		if (stream == null)
		{
			stream = AddStream<S>();
			stream.Name = name;
			setup?.Invoke(stream);
		}
		return stream;
	}

	public bool RemoveStream(Stream stream) => streams.Remove(stream.ReferenceID);

	internal void UpdateStreams()
	{
		foreach (Stream stream in streams.Values)
		{
			stream.Update();
		}
	}
}
