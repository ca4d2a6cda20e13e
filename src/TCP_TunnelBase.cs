/*
 * Tunnels TCP traffic between the host and other users through the session's direct messages. One
 * side runs a loopback listener whose bytes are sent to a peer as messages. The other side gives
 * each peer a TCP_ProxyConnection, opened by the subclass's InitializeConnection, whose bytes are
 * sent back. An empty message means the sending end disconnected. The host keeps one connection
 * per user and a non-host keeps one host connection. By default each non-host runs a listener
 * served by the host; with CreateListenerForOwner set, the host also runs a listener served by the
 * owning user, who then runs none.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Sockets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base class for a user component that creates a tunnel between host and another user. Host initializes the connection.
/// </summary>
public abstract class TCP_TunnelBase : UserComponent, IDirectNetworkMessageHandler
{
    private TCP_ProxyListener _listener;
    private TCP_ProxyConnection _hostConnection;
    private Dictionary<User, TCP_ProxyConnection> _connections;

    /// <summary>
    /// Called on the side that makes the outgoing connection, once for each TCP_ProxyConnection, to
    /// connect the client. The token is cancelled when that connection is disposed.
    /// </summary>
    protected abstract Task InitializeConnection(User remoteUser, TcpClient client, CancellationToken cancellationToken);

    public bool IsLocalUserOwner => User.IsLocalUser;
    protected virtual bool CreateListenerForOwner => false;

    public bool HasConnectedToListener
    {
        get
        {
            CheckListener();
            return _listener.IsClientConnected;
        }
    }

    protected int ListenerPort
    {
        get
        {
            CheckListener();
            return _listener.Port;
        }
    }

    private void CheckListener()
    {
        if (_listener == null)
            throw new InvalidOperationException("This instance does not have listener");
    }

    /// <summary>
    /// The peer that receives listener traffic: the owner when sent from the host, and the host
    /// when sent from anyone else.
    /// </summary>
    protected User ListenerDataTarget
    {
        get
        {
            if (World.IsAuthority)
            {
                if (!CreateListenerForOwner)
                {
                    throw new InvalidOperationException("Only the host has a listener and they cannot target themselves");
                }
                return User;
            }
            else
            {
                return World.HostUser;
            }
        }
    }

    private void OnNewListenerData(ReadOnlySpan<byte> data)
    {
        if (IsDisposed)
            return;

        World.Session.DirectMessages.Send(this, ListenerDataTarget, data.ToArray());
    }

    private void OnListenerDisconnected()
    {
        if (IsDisposed)
            return;

        UniLog.Log($"Listener disconnected on {ReferenceID}");
        // An empty message is the disconnect signal that Receive looks for.
        World.Session.DirectMessages.Send(this, ListenerDataTarget, Array.Empty<byte>());
    }

    private void OnNewUserData(User user, ReadOnlySpan<byte> data)
    {
        if (IsDisposed)
            return;

        World.Session.DirectMessages.Send(this, user, data.ToArray());
    }

    /// <summary>
    /// Tells the peer the connection ended and drops it, so the next data from that peer opens a
    /// new connection.
    /// </summary>
    private void OnUserDisconnected(User user)
    {
        if (IsDisposed)
            return;

        UniLog.Log($"User {user} disconnected on {ReferenceID}");
        World.Session.DirectMessages.Send(this, user, Array.Empty<byte>());
        // Non-hosts only have the host connection and no map.
        if (_connections == null)
        {
            var hostConnection = _hostConnection;
            _hostConnection = null;
            hostConnection?.Dispose();
            return;
        }

        lock (_connections)
        {
            if (_connections.TryGetValue(user, out var connection))
            {
                _connections.Remove(user);
                connection.Dispose();
            }
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        World.Session.DirectMessages.RegisterHandler(this);

        if (ShouldCreateListener)
            _listener = new TCP_ProxyListener(OnNewListenerData, OnListenerDisconnected);

        // Only the host keeps connections per user, so a null _connections marks a non-host.
        if (World.IsAuthority)
            _connections = new Dictionary<User, TCP_ProxyConnection>();
    }

    private bool ShouldCreateListener
    {
        get
        {
            if (World.IsAuthority)
                return CreateListenerForOwner;
            else
            {
                if (!CreateListenerForOwner)
                    return true;

                if (IsLocalUserOwner)
                    return false;
                return true;
            }
        }
    }

    /// <summary>
    /// Matches ShouldCreateListener and ListenerDataTarget. It is true when messages from
    /// sourceUser belong to this side's listener rather than to an outgoing connection.
    /// </summary>
    private bool TargetsListener(User sourceUser)
    {
        if (World.IsAuthority)
        {
            if (!CreateListenerForOwner)
                return false;
            return sourceUser == this.User;
        }
        else
        {
            if (!CreateListenerForOwner)
                return true;

            return !IsLocalUserOwner;
        }
    }

    public void Receive(User sourceUser, byte[] data)
    {
        if (IsDisposed)
            return;

        // Null and empty data both count as a disconnect.
        bool disconnected = (data?.Length ?? 0) == 0;

        if (TargetsListener(sourceUser))
        {
            if (disconnected)
            {
                UniLog.Log($"User {sourceUser} disconnected from listener on {ReferenceID}");
                _listener.DisconnectClient();
            }
            else
            {
                _listener.Send(data);
            }
        }
        else
        {
            if (World.IsAuthority)
            {
                TCP_ProxyConnection connection;
                lock (_connections)
                {
                    // The first data from a user opens a connection, while a disconnect from an
                    // unknown user is ignored.
                    if (!_connections.TryGetValue(sourceUser, out connection))
                    {
                        if (disconnected)
                            return;

                        UniLog.Log($"User {sourceUser} connected to proxy connection on {ReferenceID}");
                        connection = new TCP_ProxyConnection(new TCP_ProxyInitializer(InitializeConnection), OnNewUserData, OnUserDisconnected, sourceUser);
                        _connections.Add(sourceUser, connection);
                    }

                    if (disconnected)
                    {
                        UniLog.Log($"User {sourceUser} disconnected to proxy connection on {ReferenceID}");
                        _connections.Remove(sourceUser);
                    }
                }

                // Dispose and Send run outside the lock, and Send queues the data until the
                // connection's stream exists.
                if (disconnected)
                    connection.Dispose();
                else
                    connection.Send(data);
            }
            else
            {
                if (_hostConnection == null)
                {
                    if (disconnected)
                        return;

                    UniLog.Log($"Host connected to proxy connection on {ReferenceID}");
                    // On a non-host, messages outside the listener path come from the host, so one
                    // connection serves them all.
                    _hostConnection = new TCP_ProxyConnection(new TCP_ProxyInitializer(InitializeConnection), OnNewUserData, OnUserDisconnected, sourceUser);
                }

                if (disconnected)
                {
                    var connection = _hostConnection;
                    _hostConnection = null;
                    UniLog.Log($"Host disconnected to proxy connection on {ReferenceID}");
                    connection?.Dispose();
                }
                else
                {
                    _hostConnection.Send(data);
                }
            }
        }
    }

    /// <summary>
    /// Drops a leaving user's connection. Dispose cancels it, so no disconnect message is sent
    /// back.
    /// </summary>
    public override void OnUserLeft(User user)
    {
        base.OnUserLeft(user);
        if (!World.IsAuthority)
            return;

        lock (_connections)
        {
            if (_connections.TryGetValue(user, out var connection))
            {
                _connections.Remove(user);
                connection.Dispose();
            }
        }
    }

    /// <summary>
    /// Unregistering first stops new messages from arriving, and the IsDisposed checks in the
    /// callbacks keep in-flight ones from sending.
    /// </summary>
    protected override void OnDispose()
    {
        base.OnDispose();
        World.Session.DirectMessages.UnregisterHandler(this);
        _listener?.Dispose();
        _hostConnection?.Dispose();
        _hostConnection = null;

        if (_connections != null)
        {
            lock (_connections)
            {
                foreach (var conn in _connections)
                    conn.Value.Dispose();

                _connections.Clear();
            }
        }
    }
}
