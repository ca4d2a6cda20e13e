/*
 * Turns raw data received from connections into typed sync messages and dispatches each by type.
 * Decoding runs in parallel in a TransformBlock that keeps input order. It feeds a single-threaded
 * ActionBlock that counts each kind of message and routes it. Pings are answered here, while
 * deltas, confirmations and later full batches go to the sync manager. Join and asset control
 * messages go to the connection and asset managers, and direct messages go to the direct message
 * manager. Streams are relayed by the authority, and asynchronous ones then go to a third
 * single-threaded block. Decoding or processing errors close the sender's connection.
 */
using System;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Elements.Core;

namespace FenrefenEngine;

public class SessionIncomingMessageManager : IDisposable
{
    /// <summary>
    /// Produces output in input order even with several decoders running; a null result means there
    /// is nothing to process.
    /// </summary>
    private TransformBlock<RawInMessage, SyncMessage?> rawMessageProcessor;
    private ActionBlock<SyncMessage?> syncMessageProcessor;
    private ActionBlock<StreamMessage> asyncStreamMessageProcessor;
    private ActionBlock<ControlMessage> assetMessageProcessor;
    private CancellationTokenSource cancellationTokenSource;

    public SessionMessageManager Messages { get; private set; }
    public SessionConnectionManager Connections => this.Session.Connections;
    public Session Session => this.Messages.Session;
    public SessionSyncManager Sync => this.Session.Sync;
    public World World => this.Session.World;
    public Engine Engine => this.Session.Engine;

    /// <summary>
    /// The counters are only incremented on the single-threaded sync processor, so the increments
    /// do not race each other.
    /// </summary>
    public int TotalReceivedDeltas { get; private set; }

    public int TotalReceivedConfirmations { get; private set; }

    public int TotalReceivedFulls { get; private set; }

    public int TotalReceivedControls { get; private set; }

    public int TotalReceivedStreams { get; private set; }

    public int TotalReceivedDirects { get; private set; }

    

    public SessionIncomingMessageManager(SessionMessageManager manager)
    {
        Messages = manager;

        cancellationTokenSource = new CancellationTokenSource();

        // decoding can take a lot of time, so we should parallelize it and maintain order at the same time
        int decodingParallelism = Math.Max(1, (this.Engine.PhysicalProcessorCount ?? this.Engine.ProcessorCount) - 1);
        // Uses the physical core count when known, else the logical count, minus one. For example,
        // 8 cores give 7 decoders, and a single core still gives 1 through Math.Max.
        rawMessageProcessor = new TransformBlock<RawInMessage, SyncMessage?>(ProcessRawInMessage, new ExecutionDataflowBlockOptions()
        {
            MaxDegreeOfParallelism = decodingParallelism,
            EnsureOrdered = true
        });

        // this has to be handled in order, and it has to be single parallelism because allocations and dispatcher
        // rely on single threading passing BinaryMessageBatch and DeltaBatch between threads
        syncMessageProcessor = new ActionBlock<SyncMessage?>(ProcessSyncMessage, new ExecutionDataflowBlockOptions()
        {
            MaxDegreeOfParallelism = 1,
            EnsureOrdered = true
        });


        // The link has no filter, so every decoder result, including null, reaches the sync
        // processor. Without link options, completion is not propagated, so Dispose completes each
        // block itself.
        rawMessageProcessor.LinkTo(syncMessageProcessor);

        asyncStreamMessageProcessor = new ActionBlock<StreamMessage>(ProcessAsyncStreamMessage, new ExecutionDataflowBlockOptions()
        {
            MaxDegreeOfParallelism = 1,
            EnsureOrdered = true
        });
    }

    /// <summary>
    /// Input is dropped once the session is disposed. Post's result is ignored, so a message
    /// rejected after Complete is lost without notice.
    /// </summary>
    internal void EnqueueReceivedMessage(RawInMessage message)
    {
        if(this.Session.IsDisposed)
            return;

        rawMessageProcessor.Post(message);
    }

    /// <summary>
    /// The raw message is disposed on every path in the finally block, and a disposal error is only
    /// logged. A decoding error closes the sender and yields null, which the next stage skips.
    /// </summary>
    private SyncMessage? ProcessRawInMessage(RawInMessage message)
    {
        try
        {
            if (this.Session.IsDisposed)
                return null;

            return SyncMessage.Decode(message);
        }
        catch (Exception e)
        {
            UniLog.Error("Exception decoding sync message:\n" + e);
            this.Connections.TriggerFatalFailure(message.Sender, "Exception when decoding sync message");
            return null;
        }
        finally
        {
            try
            {
                message.Dispose();
            }
            catch (Exception e)
            {
                UniLog.Error("Exception disposing SyncMessage after decoding: " + e);
            }
        }
    }

    /// <summary>
    /// A null from decoding is skipped, and the message is disposed if the session has ended. Any
    /// error, including an unknown message type, closes the sender's connection.
    /// </summary>
    private void ProcessSyncMessage(SyncMessage? message)
    {
        if (message is null)
            return;

        if (this.Session.IsDisposed)
        {
            message.Dispose();
            return;
        }

        try
        {
            switch (message)
            {
                case PingMessage ping:
                    ProcessPingMessage(ping);
                    break;
                case DeltaBatch deltas:
                    this.TotalReceivedDeltas++;
                    // On the authority, per-user counters and the last sync time change only when
                    // the sender is already linked to a user.
                    if (this.World.IsAuthority && this.Connections.TryGetUser(deltas.Sender, out User senderUser))
                    {
                        senderUser.ImmediateDeltaCount++;
                        senderUser.LastSyncMessage = DateTime.UtcNow;
                    }
                    this.Sync.EnqueueForSyncProcessing(deltas);
                    break;
                case FullBatch full:
                    this.TotalReceivedFulls++;
                    if (this.World.IsAuthority && this.Connections.TryGetUser(full.Sender, out senderUser))
                    {
                        senderUser.LastSyncMessage = DateTime.UtcNow;
                    }
                    ProcessFullBatch(full);
                    break;
                case ConfirmationMessage confirm:
                    this.TotalReceivedConfirmations++;
                    this.Sync.EnqueueForSyncProcessing(confirm);
                    break;
                case ControlMessage control:
                    this.TotalReceivedControls++;
                    if (this.World.IsAuthority && this.Connections.TryGetUser(control.Sender, out senderUser))
                    {
                        senderUser.ImmediateControlCount++;
                    }
                    ProcessControlMessage(control);
                    break;
                case StreamMessage stream:
                    this.TotalReceivedStreams++;
                    ProcessStreamMessage(stream);
                    break;
                case DirectMessage direct:
                    this.TotalReceivedDirects++;
                    ProcessDirectMessage(direct);
                    break;
                default:
                    throw new NotImplementedException($"Processing for messages of type {message?.GetType()} is not implemented");

            }
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception processing sync message: {message}\n{e}");
            this.Connections.TriggerFatalFailure(message.Sender, "Exception processing sync message");
        }
    }

    /// <summary>
    /// A response sets Session.Latency to the current UTC time minus the ping's Time. A request is
    /// reused as its own reply: marked as a response, addressed back to its sender and queued for
    /// sending.
    /// </summary>
    private void ProcessPingMessage(PingMessage ping)
    {
        if (ping.Response)
        {
            this.Session.Latency = DateTime.UtcNow - ping.Time;
        }
        else
        {
            // send response back
            ping.MarkResponse();
            ping.Targets.Add(ping.Sender);
            this.Messages.Outgoing.EnqueueForTransmission(ping, true, false);
        }
    }

    private void ProcessFullBatch(FullBatch full)
    {
        // The initial state belongs to the join flow and goes to the joiner; later full batches go
        // to sync processing.
        if (full.IsInitialState)
        {
            this.Connections.RouteJoinerFlowMessage(full);
        }
        else
            this.Sync.EnqueueForSyncProcessing(full);
    }

    /// <summary>
    /// Dropped when outdated or before world initialization finishes. On the authority, a stream
    /// from an unlinked sender is dropped. Otherwise a copy is addressed by starting a pooled list
    /// with the sender, passing it through SwapForOthers with the ReceiveStreams selector, and
    /// resolving it to connections. Users without a connection are skipped. The original message
    /// then goes to the async block or to sync processing.
    /// </summary>
    private void ProcessStreamMessage(StreamMessage stream)
    {
        if (stream.IsOutdated || this.World.InitState != World.InitializationState.Finished)
        {
            stream.Dispose();
            return;
        }

        // relay to other users
        if (this.World.IsAuthority)
        {
            if (!this.Connections.TryGetUser(stream, out User? user))
            {
                stream.Dispose();
                return;
            }

            StreamMessage forward = new StreamMessage(stream);
            var usersToDistributeTo = Pool.BorrowList<User>();
            usersToDistributeTo.Add(user);
            this.World.SwapForOthers(usersToDistributeTo, (u) => u.ReceiveStreams);
            this.Connections.GetConnections(usersToDistributeTo, forward.Targets, true);
            Pool.Return(ref usersToDistributeTo);
            this.Messages.Outgoing.EnqueueForTransmission(forward, false, false);
        }

        if (stream.IsAsynchronous)
        {
            asyncStreamMessageProcessor.Post(stream);
        }
        else
        {
            this.Sync.EnqueueForSyncProcessing(stream);
        }
    }

    /// <summary>
    /// Challenge, grant and reject messages go to the joining side; request, authenticate,
    /// contact-ready and start-streams messages go to the host side. Asset messages go to the asset
    /// manager, and any other type closes the sender.
    /// </summary>
    private void ProcessControlMessage(ControlMessage control)
    {
        switch (control.ControlMessageType)
        {
            case ControlMessage.Message.JoinChallenge:
            case ControlMessage.Message.JoinContactChallenge:
            case ControlMessage.Message.JoinGrant:
            case ControlMessage.Message.JoinReject:
                this.Connections.RouteJoinerFlowMessage(control);
                break;
            case ControlMessage.Message.JoinRequest:
            case ControlMessage.Message.JoinAuthenticate:
            case ControlMessage.Message.JoinContactChallengeReady:
            case ControlMessage.Message.JoinRequestStartStreams:
                this.Connections.RouteJoiningUserFlowMessage(control);
                break;
            case ControlMessage.Message.AssetRequest:
            case ControlMessage.Message.AssetTransmissionStart:
            case ControlMessage.Message.AssetChunk:
            case ControlMessage.Message.AssetNextChunkRequest:
            case ControlMessage.Message.AssetNotAvailable:
            case ControlMessage.Message.AssetMetadataRequest:
            case ControlMessage.Message.AssetMetadata:
                this.Session.Assets.EnqueueAssetMessage(control);
                break;
            default:
                UniLog.Warning($"Received unsupported control message type: {control.ControlMessageType}");
                this.Connections.TriggerFatalFailure(control.Sender, "Received unsupported control message type");
                break;

        }
    }

    /// <summary>
    /// On the authority, the sender must already be linked to a user or the message is dropped;
    /// other peers attribute every direct message to the host user. Errors here are only logged and
    /// do not close the connection.
    /// </summary>
    private void ProcessDirectMessage(DirectMessage message)
    {
        try
        {
            if (this.Session.IsDisposed)
            {
                message.Dispose();
                return;
            }

            if (this.World.IsAuthority)
            {
                if (this.Connections.TryGetUser(message, out User? senderUser))
                {
                    message.LinkSenderUser(senderUser);
                }
                else
                {
                    message.Dispose();
                    return;
                }
            }
            else
            {
                message.LinkSenderUser(this.World.HostUser);
            }
            this.Session.DirectMessages.Receive(message);
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception processing direct message:\n{e}");
        }
    }

    /// <summary>
    /// The sync controller both decodes and disposes the message; errors are logged and processing
    /// continues.
    /// </summary>
    private void ProcessAsyncStreamMessage(StreamMessage message)
    {
        try
        {
            if (this.Session.IsDisposed)
            {
                message.Dispose();
                return;
            }

            this.World.SyncController.AsyncStreamDecodeAndDispose(message);
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception processing async stream message:\n{e}");
        }
    }

    /// <summary>
    /// Complete stops each block from accepting input while letting queued items finish; this
    /// method does not wait for them.
    /// </summary>
    public void Dispose()
    {
        try
        {
            this.rawMessageProcessor.Complete();
            this.syncMessageProcessor.Complete();
            this.rawMessageProcessor.Complete();
            this.asyncStreamMessageProcessor.Complete();
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception disposing of {GetType().Name}\n{e}");
        }
    }
}
