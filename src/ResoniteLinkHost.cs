/*
 * Runs a WebSocket server on localhost that gives outside clients access to one world. Each
 * connection gets its own ResoniteLinkService, and the server's message and disconnect events are
 * routed to that handler by client. Outgoing JSON from all handlers passes through one
 * ActionBlock. Start must run before Send or Dispose, because Start creates both the server and
 * that block. While Port is positive, Update, called repeatedly, re-announces the port on the LAN,
 * and Dispose announces the end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks.Dataflow;
using WatsonWebsocket;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Net.WebSockets;
using Renderite.Shared;
using FenrefenEngine.Store;
using System.Collections.Concurrent;
using Elements.Data;
using System.Reflection.Metadata;
using ResoniteLink;

namespace FenrefenEngine;

public class ResoniteLinkHost : IDisposable
{
    public const string FEATURE_FLAG = "RESONITE_LINK";

    public World World { get; private set; }

    public ResoniteLinkReferenceManager References { get; }

    public int Port { get; private set; } = -1;

    public ResoniteLinkTranslator Translator { get; }

    public ResoniteLinkAssetImporter AssetImporter { get; }

    public ResoniteLinkReflection Reflection { get; }

    public bool CanRead => World.CanResoniteLinkRead();

    public bool CanWrite => World.CanResoniteLinkWrite();

    /// <summary>
    /// Bundles the target client with its JSON so the sender block receives both as a single queued
    /// item.
    /// </summary>
    private readonly struct OutgoingMessage
    {
        public readonly ClientMetadata client;
        public readonly string json;

        public OutgoingMessage(ClientMetadata client, string json)
        {
            this.client = client;
            this.json = json;
        }
    }

    /// <summary>
    /// Holds one handler per connected client. An entry is added on connect and removed on
    /// disconnect, so message routing only works for clients that are still connected.
    /// </summary>
    Dictionary<ClientMetadata, ResoniteLinkService> _handlers = new Dictionary<ClientMetadata, ResoniteLinkService>();
    WatsonWsServer _server;
    ActionBlock<OutgoingMessage> _messageSender;
    /// <summary>
    /// Supplies each new connection with a distinct id string: the first client gets "0", the next
    /// "1", and so on.
    /// </summary>
    int _sessionPool = 0;

    public ResoniteLinkHost(World world)
    {
        World = world;
        References = new ResoniteLinkReferenceManager();
        Translator = new ResoniteLinkTranslator(this, References);
        AssetImporter = new ResoniteLinkAssetImporter(this);
        Reflection = new ResoniteLinkReflection(this);

        // The world root is registered under the fixed name "Root" at construction, before any
        // client connects.
        References.RegisterReference("Root", world.RootSlot);
    }

    DateTime _lastAnnoucement;

    public void Update()
    {
        // Port starts at -1, so nothing is announced until Start has assigned a port.
        if (Port <= 0)
            return;
        // _lastAnnoucement starts at the default DateTime, so the first Update after a port is set
        // announces at once.
        if (DateTime.UtcNow - _lastAnnoucement > LinkSessionListener.ANNOUNCE_INTERVAL)
        {
            _lastAnnoucement = DateTime.UtcNow;
            World.Engine.SessionAnnouncer.LAN_Announcer.AnnounceResoniteLink(World.SessionId, World.RawName, Port);
        }
    }

    internal bool Start(int? port)
    {
        // Start refuses only when reading and writing are both disallowed; either permission alone
        // is enough.
        if (!CanRead && !CanWrite)
            throw new InvalidOperationException("ResoniteLink is not allowed in this world, cannot start");

        var started = false;

        // With no port given, the loop keeps picking random ports until the server starts; with an
        // explicit port, it makes exactly one attempt.
        do
        {
            try
            {
                Port = port ?? RandomX.Range(2000, 65535);
                _server = new WatsonWsServer("localhost", port: Port, false);
                _server.ClientConnected += ClientConnected;
                _server.ClientDisconnected += ClientDisconnected;
                _server.MessageReceived += MessageReceived;
                _server.Start();

                started = true;
            }
            catch (Exception e)
            {
                UniLog.Log($"Failed to start on port {Port}. Trying next one. Error:\n{e}");
            }
        } while (!started && !port.HasValue);

        if (started)
        {
            UniLog.Log($"ResoniteLink Started on port: {Port} for world: {World.RawName}");
        }
        else
        {
            UniLog.Log($"Failed to start ResoniteLink on port: {port}");
        }

        // The block is created even when no server started. By default it handles one message at a
        // time, in posting order. A failed send is logged and not retried.
        _messageSender = new ActionBlock<OutgoingMessage>(async (message) =>
        {
            if (!await _server.SendAsync(message.client.Guid, message.json))
                UniLog.Log($"Failed to send message to client: {message.client}");
        });

        return started;
    }

    void MessageReceived(object sender, MessageReceivedEventArgs e)
    {
        // This lookup depends on ClientConnected having already added the client.
        _handlers[e.Client].OnMessage(e);
    }

    void ClientDisconnected(object sender, DisconnectionEventArgs e)
    {
        // The handler receives the close event before its entry is removed.
        _handlers[e.Client].OnClose(e);
        _handlers.Remove(e.Client);
    }

    void ClientConnected(object sender, ConnectionEventArgs e)
    {
        var handler = new ResoniteLinkService(this, (_sessionPool++).ToString(), e.Client);
        _handlers.Add(e.Client, handler);
    }

    internal void Send(ClientMetadata client, string json)
    {
        // Post only queues the message and returns; it does not wait for delivery.
        _messageSender.Post(new OutgoingMessage(client, json));
    }

    public void Dispose()
    {
        // Complete stops the block from accepting new messages while letting already queued ones
        // finish.
        _server.Stop();
        _messageSender.Complete();

        if (Port > 0)
        {
            World.Engine.SessionAnnouncer.LAN_Announcer.AnnounceResoniteLinkEnded(World.SessionId);
        }
    }
}
