// Stand-in for the shared-memory queue library (Cloudtoid.Interprocess): a named queue of byte
// messages between a publisher and a subscriber. Both ends live in this process (the renderer stand-in
// runs inside the engine), so a queue is a table entry by name holding the messages and the count of
// bytes in use, which may not grow past the capacity given in the options.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Cloudtoid.Interprocess
{
	/// <summary>
	/// Name of a queue and the number of message bytes it may hold at once.
	/// </summary>
	public sealed class QueueOptions
	{
		public string QueueName { get; }
		public long Capacity { get; }

		public QueueOptions(string queueName, long capacity)
		{
			if (string.IsNullOrEmpty(queueName))
			{
				throw new ArgumentException("Queue needs a name", nameof(queueName));
			}
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity), "Capacity must be positive");
			}
			QueueName = queueName;
			Capacity = capacity;
		}
	}

	/// <summary>
	/// The sending end of a queue.
	/// </summary>
	public interface IPublisher : IDisposable
	{
		/// <summary>
		/// Adds a copy of the message, or returns false when the queue has no room for it.
		/// </summary>
		bool TryEnqueue(ReadOnlySpan<byte> message);
	}

	/// <summary>
	/// The receiving end of a queue.
	/// </summary>
	public interface ISubscriber : IDisposable
	{
		/// <summary>
		/// Takes the oldest message, if any. It is copied into resultBuffer when it fits there, and
		/// into a new array otherwise.
		/// </summary>
		bool TryDequeue(Memory<byte> resultBuffer, CancellationToken cancellation, out ReadOnlyMemory<byte> message);
	}

	/// <summary>
	/// Opens the ends of named queues.
	/// </summary>
	public sealed class QueueFactory
	{
		public IPublisher CreatePublisher(QueueOptions options) => new Publisher(NamedQueue.Open(options));

		public ISubscriber CreateSubscriber(QueueOptions options) => new Subscriber(NamedQueue.Open(options));

		private sealed class NamedQueue
		{
			private static readonly Dictionary<string, NamedQueue> _queues = new Dictionary<string, NamedQueue>();

			private readonly ConcurrentQueue<byte[]> _messages = new ConcurrentQueue<byte[]>();
			private long _usedBytes;
			private int _ends;

			public string Name { get; private set; }
			public long Capacity { get; private set; }

			public static NamedQueue Open(QueueOptions options)
			{
				lock (_queues)
				{
					if (!_queues.TryGetValue(options.QueueName, out var queue))
					{
						queue = new NamedQueue { Name = options.QueueName, Capacity = options.Capacity };
						_queues.Add(queue.Name, queue);
					}
					queue._ends++;
					return queue;
				}
			}

			public void Close()
			{
				lock (_queues)
				{
					if (--_ends == 0)
					{
						_queues.Remove(Name);
					}
				}
			}

			public bool TryEnqueue(ReadOnlySpan<byte> message)
			{
				if (Interlocked.Add(ref _usedBytes, message.Length) > Capacity)
				{
					Interlocked.Add(ref _usedBytes, -message.Length);
					return false;
				}
				_messages.Enqueue(message.ToArray());
				return true;
			}

			public bool TryDequeue(Memory<byte> resultBuffer, out ReadOnlyMemory<byte> message)
			{
				if (!_messages.TryDequeue(out var data))
				{
					message = default;
					return false;
				}
				Interlocked.Add(ref _usedBytes, -data.Length);
				if (data.Length <= resultBuffer.Length)
				{
					data.CopyTo(resultBuffer);
					message = resultBuffer.Slice(0, data.Length);
				}
				else
				{
					message = data;
				}
				return true;
			}
		}

		private sealed class Publisher : IPublisher
		{
			private NamedQueue _queue;

			public Publisher(NamedQueue queue) => _queue = queue;

			public bool TryEnqueue(ReadOnlySpan<byte> message)
			{
				return (_queue ?? throw new ObjectDisposedException(nameof(IPublisher))).TryEnqueue(message);
			}

			public void Dispose()
			{
				Interlocked.Exchange(ref _queue, null)?.Close();
			}
		}

		private sealed class Subscriber : ISubscriber
		{
			private NamedQueue _queue;

			public Subscriber(NamedQueue queue) => _queue = queue;

			public bool TryDequeue(Memory<byte> resultBuffer, CancellationToken cancellation, out ReadOnlyMemory<byte> message)
			{
				cancellation.ThrowIfCancellationRequested();
				return (_queue ?? throw new ObjectDisposedException(nameof(ISubscriber))).TryDequeue(resultBuffer, out message);
			}

			public void Dispose()
			{
				Interlocked.Exchange(ref _queue, null)?.Close();
			}
		}
	}
}
