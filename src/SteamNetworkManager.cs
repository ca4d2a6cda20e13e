using System;
using System.Collections.Concurrent;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks.Dataflow;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;
using Steamworks;

namespace FenrefenEngine;

/// <summary>  Provides connections and listeners using Steamworks Steam Networking Sockets.</summary>
/// <remarks>
/// Listeners supply a Uri of the form steam://<SteamID>/<channel>/<SessionId> to enable clients to connect indirectly to
/// the listener via Steam's peer-to-peer relay.
/// </remarks>
[ImplementableClass()]
public partial class SteamNetworkManager : INetworkManager, IDisposable {
    // Socket Send Buffer Size : 8Mb
    public const int BUFFER_SIZE = 8192 * 1024;

    public const int MAX_MESSAGES = 24;

    // Initial Timeout
    public const int INITIAL_TIMEOUT = 15000;

    // Post-connection Timeout
    public const int CONNECTED_TIMEOUT = 15000;

    // Send Rate
    public const int SEND_RATE_MIN = 16 * 1024 * 1024;
    public const int SEND_RATE_MAX = 16 * 1024 * 1024;

    private volatile int _channelPool;
    internal object Lock { get; private set; } = new object();
    private ConcurrentQueue<RawOutMessage> toTransmit = new ConcurrentQueue<RawOutMessage>();
    public static bool PreferSteam { get; private set; }

    // For send callback and Listener tracking
    private Dictionary<HSteamListenSocket, SteamListener> listenerMap = new Dictionary<HSteamListenSocket, SteamListener>();

    // For receive callbacks and Connection tracking
    private Dictionary<HSteamNetConnection, SteamConnection> connectionMap = new Dictionary<HSteamNetConnection, SteamConnection>();
    private List<SteamListener> listeners = new List<SteamListener>();
    private List<SteamConnection> connections = new List<SteamConnection>();
    private Queue<IDisposable> connectionsToDispose = new Queue<IDisposable>();

    public const int SIZE_PREFIX_LENGTH = 4;
    public const int MAX_MESSAGE_SIZE = 512 * 1024;

    private Callback<SteamNetConnectionStatusChangedCallback_t> _steamConnectionStatusChanged;

    private Engine engine;

    private nint[] messageBuffer;

    private CSteamID localUser;

    private DateTime lastStatUpdate;

    public string Scheme { get; private set; }

    public int Priority => PreferSteam ? 100 : -100;
    public bool UsesPort => false;

    internal SteamNetworkingConfigValue_t DefaultSendBufferSize { get; private set; }

    internal SteamNetworkingConfigValue_t DefaultSendRateMin { get; private set; }

    internal SteamNetworkingConfigValue_t DefaultSendRateMax { get; private set; }

    internal SteamNetworkingConfigValue_t DefaultInitialTimeout { get; private set; }

    internal SteamNetworkingConfigValue_t DefaultConnectedTimeout { get; private set; }

    internal SteamNetworkingConfigValue_t[] DefaultConfigMain { get; private set; }

    internal SteamNetworkingConfigValue_t[] DefaultConfigBackground { get; private set; }

    internal SteamNetworkingConfigValue_t[] GetConfig(int index) {
        return index switch {
            0 => DefaultConfigMain,
            1 => DefaultConfigBackground,
            _ => throw new Exception("Invalid config index: " + index)
        };
    }

    internal void Initialize(Engine engine) {
        this.engine = engine;

        Settings.RegisterValueChanges<RealtimeNetworkingSettings>(s => {
            PreferSteam = s.PreferSteamNetworking.Value;
        });

        _steamConnectionStatusChanged = Callback<SteamNetConnectionStatusChangedCallback_t>.Create(ConnectionStatusChanged);

        messageBuffer = new nint[MAX_MESSAGES];

        SteamNetworkingIdentity identity;
        SteamNetworkingSockets.GetIdentity(out identity);
        localUser = identity.GetSteamID();
        UniLog.Log("Local User SteamID: " + localUser);

        SteamNetworkingConfigValue_t sendBufferSize   = new(){
            m_eDataType = ESteamNetworkingConfigDataType.k_ESteamNetworkingConfigInt32,
            m_eValue = ESteamNetworkingConfigValue.k_ESteamNetworkingConfig_SendBufferSize,
            m_val = new SteamNetworkingConfigValue_t._ValueUnion() { m_int32 = BUFFER_SIZE }
        };

        SteamNetworkingConfigValue_t sendRateMin = new(){
            m_eDataType = ESteamNetworkingConfigDataType.k_ESteamNetworkingConfigInt32,
            m_eValue = ESteamNetworkingConfigValue.k_ESteamNetworkingConfig_SendRateMin,
            m_val = new SteamNetworkingConfigValue_t._ValueUnion() { m_int32 = SEND_RATE_MIN }
        };

        SteamNetworkingConfigValue_t sendRateMax = new(){
            m_eDataType = ESteamNetworkingConfigDataType.k_ESteamNetworkingConfigInt32,
            m_eValue = ESteamNetworkingConfigValue.k_ESteamNetworkingConfig_SendRateMax,
            m_val = new SteamNetworkingConfigValue_t._ValueUnion() { m_int32 = SEND_RATE_MAX }
        };

        SteamNetworkingConfigValue_t initialTimeout   = new(){
            m_eDataType = ESteamNetworkingConfigDataType.k_ESteamNetworkingConfigInt32,
            m_eValue = ESteamNetworkingConfigValue.k_ESteamNetworkingConfig_TimeoutInitial,
            m_val = new SteamNetworkingConfigValue_t._ValueUnion() { m_int32 = INITIAL_TIMEOUT },
        };

        SteamNetworkingConfigValue_t connectedTimeout = new(){
            m_eDataType = ESteamNetworkingConfigDataType.k_ESteamNetworkingConfigInt32,
            m_eValue = ESteamNetworkingConfigValue.k_ESteamNetworkingConfig_TimeoutConnected,
            m_val = new SteamNetworkingConfigValue_t._ValueUnion() { m_int32 = CONNECTED_TIMEOUT },
        };

        DefaultSendBufferSize = sendBufferSize;
        DefaultSendRateMin = sendRateMin;
        DefaultSendRateMax = sendRateMax;
        DefaultInitialTimeout = initialTimeout;
        DefaultConnectedTimeout = connectedTimeout;

        List<SteamNetworkingConfigValue_t> list = new List<SteamNetworkingConfigValue_t>();
        list.Add(sendBufferSize);
        list.Add(initialTimeout);
        list.Add(connectedTimeout);

        DefaultConfigMain = list.ToArray();
        DefaultConfigBackground = list.ToArray();

    }

    internal void RegisterListener(HSteamListenSocket steamListener, SteamListener listener) {
        listenerMap.Add(steamListener, listener);
    }

    internal void RegisterConnection(HSteamNetConnection steamConnection, SteamConnection connection) {
        connectionMap.Add(steamConnection, connection);
    }

    internal void UnregisterListener(SteamListener steamListener) {
        foreach (var lSocket in steamListener.Listeners) {
            listenerMap.Remove(lSocket);
        }

        listeners.Remove(steamListener);
        connectionsToDispose.Enqueue(steamListener);
    }

    internal void UnregisterConnection(SteamConnection steamConnection) {
        foreach (var conn in steamConnection.Connections) {
            connectionMap.Remove(conn);
        }

        connections.Remove(steamConnection);
        connectionsToDispose.Enqueue(steamConnection);
    }

    internal void Update() {
        // Local lock to prevent entrance of new connections/listeners while updating
        lock (Lock) {
            while (toTransmit.TryDequeue(out var outMessage)) {
                Transmit(outMessage);
            }
            while (connectionsToDispose.Count > 0) {
                connectionsToDispose.Dequeue().Dispose();
            }

            foreach (var listener in listeners) {
                listener.Update(messageBuffer);
            }

            foreach (var connection in connections) {
                connection.Update(messageBuffer);
            }

            if ((DateTime.UtcNow - lastStatUpdate).TotalSeconds >= 1) {
                lastStatUpdate = DateTime.UtcNow;

                foreach (var listener in listeners) {
                    listener.UpdateStats();
                }

                foreach (var connection in connections) {
                    connection.UpdateStats();
                }
            }
        }
    }

    public void Dispose() {
        // Should (probably) let all connections and listeners be cleaned up by the Steam API
        // as soon as this object and the listeners/connections are disposed.
        lock (Lock) {
            while (connectionsToDispose.Count > 0) {
                connectionsToDispose.Dequeue().Dispose();
            }
        }
    }

    internal int AllocateChannelIndex() {
        return _channelPool++;
    }

    public IConnection CreateConnection(Uri uri, World world) {
        ExtractConnectionData(uri, out var user, out var channel, out var sessionId);
        // Streaming protocol doesn't use world... so timing of setting the world in the returned object will need
        // to be handled by the caller!  Think of the LSL world as a per-user world.

        lock (Lock) {
            var connection = new SteamConnection(user, channel, sessionId, this);
            connection.Address = uri;
            connections.Add(connection);
            return connection;
        }
    }

    public IEnumerable<IListener> CreateListeners(Dictionary<string, ushort> ports, World world) {
        // channelIndex starts at 0 as a SessionUser index, and is incremented by 1 for each additional channel.
        lock (Lock) {
            int lslChannel = AllocateChannelIndex();
            var listener = new SteamListener(localUser, lslChannel, world, this);
            listeners.Add(listener);
            return new SingleItemEnumerable<IListener>(listener);
        }
    }

    public void GetSupportedSchemes(List<string> schemes) {
        schemes.Add(Scheme);
    }

    public bool SupportsScheme(string scheme) {
        return scheme == Scheme;
    }

    public List<ConnectionConstructor> GetPrioritizedConnectionConstructors(IEnumerable<Uri> uris, World world, out string expectedSessionId) {
        // Filter out and store the URIs we care about
        List<Uri> steamConnectUris = new();
        expectedSessionId = null;

        foreach (var uri in uris) {
            if (SupportsScheme(uri.Scheme)) {
                // Steam SessionUser and channel are not used, but validate the URI in case it's of type 'steam://' but incorrect.
                // Session ID is constant so can be read from one URI. This simplifies the returned IConnection closure.
                ExtractConnectionData(uri, out var serverUser, out var serverChannel, out expectedSessionId);
                steamConnectUris.Add(uri);
            }
        }

        var result = new List<ConnectionConstructor>();
        // It doesn't matter if we use all uris here, since we filtered them out above and the ConnectionConstructors
        // delay the actual connection creation until after we stop here.
        foreach (var _uri in steamConnectUris) {
            var constructor = new ConnectionConstructor(this, _uri, () => CreateConnection(_uri, world));
            result.Add(constructor);
        }
        return result;
    }


    public void TransmitData(RawOutMessage data) {
        toTransmit.Enqueue(data);
    }

    private void ConnectionStatusChanged(SteamNetConnectionStatusChangedCallback_t info) {
        lock (Lock) {
            if (listenerMap.TryGetValue(info.m_info.m_hListenSocket, out var listener)) {
                listener.ConnectionStatusChanged(ref info);
            }
            else if (connectionMap.TryGetValue(info.m_hConn, out var connection)) {
                connection.ConnectionStatusChanged(ref info);
            }
            else {
                // Shouldn't happen!
                UniLog.Log($"Unrouted Status Changed: {info.m_info.m_eState}, Connection: {info.m_hConn}, Remote Identity: {info.m_info.m_identityRemote.GetSteamID()}");
            }
        }
    }

    /// <summary>
    /// Generate a LSL Connection URI using the 'steam' scheme.  These do not include a remote port, as
    /// client connections are handled over Steam Peer-to-peer relays.
    /// </summary>
    /// <param name="user">Steam SessionUser Id</param>
    /// <param name="channel">Remote server channel</param>
    /// <param name="sessionId">Session Id</param>
    /// <returns>
    /// URI of the form: steam://&lt;user>/&lt;channel>/&lt;sessionId>
    /// </returns>
    public Uri GenerateUri(CSteamID user, int channel, string sessionId) {
        return new Uri($"{Scheme}://{user.m_SteamID}/{channel}/{sessionId}");
    }

    public void ExtractConnectionData(Uri uri, out CSteamID user, out int channel, out string sessionId) {
        if (uri.Scheme != Scheme) {
            throw new Exception("Not a Steam connection URI! Passed uri: " + uri);
        }

        user = new CSteamID(ulong.Parse(uri.Host));
        channel = int.Parse(uri.Segments[1].Replace("/", ""));
        sessionId = uri.Segments[2].Replace("/", "");
    }

    public static bool NeedReassembly(uint size) {
        return size == SIZE_PREFIX_LENGTH
               || size > MAX_MESSAGE_SIZE;
    }

    public delegate void MessageHandler(CSteamID steamId, HSteamNetConnection connection, byte[] data, ulong length);

    public unsafe static void ExtractMessages(int count, IntPtr[] messages, MessageHandler callback, ConnectionFailureHandler connectionFailureCallback,
        ReassemblyStateFetcher reassemblyStateFetcher) {
        HashSet<HSteamNetConnection> failedConnections = null;
        for (int i = 0; i < count; i++) {
            var message = Marshal.PtrToStructure<SteamNetworkingMessage_t>(messages[i]);
            if (failedConnections == null || !failedConnections.Contains(message.m_conn)) {
                bool consumed = false;

                ref var state = ref reassemblyStateFetcher(message.m_conn);

                // Reassemble data if it came from a large packet
                if ((message.m_nFlags & (int)SteamNetworkingMessageSendFlags.k_nSteamNetworkingSend_Reliable) > 0) {
                    if (state.buffer != null || message.m_cbSize == SIZE_PREFIX_LENGTH) { // if we are reassembling a large packet, or this is the packet that indicates an upcoming large packet
                        if (state.buffer == null) { // if this is the first part of a large packet
                            var lengthData = (int*)message.m_pData;
                            if (*lengthData < 0 || *lengthData > NetworkManager.MAX_MESSAGE_SIZE) { // invalid length prefix
                                connectionFailureCallback(message.m_conn);
                                failedConnections = failedConnections ?? new HashSet<HSteamNetConnection>();
                                failedConnections.Add(message.m_conn);
                                continue;
                            }
                            state.expectingBytes = *lengthData;   // little endian
                            state.buffer = NetworkManager.GetArray(state.expectingBytes);
                            state.receivedBytes = 0;
                            consumed = true;
                        } else { // if we're in the middle of reassembling
                            if (state.receivedBytes + message.m_cbSize > state.expectingBytes || state.receivedBytes < 0 || state.expectingBytes < 0) { // we've got an invalid message
                                connectionFailureCallback(message.m_conn); // detach the client to be safe
                                failedConnections = failedConnections ?? new HashSet<HSteamNetConnection>();
                                failedConnections.Add(message.m_conn);
                                continue;

                            } else { // valid message, copy it
                                Marshal.Copy(message.m_pData, state.buffer, state.receivedBytes, message.m_cbSize);
                                state.receivedBytes += message.m_cbSize;
                                if (state.receivedBytes == state.expectingBytes) { // we've got the remainder of the message, Invoke handler
                                    callback(message.m_identityPeer.GetSteamID(), message.m_conn, state.buffer, (ulong)state.expectingBytes);
                                    state.buffer = null; // and reset the reassembly state
                                    state.expectingBytes = -1;
                                    state.receivedBytes = -1;
                                }
                                consumed = true;
                            }
                        }
                    }
                }

                if (!consumed) { // wasn't part of a reassembly - pass it to the callback as-is
                    var data = NetworkManager.GetArray(message.m_cbSize);
                    Marshal.Copy(message.m_pData, data, 0, message.m_cbSize);
                    callback(message.m_identityPeer.GetSteamID(), message.m_conn, data, (ulong)message.m_cbSize);
                }

                var messagePtr = messages[i];
                messages[i] = IntPtr.Zero;
                SteamNetworkingMessage_t.Release(messagePtr);
            }
        }
    }

    public void SetAppId(string appId) {
        Scheme = $"{appId}-steam";
    }
}
