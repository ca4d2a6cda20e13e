/*
 * Accepts TCP clients on a background loop and wraps each one in a TCP_Connection whose data and
 * stats events are forwarded through the listener's own events. The port is fixed when nonzero,
 * otherwise taken from the configured range, and otherwise chosen by the system. Close cancels the
 * loop, stops the socket and closes every tracked connection.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class TCP_Listener : IListener
{
	private TcpListener _listener;

	private CancellationTokenSource _cancellation;

	public bool IsActive => _listener.Server.IsBound;

	public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

	public IEnumerable<Uri> LocalUris
	{
		get
		{
			foreach (var v4 in NetUtils.FilteredLocalIPs)
			{
				var ep = new IPEndPoint(v4, Port);
				yield return new Uri($"tcp://{ep}");
			}
		}
	}

	public IEnumerable<Uri> GlobalUris
	{
		get { yield break; }
	}

	public bool GlobalUrisReady => true;

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;


	private HashSet<TCP_Connection> _connections = new HashSet<TCP_Connection>();
	private PortRange _portRange;

	public TCP_Listener(ushort port, World world, LNLConfig config)
	{
		_cancellation = new CancellationTokenSource();
		if (port != 0)
		{
			_listener = new TcpListener(IPAddress.Any, port);
			_listener.Start();
		}
		else if (config?.Ports != null)
		{
			_portRange = config.Ports;
			if (!_portRange.Try(a => {
				try
                {
					UniLog.Log($"Attempting TCP Server start at {a}");
					_listener = new TcpListener(IPAddress.Any, a);
					_listener.Start();
					return true;
                }
                catch (SocketException e)
                {
					UniLog.Log($"Failed to start TCP Server at {a}: {e.Message}");
					return false;
                }
			}))
            {
				throw new Exception("Failed to start TCP Listener at the port range");
            }
		}
		else
		{
			_listener = new TcpListener(IPAddress.Any, 0);
			_listener.Start();
		}
		// The accept loop starts only after the socket is listening, so AcceptTcpClientAsync
		// always runs on a started listener.
		_ = Task.Run(async () => await ListenToConnections(_cancellation.Token));
	}

	public void Close()
	{
        _portRange?.Free(Port);
        _portRange = null;

		lock (_connections)
		{
			_cancellation.Cancel();
			_listener.Stop();

			// Iterates a copy because closing a connection raises Closed, whose handler removes it
			// from the set on this same thread; the lock is re-entrant, so that removal does not
			// block.
			foreach (var connection in new List<TCP_Connection>(_connections))
			{
				connection.Close();
				connection.Dispose();
			}
		}
	}

	public void Dispose()
	{
		_listener = null;
	}

	public void GlobalAnnounceRefresh() { }

	private async Task ListenToConnections(CancellationToken cancellationToken)
	{
		while (!cancellationToken.IsCancellationRequested)
		{
			var c = await _listener.AcceptTcpClientAsync().ConfigureAwait(false);
			UniLog.Log("TcpClient connected: " + c.Client.RemoteEndPoint);

			var connection = new TCP_Connection(c);

			lock (_connections)
			{
				// Checked under the same lock that Close takes, so a client accepted after Close
				// has started is never added to the set.
				if (cancellationToken.IsCancellationRequested)
					break;

				_connections.Add(connection);
			}

			connection.NewData += OnNewClientData;
			connection.StatsUpdated += OnClientStatsUpdates;
			connection.Closed += OnConnectionClosed;
			connection.StartProcessing();
		}
	}

	private void OnClientStatsUpdates(IConnection connection, Action<User> setStats)
	{
		StatsUpdated?.Invoke(connection, setStats);
	}

	private void OnConnectionClosed(IConnection connection)
	{
		UniLog.Log("TCP Connection closed: " + connection);

		lock (_connections)
		{
			// Removal and Dispose happen under the lock so they do not race with the accept loop
			// adding new connections.
			_connections.Remove((TCP_Connection)connection);
			connection.Dispose();
		}
	}

	private void OnNewClientData(RawInMessage rawMessage)
	{
		NewData?.Invoke(rawMessage);
	}
}
