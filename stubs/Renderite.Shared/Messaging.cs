// Stand-in for the renderer's shared library (Renderite.Shared): the message link between the engine
// and the renderer. Here the renderer is a stand-in inside the same process (HeadlessRenderer), so
// the two ends of a named link meet in a process-wide table. What one end sends is copied into new
// objects borrowed from the other end's pool, as unpacking would, so neither side sees the other's
// objects change, and the copy is handed to the receiving end's handler on its own thread.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Renderite.Shared
{
	/// <summary>
	/// Any message sent between the engine and the renderer.
	/// </summary>
	public abstract class RendererCommand
	{
		public override string ToString() => GetType().Name;
	}

	/// <summary>
	/// A message about one renderer asset, named by its id.
	/// </summary>
	public abstract class AssetCommand : RendererCommand
	{
		public int assetId;

		public override string ToString() => $"{GetType().Name} (AssetId: {assetId})";
	}

	public delegate void RenderCommandHandler(RendererCommand command);

	/// <summary>
	/// Where received messages get their objects from and return them to.
	/// </summary>
	public interface IMemoryPackerEntityPool
	{
		T Borrow<T>() where T : class, new();

		void Return<T>(T value) where T : class, new();
	}

	/// <summary>
	/// One end of a named two-way message link.
	/// </summary>
	public class MessagingManager : IDisposable
	{
		private sealed class Link
		{
			public MessagingManager authority;
			public MessagingManager other;
		}

		private static readonly Dictionary<string, Link> _links = new Dictionary<string, Link>();

		private static readonly MethodInfo _borrow = typeof(IMemoryPackerEntityPool).GetMethod(nameof(IMemoryPackerEntityPool.Borrow));

		private readonly IMemoryPackerEntityPool _pool;
		private readonly BlockingCollection<RendererCommand> _incoming = new BlockingCollection<RendererCommand>();
		private Link _link;
		private Thread _receiver;
		private int _sentMessages;
		private int _receivedMessages;

		public RenderCommandHandler CommandHandler { get; set; }
		public Action<Exception> FailureHandler { get; set; }
		public Action<string> WarningHandler { get; set; }

		public string QueueName { get; private set; }
		public bool IsAuthority { get; private set; }

		/// <summary>
		/// Most messages that may wait at this end before the sender is warned of a backlog.
		/// </summary>
		public long Capacity { get; private set; }

		public int SentMessages => _sentMessages;
		public int ReceivedMessages => _receivedMessages;

		public MessagingManager(IMemoryPackerEntityPool pool)
		{
			_pool = pool ?? throw new ArgumentNullException(nameof(pool));
		}

		/// <summary>
		/// Opens the link of the given name. The authority (the engine) opens it first; the other
		/// end (the renderer) joins it.
		/// </summary>
		public void Connect(string queueName, bool isAuthority, long capacity)
		{
			if (_link != null)
			{
				throw new InvalidOperationException("Already connected to " + QueueName);
			}
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity));
			}
			lock (_links)
			{
				_links.TryGetValue(queueName, out var link);
				if (isAuthority)
				{
					if (link != null)
					{
						throw new InvalidOperationException($"Queue {queueName} already has an authority");
					}
					link = new Link { authority = this };
					_links.Add(queueName, link);
				}
				else
				{
					if (link == null)
					{
						throw new InvalidOperationException($"Queue {queueName} does not exist");
					}
					if (link.other != null)
					{
						throw new InvalidOperationException($"Queue {queueName} is already joined");
					}
					link.other = this;
				}
				_link = link;
			}
			QueueName = queueName;
			IsAuthority = isAuthority;
			Capacity = capacity;
			_receiver = new Thread(ReceiveLoop)
			{
				IsBackground = true,
				Name = "Messaging " + queueName + (isAuthority ? " (authority)" : "")
			};
			_receiver.Start();
		}

		public void SendCommand(RendererCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			Link link = _link ?? throw new InvalidOperationException("Not connected");
			MessagingManager target = IsAuthority ? link.other : link.authority;
			Interlocked.Increment(ref _sentMessages);
			if (target == null)
			{
				// Nothing has joined the other end yet; like an unread queue, the message waits
				// nowhere and is dropped.
				WarningHandler?.Invoke($"No receiver on {QueueName} for {command}");
				return;
			}
			target.Enqueue((RendererCommand)target.Copy(command));
		}

		private void Enqueue(RendererCommand command)
		{
			if (_incoming.Count >= Capacity)
			{
				WarningHandler?.Invoke($"{_incoming.Count} messages waiting on {QueueName}");
			}
			if (!_incoming.IsAddingCompleted)
			{
				_incoming.Add(command);
			}
		}

		private void ReceiveLoop()
		{
			try
			{
				foreach (RendererCommand command in _incoming.GetConsumingEnumerable())
				{
					Interlocked.Increment(ref _receivedMessages);
					try
					{
						CommandHandler?.Invoke(command);
					}
					catch (Exception ex)
					{
						FailureHandler?.Invoke(ex);
					}
				}
			}
			catch (Exception ex)
			{
				FailureHandler?.Invoke(ex);
			}
		}

		/// <summary>
		/// Copies a message graph into objects from this end's pool: value types and strings as they
		/// are, lists and arrays element by element, other objects field by field.
		/// </summary>
		private object Copy(object source)
		{
			if (source == null || source is string || source.GetType().IsValueType)
			{
				return source;
			}
			Type type = source.GetType();
			if (source is Array array)
			{
				Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					arrayCopy.SetValue(Copy(array.GetValue(i)), i);
				}
				return arrayCopy;
			}
			if (source is IList list)
			{
				IList listCopy = (IList)Activator.CreateInstance(type);
				foreach (object item in list)
				{
					listCopy.Add(Copy(item));
				}
				return listCopy;
			}
			object copy = _borrow.MakeGenericMethod(type).Invoke(_pool, null);
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(copy, Copy(field.GetValue(source)));
				}
			}
			return copy;
		}

		public void Dispose()
		{
			Link link = Interlocked.Exchange(ref _link, null);
			if (link == null)
			{
				return;
			}
			lock (_links)
			{
				if (IsAuthority)
				{
					_links.Remove(QueueName);
				}
				else
				{
					link.other = null;
				}
			}
			_incoming.CompleteAdding();
		}
	}
}
