/*
 * Tracks the network connections of one session and the users they belong to, and drives both
 * sides of joining. On the joining side, ConnectToAsync tries the connection constructors from the
 * network manager one by one. The first one that connects becomes HostConnection, and its incoming
 * data goes to the session's incoming message queue. A SessionJoiner then runs the join. On the
 * authority side, a JoinRequest control message creates a SessionConnection keyed by the sender's
 * IConnection, and LinkConnectionToUser later adds that entry to the per-user map once it has a
 * user. Both maps are read and written under one lock, while illegal flow messages close the
 * sender's connection.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class SessionConnectionManager : IDisposable
{
    /// <summary>
    /// Lets callers use World and Network without nullable warnings once this returns true; true
    /// means the world exists and has not been disposed.
    /// </summary>
    [MemberNotNullWhen(true, nameof(World), nameof(Network))]
    private bool IsWorldValid => this.World is not null && !this.World.IsDisposed;

    /// <summary>
    /// Set only in ConnectToAsync after a host connection succeeds; until then VerifiedHostUserId
    /// and LocalUserID throw.
    /// </summary>
    private SessionJoiner? _joiner;

    /// <summary>
    /// Guards both dictionaries so an entry is added to or removed from them as one step.
    /// </summary>
    private readonly object _lock = new object();
    /// <summary>
    /// Keyed by transport connection; an entry exists from the JoinRequest onward, possibly before
    /// any user is assigned to it.
    /// </summary>
    private readonly Dictionary<IConnection, SessionConnection> _connections = [];
    /// <summary>
    /// Holds only connections that already carry a user, added by LinkConnectionToUser;
    /// RemoveConnection deletes from both maps.
    /// </summary>
    private readonly Dictionary<User, SessionConnection> _connectionsByUser = [];

    internal string VerifiedHostUserId {
        get
        {
            if (_joiner is null)
            {
                throw new InvalidOperationException("VerifiedHostUserId can only be accessed when joining a session");
            }
            return _joiner.VerifiedHostUserId;
        }
    }

    public Session Session { get; private set; }
    public World World => this.Session.World;

    public NetworkManager Network => this.Session.NetworkManager;
    public SessionMessageManager Messages => this.Session.Messages;
    public SessionListener? Listener { get; private set; }
    public IConnection? HostConnection { get; private set; }

    /// <summary>Description of the current network connection status</summary>
    public LocaleString ConnectionStatusDescription { get; private set; }
    /// <summary>Specific detail of the current network connection status state, may be null</summary>
    public LocaleString ConnectionStatusDetail { get; private set; }

    internal RefID LocalUserID
    {
        get
        {
            if (_joiner is null)
            {
                throw new InvalidOperationException("LocalUserID can only be accessed when joining a session");
            }
            return _joiner.LocalUserID;
        }
    }

    public SessionConnectionManager(Session session)
    {
        this.Session = session;
    }

    /// <summary>
    /// Throws ArgumentException when no user is linked, which includes a known connection whose
    /// handshake has not yet assigned a user.
    /// </summary>
    internal User GetUser(IConnection connection)
    {
        if (this.TryGetUser(connection, out User? user))
            return user;

        throw new ArgumentException($"There is no user associated with connection: {connection}");
    }

    /// <summary>
    /// Uses the dictionary indexer, so a user with no linked connection throws KeyNotFoundException
    /// instead of returning null.
    /// </summary>
    internal IConnection GetConnection(User user)
    {
        lock (this._lock)
            return this._connectionsByUser[user].Connection;
    }

    internal bool TryGetConnection(User user, out IConnection? connection)
    {
        lock (this._lock)
            if (this._connectionsByUser.TryGetValue(user, out SessionConnection? sessionConnection))
            {
                connection = sessionConnection.Connection;
                return true;
            }

        connection = null;
        return false;
    }

    internal User? GetUser(SyncMessage message)
    {
        return this.GetUser(message.Sender);
    }

    internal bool TryGetUser(SyncMessage message, out User? user)
    {
        return this.TryGetUser(message.Sender, out user);
    }

    /// <summary>
    /// Succeeds only when the connection is registered and its SessionConnection already carries a
    /// user; a connection still in the join handshake reports false.
    /// </summary>
    internal bool TryGetUser(IConnection connection, [NotNullWhen(true)] out User? user)
    {
        if (connection is null) 
            throw new ArgumentNullException(nameof(connection));

        lock (this._lock)
            if (this._connections.TryGetValue(connection, out SessionConnection? sessionConnection) && sessionConnection.User is not null)
            {
                user = sessionConnection.User;
                return true;
            }

        user = null;
        return false;
    }

    /// <summary>
    /// Appends to the caller's list without clearing it. For users [A, B] where only A is linked,
    /// A's connection is added first. Then B either throws, leaving A's connection already
    /// appended, or is skipped when skipUnvailable is true.
    /// </summary>
    internal void GetConnections(IReadOnlyList<User> users, List<IConnection> connections, bool skipUnvailable = false)
    {
        lock (this._lock)
            foreach (User user in users)
                if (this._connectionsByUser.TryGetValue(user, out SessionConnection? connection))
                    connections.Add(connection.Connection);
                else if (!skipUnvailable)
                    throw new Exception("Connection not available for user: " + user);
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for a connection that was never registered. Removal
    /// from both maps and disposal of the SessionConnection all happen inside the lock.
    /// </summary>
    internal void RemoveConnection(IConnection connection)
    {
        lock (this._lock)
        {
            SessionConnection sessionConnection = this._connections[connection];
            this._connections.Remove(connection);
            if (sessionConnection.User != null)
            {
                this._connectionsByUser.Remove(sessionConnection.User);
            }

            sessionConnection.Dispose();
        }
    }

    /// <summary>
    /// Logs, then destroys the whole world rather than a single connection; does nothing more if
    /// the world is already gone.
    /// </summary>
    internal void TriggerLocalFatalFailure(string reason)
    {
        UniLog.Log("Local fatal failure: " + reason);
        if (this.IsWorldValid)
            this.World.Destroy();
    }

    /// <summary>
    /// Affects only this one connection: it is logged and closed, and the world keeps running.
    /// </summary>
    internal void TriggerFatalFailure(IConnection connection, string reason)
    {
        UniLog.Log($"Fatal failure for connection: {connection} - {reason}");
        connection.Close();
    }

    /// <summary>
    /// The listener can be started once per manager; a second call throws. The result is whatever
    /// SessionListener.Start reports for the given ports.
    /// </summary>
    internal bool StartListener(Dictionary<string, ushort>? ports = null)
    {
        if (this.Listener != null)
            throw new InvalidOperationException("Listener has already been started");
        this.Listener = new SessionListener(this);
        return this.Listener.Start(ports);
    }

    /// <summary>
    /// Dictionary.Add throws if the user is already linked, so each user can own at most one linked
    /// connection.
    /// </summary>
    internal void LinkConnectionToUser(SessionConnection connection)
    {
        if (connection.User == null)
            throw new InvalidOperationException("SessionConnection must have user associated with it on order to link");
        lock (this._lock)
            this._connectionsByUser.Add(connection.User, connection);
    }

    /// <summary>
    /// Handles messages meant for the joining side. If no join is in progress, or the joiner
    /// refuses the message, the sender is temporarily banned and its connection closed.
    /// </summary>
    internal void RouteJoinerFlowMessage(SyncMessage message)
    {
        if (_joiner == null || !_joiner.ProcessJoinMessage(message))
        {
            BanManager.TempBanConnection(message.Sender);
            this.TriggerFatalFailure(message.Sender, "Received illegal joiner flow message");
        }
    }

    /// <summary>
    /// Handles messages from users joining this world. These are ignored once the world is gone.
    /// Only the authority may accept them; any other peer temporarily bans and closes the sender.
    /// </summary>
    internal void RouteJoiningUserFlowMessage(ControlMessage message)
    {
        if (!this.IsWorldValid)
            return;
        if (!this.World.IsAuthority)
        {
            BanManager.TempBanConnection(message.Sender);
            this.TriggerFatalFailure(message.Sender,
                "Received illegal join flow control message from the user");
        }
        else
        {
            SessionConnection sessionConnection;
            if (message.ControlMessageType == ControlMessage.Message.JoinRequest)
            {
                // This lookup and the Add below run together under _lock, like the other accesses to
                // _connections.
                SessionConnection? created = null;
                lock (this._lock)
                {
                    if (!this._connections.ContainsKey(message.Sender))
                    {
                        created = new SessionConnection(this, message.Sender);
                        this._connections.Add(message.Sender, created);
                    }
                }
                // created stays null only when the connection already had an entry, so a repeated
                // JoinRequest closes the connection instead of restarting the handshake.
                if (created is null)
                {
                    this.TriggerFatalFailure(message.Sender, "Received duplicate JoinRequest control message");
                    return;
                }
                sessionConnection = created;
                // The handshake starts outside the lock, after the entry is already visible to
                // other threads.
                sessionConnection.StartJoinHandshake(message);
            }
            else if (this.TryGetSessionConnection(message.Sender, out sessionConnection))
                sessionConnection.ProcessJoinControlMessage(message);
            else
                this.TriggerFatalFailure(message.Sender,
                    "Received message other than JoinRequest as the first join flow message");
        }
    }

    private bool TryGetSessionConnection(IConnection connection, [NotNullWhen(true)] out SessionConnection? sessionConnection)
    {
        lock (this._lock)
            return this._connections.TryGetValue(connection, out sessionConnection);
    }

    internal void UpdateConnectionStatus(LocaleString description, LocaleString detail)
    {
        ConnectionStatusDescription = description;
        ConnectionStatusDetail = detail;
    }

    /// <summary>
    /// Clears the detail so text from an earlier stage is not shown under the new description.
    /// </summary>
    internal void UpdateConnectionDescription(LocaleString description)
    {
        ConnectionStatusDescription = description;
        ConnectionStatusDetail = null;
    }

    /// <summary>
    /// Passed to IConnection.Connect in TryConnect as the callback for progress detail.
    /// </summary>
    internal void UpdateConnectionStatusDetail(LocaleString detail)
    {
        ConnectionStatusDetail = detail;
    }

    /// <summary>
    /// Returns false without connecting when the world is gone or no constructor matches.
    /// Constructors are tried strictly in order and the first success ends the loop. For example,
    /// if the first fails and the second connects, the third is never tried. The expectedSessionId
    /// produced alongside the constructors is handed to the joiner, and true is returned after
    /// JoinSession has been awaited.
    /// </summary>
    internal async Task<bool> ConnectToAsync(IEnumerable<Uri> addresses)
    {
        if (!this.IsWorldValid)
        {
            UpdateConnectionDescription("World.Error.SessionEnded".AsLocaleKey());
            return false;
        }
        UpdateConnectionDescription("World.Connection.EstablishingConnection".AsLocaleKey());
        List<ConnectionConstructor>? constructors = this.Network.GetConnectionConstructors(addresses, this.World, out string expectedSessionId);
        if (constructors is null)
        {
            ConnectionFailure("World.Connection.NoProtocolsAvailable".AsLocaleKey());
            return false;
        }
        foreach (ConnectionConstructor constructor in constructors)
        {
            if (await this.TryConnect(constructor).ConfigureAwait(false))
            {
                _joiner = new SessionJoiner(this);
                await _joiner.JoinSession(expectedSessionId);
                return true;
            }
        }
        ConnectionFailure("World.Connection.AllProtocolsFailed".AsLocaleKey());
        return false;
    }

    /// <summary>
    /// Logs the localized text while the world still exists, otherwise the LocaleString's own
    /// ToString.
    /// </summary>
    private void ConnectionFailure(LocaleString description)
    {
        UpdateConnectionDescription(description);
        string str = description.ToString();
        if(this.IsWorldValid)
            str = LocaleHelper.GetLocalized(this.World, description);
        UniLog.Warning("Connection failure due to: " + str);
    }

    /// <summary>
    /// Turns the event-driven connect into an awaitable result: whichever of Connected,
    /// ConnectionFailed or Closed fires first completes the source. Closed uses TrySetResult so a
    /// later close does not throw. An exception thrown by Connect itself also counts as failure.
    /// Only a successful connection is kept as HostConnection and gets the host handlers attached.
    /// </summary>
    private async Task<bool> TryConnect(ConnectionConstructor constructor)
    {
        UniLog.Log("Connecting to: " + constructor.uri?.ToString());
        IConnection connection = constructor.CreateConnection();
        TaskCompletionSource<bool> task = new TaskCompletionSource<bool>();
        connection.Connected += (IConnection c) =>
        {
            UniLog.Log("Connected to: " + constructor.uri?.ToString());
            task.SetResult(true);
        };

        connection.ConnectionFailed += (IConnection c) =>
        {
            UniLog.Log($"Connection to {c.Address} failed: " + c.FailReason);
            task.SetResult(false);
        };

        connection.Closed += (IConnection c) =>
        {
            UniLog.Log($"Connection to {c.Address} closed: " + c.FailReason);
            task.TrySetResult(false);
        };

        try
        {
            connection.Connect(UpdateConnectionStatusDetail);
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception when connecting to session at {connection.Address}:\n{e}");
            task.SetResult(false);
        }

        bool succeeded = await task.Task.ConfigureAwait(false);

        if (succeeded)
        {
            this.HostConnection = connection;
            connection.NewData += this.OnNewHostData;
            connection.StatsUpdated += this.OnStatsUpdated;
            // These handlers are attached after the await, so they only see events that follow a
            // successful connect.
            connection.Closed += this.OnHostConnectionClosed;
        }
        return succeeded;
    }

    /// <summary>
    /// Exceptions are logged and swallowed so they do not propagate back into the connection that
    /// raised Closed.
    /// </summary>
    private void OnHostConnectionClosed(IConnection connection)
    {
        try
        {
            if (!this.IsWorldValid) return;
            this.World.HostConnectionClosed();
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception invoking HostConnectionClosed:\n{e}");
        }
    }

    /// <summary>
    /// The authority credits stats to the user linked to the connection, skipping unlinked ones;
    /// other peers credit their local user, since their only connection is the host. Applying the
    /// stats is deferred to RunSynchronously. The running-state and disposal checks are repeated
    /// there because the world or the user can change before the callback runs.
    /// </summary>
    internal void OnStatsUpdated(IConnection connection, Action<User> setStats)
    {
        if (!this.IsWorldValid) return;
        if (this.World.State != World.WorldState.Running) return;
        User user;
        if (this.World.IsAuthority)
        {
            if (!this.TryGetUser(connection, out user))
                return;
        }
        else
            user = this.World.LocalUser;

        this.World.RunSynchronously(() =>
        {
            if (this.World.State != World.WorldState.Running) return;
            if (user is null || user.IsDisposed) return;
            setStats.Invoke(user);
        });
    }

    /// <summary>
    /// Hands raw host data to the incoming pipeline for decoding.
    /// </summary>
    private void OnNewHostData(RawInMessage rawMessage)
    {
        this.Messages.Incoming.EnqueueReceivedMessage(rawMessage);
    }

    /// <summary>
    /// Disposes the listener, each session connection, then the host connection. An exception stops
    /// the sequence at that point and is logged rather than rethrown.
    /// </summary>
    public void Dispose()
    {
        try
        {
            GC.SuppressFinalize(this);

            this.Listener?.Dispose();
            foreach (var kvp in this._connections)
            {
                kvp.Value.Dispose();
            }
            this.HostConnection?.Dispose();
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception disposing {this.GetType().Name}:\n{e}");
        }
    }
}
