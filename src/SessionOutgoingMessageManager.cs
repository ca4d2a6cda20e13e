using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Dataflow;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Manages sending of messages to other users
	/// </summary>
	public class SessionOutgoingMessageManager : IDisposable
	{
		/// <summary>
		/// The manager that owns this instance
		/// </summary>
		public SessionMessageManager Manager { get; private set; }

		/// <summary>
		/// The connection manager that owns this manager
		/// </summary>
		public SessionConnectionManager Connections => Session?.Connections;

		/// <summary>
		/// The session that manages this manager
		/// </summary>
		public Session Session => Manager?.Session;

		/// <summary>
		/// The world of this session
		/// </summary>
		public World World => Session?.World;

		/// <summary>
		/// Engine instance of this session
		/// </summary>
		public Engine Engine => Session?.Engine;

		/// <summary>
		/// Network manager of this session
		/// </summary>
		public NetworkManager Network => Session?.NetworkManager;

		/// <summary>
		/// Total number of sent delta batch messages
		/// </summary>
		public int TotalSentDeltas { get; private set; } = 0;

		/// <summary>
		/// Total number of sent confirmation messages
		/// </summary>
		public int TotalSentConfirmations { get; private set; } = 0;

		/// <summary>
		/// Total number of sent full batch messages
		/// </summary>
		public int TotalSentFulls { get; private set; } = 0;

		/// <summary>
		/// Total number of sent control messages
		/// </summary>
		public int TotalSentControls { get; private set; } = 0;

		/// <summary>
		/// Total number sent stream messages
		/// </summary>
		public int TotalSentStreams { get; private set; } = 0;

		/// <summary>
		/// Total number of sent direct messages
		/// </summary>
		public int TotalSentDirects { get; private set; } = 0;

		TransformBlock<SyncMessage, RawOutMessage> messageEncoder;
		TransformBlock<SyncMessage, RawOutMessage> backgroundMessageEncoder;
		ActionBlock<RawOutMessage> messageTransmitter;

		public int MessagesToTransmitCount => messageTransmitter.InputCount;

		public SessionOutgoingMessageManager(SessionMessageManager manager)
		{
			Manager = manager;

			// Two encoders let background work avoid holding up foreground messages. Order is kept
			// within each encoder, but not between the two.
			messageEncoder = new TransformBlock<SyncMessage, RawOutMessage>(EncodeSyncMessage, new ExecutionDataflowBlockOptions  
			{ 
				MaxDegreeOfParallelism = MathX.Max(1, (Engine.PhysicalProcessorCount ?? Engine.ProcessorCount) - 1), 
				EnsureOrdered = true 
			});
			backgroundMessageEncoder = new TransformBlock<SyncMessage, RawOutMessage>(EncodeSyncMessage, new ExecutionDataflowBlockOptions  
			{ 
				MaxDegreeOfParallelism = MathX.Max(1, (Engine.PhysicalProcessorCount ?? Engine.ProcessorCount) - 1), 
				EnsureOrdered = true 
			});
			// A single transmitter thread keeps the order of sends on the network.
			messageTransmitter = new ActionBlock<RawOutMessage>(TransmitMessage, new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 1, EnsureOrdered = true });
			messageEncoder.LinkTo(messageTransmitter);
			backgroundMessageEncoder.LinkTo(messageTransmitter);
		}

		/// <summary>
		/// Enqueues a message for transmission
		/// </summary>
		/// <param name="stream">Message to enqueue</param>
		/// <param name="isOrigin">Is the message originating from the world running on this engine?</param>
		/// <exception cref="ArgumentException">If the message has predefined targets</exception>
		public void EnqueueStreamMessage(StreamMessage stream, bool isOrigin)
		{
			// Messages that arrive after disposal are disposed instead of being sent, so they do
			// not leak.
			if (Session.IsDisposed)
			{
				stream.Dispose();
				return;
			}
			if (stream.Targets.Count > 0)
				throw new ArgumentException("This method can be used to send stream messages that do not have any targets assigned yet");

			var world = World;
			if (world is null)
				return;
			
			if (world.IsAuthority)
			{
				// The borrowed list must go back to the pool after the targets are filled.
				var users = Pool.BorrowList<User>();
				
				// When this world is the authority it fans out to every user who wants streams;
				// the host is skipped.
				world.GetUsers(users, u => u.ReceiveStreams && !u.IsHost);
				Connections.GetConnections(users, stream.Targets, true);

				Pool.Return(ref users);
			}
			else
			{
				stream.Targets.Add(Connections.HostConnection);
			}

			EnqueueForTransmission(stream, isOrigin, false);
		}

		/// <summary>
		/// Enqueues a message for transmission
		/// </summary>
		/// <param name="message">Message to enqueue</param>
		/// <param name="isOrigin">Is the message originating from the world running on this engine?</param>
		/// <param name="useBackgroundEncoder">Should the background encoder be used?</param>
		public void EnqueueForTransmission(SyncMessage message, bool isOrigin, bool useBackgroundEncoder)
		{
			if (Session.IsDisposed)
			{
				message.Dispose();
				return;
			}
			(useBackgroundEncoder ? backgroundMessageEncoder : messageEncoder).Post(message);
			// Counting happens at enqueue time, not after sending.
			if (isOrigin && World.IsAuthority)
			{
				switch (message)
				{
					case DeltaBatch _:
						World.HostUser.ImmediateDeltaCount++;
						break;
					case ControlMessage _:
						World.HostUser.ImmediateControlCount++;
						break;
					case StreamMessage _:
						World.HostUser.ImmediateStreamCount++;
						break;
					case DirectMessage _:
						World.HostUser.ImmediateDirectCount++;
						break;
				}
			}
		}

		private RawOutMessage EncodeSyncMessage(SyncMessage message)
		{
			try
			{
				if (Session.IsDisposed)
					return null;

				// A message with no targets is dropped. A null result is skipped by
				// TransmitMessage.
				if (message.Targets.Count == 0)
					return null;

				CountSentMessage(message);
				return message.Encode();
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception encoding sync message:\n{ex}");
				Connections.TriggerLocalFatalFailure("Exception encoding a sync message");
				// Rethrowing faults the encoder block, so it stops taking messages after a fatal
				// failure.
				throw;
			}
			finally
			{
				try
				{
					// The message is always disposed once encoding has been tried, even when it
					// failed or was dropped.
					message.Dispose();
				}
				catch(Exception ex)
				{
					UniLog.Error($"Exception disposing SyncMessage after encoding: {ex}");
				}
			}
		}

		private void TransmitMessage(RawOutMessage message)
		{
			if (message is null)
				return;
			if (Session.IsDisposed)
			{
				message.Dispose();
				return;
			}
			try
			{
				Network.TransmitData(message);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception transmitting message:\n{ex}");
				Connections.TriggerLocalFatalFailure("Exception transmitting message");
				throw;
			}
		}

		private void CountSentMessage(SyncMessage message)
		{
			switch (message)
			{
				case DeltaBatch _:
					TotalSentDeltas++;
					break;
				case FullBatch _:
					TotalSentFulls++;
					break;
				case ConfirmationMessage _:
					TotalSentConfirmations++;
					break;
				case ControlMessage _:
					TotalSentControls++;
					break;
				case StreamMessage _:
					TotalSentStreams++;
					break;
				case DirectMessage _:
					TotalSentDirects++;
					break;
			}
		}

		/// <summary>
		/// Disposes of the manager
		/// </summary>
		public void Dispose()
		{
			try
			{
				// Completion only stops new input; already queued messages are not awaited here.
				messageEncoder.Complete();
				backgroundMessageEncoder.Complete();
				messageTransmitter.Complete();
			}
			catch (Exception e)
			{
				UniLog.Error($"Exception disposing of {GetType().Name}\n{e}");
			}
		}
	}
}
