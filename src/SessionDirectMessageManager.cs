/*
 * Delivers direct messages to handlers registered by reference ID, and sends them through the
 * session's outgoing queue. A message that arrives before its handler registers is buffered per
 * target and replayed on registration. A message for a handler that was already unregistered is
 * dropped. All three collections are guarded by locking the handler dictionary. When sending, the
 * authority can reach any user's connection, while other peers can only address the host.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public class SessionDirectMessageManager
{
    /// <summary>
    /// Limits how far ahead of the local StateVersion a sender may claim to be when its target
    /// handler is unknown; with a local version of 100, claims from 100 to 1124 are accepted.
    /// </summary>
    private const int MAX_LEGAL_STATE_VERSION_BUFFER = 1024;
    public World? World => this.Session?.World;
    public Session Session { get; private set; }
    public Engine? Engine => this.Session?.Engine;

    private Dictionary<RefID, IDirectNetworkMessageHandler> _handlers = new();
    private Dictionary<RefID, List<DirectMessage>> _delayedMessages = new();
    /// <summary>
    /// Remembers unregistered IDs so late messages for them are discarded instead of buffered
    /// forever; nothing in this class removes entries.
    /// </summary>
    private HashSet<RefID> _removedHandlers = new();

    public SessionDirectMessageManager(Session session)
    {
        this.Session = session;
    }

    /// <summary>
    /// Add throws if the ID is already registered. Buffered messages are replayed in arrival order
    /// while the lock is held, and each one is disposed after the handler sees it.
    /// </summary>
    internal void RegisterHandler(IDirectNetworkMessageHandler handler)
    {
        lock(_handlers)
        {
            UniLog.Log($"Registered IDirectNetworkMessageHandler: {handler.ReferenceID}, SyncTick: {World.SyncTick}, StateVersion: {World.StateVersion}\n{handler}");
            _handlers.Add(handler.ReferenceID, handler);
            if(_delayedMessages.TryGetValue(handler.ReferenceID, out var messages))
            {
                foreach(var msg in messages)
                {
                    handler.Receive(msg.SenderUser, msg.BinaryPayload);
                    msg.Dispose();
                }
                _delayedMessages.Remove(handler.ReferenceID);
            }
        }
    }

    /// <summary>
    /// Returns without unregistering when there is no world. Otherwise it also drops any messages
    /// still buffered for the handler.
    /// </summary>
    internal void UnregisterHandler(IDirectNetworkMessageHandler handler)
    {
        var world = this.World;
        if (world == null) return;
        lock (_handlers)
        {
            UniLog.Log($"Unregistered IDirectNetworkMessageHandler: {handler.ReferenceID}, SyncTick: {world.SyncTick}, StateVersion: {world.StateVersion}\n{handler}");
            _handlers.Remove(handler.ReferenceID);
            _delayedMessages.Remove(handler.ReferenceID);
            _removedHandlers.Add(handler.ReferenceID);
        }
    }

    /// <summary>
    /// The lookup and buffering happen under the lock, but a found handler is called outside it.
    /// Handler exceptions are logged, and the message is disposed afterwards in either case.
    /// </summary>
    internal void Receive(DirectMessage message)
    {
        IDirectNetworkMessageHandler? handler;

        lock (_handlers)
        {

            if (!_handlers.TryGetValue(message.TargetHandler, out handler))
            {
                if (_removedHandlers.Contains(message.TargetHandler))
                {
                    // handler is already gone, discard
                    message.Dispose();
                    return;
                }

                // The sender's version must lie in the accepted window. With a local version of
                // 100, a claim of 99 or 1125 is rejected, and that sender is temporarily banned
                // and closed on the thread pool.
                if(this.World.StateVersion > message.SenderStateVersion 
                    || message.SenderStateVersion > (this.World.StateVersion + MAX_LEGAL_STATE_VERSION_BUFFER))
                {
                    UniLog.Warning($"Received invalid direct message from {message.Sender} for target {message.TargetHandler}. " +
                        $"World.StateVersion: {this.World.StateVersion}, SenderStateVersion: {message.SenderStateVersion}");
                    message.Dispose();
                    BanManager.TempBanConnection(message.Sender);
                    Task.Run(message.Sender.Close);
                    return;
                }

                UniLog.Log($"Delaying direct message for IDirectNetworkMessageHandler: {message.TargetHandler}, SyncTick: {World.SyncTick}, StateVersion: {World.StateVersion}, SenderTick: {message.SenderSyncTick}\n{handler}");

                if (!_delayedMessages.TryGetValue(message.TargetHandler, out var messages))
                {
                    messages = new List<DirectMessage>();
                    _delayedMessages.Add(message.TargetHandler, messages);
                }
                messages.Add(message);
                return;
            }
        }

        try
        {
            handler.Receive(message.SenderUser, message.BinaryPayload);
        }
        catch (Exception e) // catch to make sure exceptions from the handlers don't take us down
        {
            UniLog.Error($"Exception in handler processing direct message. Handler: {handler}\nException:\n{e}");
        }

        message.Dispose();
    }

    /// <summary>
    /// Sending to oneself throws, and a non-authority may only target the host. On the authority,
    /// GetConnection throws if the target user has no linked connection.
    /// </summary>
    internal void Send(IDirectNetworkMessageHandler handler, User targetUser, byte[] data)
    {
        if(targetUser == this.World.LocalUser) 
            throw new InvalidOperationException("Cannot send direct message to self");
        if (!this.World.IsAuthority && targetUser != this.World.HostUser)
            throw new InvalidOperationException("Users cannot target other users");

        DirectMessage message = new DirectMessage(handler.ReferenceID, this.World.StateVersion, this.World.SyncTick, null);
        message.BinaryPayload = data;
        if(this.World.IsAuthority)
        {
            message.Targets.Add(this.Session.Connections.GetConnection(targetUser));
        }
        else
        {
            message.Targets.Add(this.Session.Connections.HostConnection);
        }
        this.Session.Messages.Outgoing.EnqueueForTransmission(message, true, true);
    }
}
