/*
 * Accepts incoming QUIC connections for one World and wraps each in a QUIC_Connection. The
 * constructor fixes the server options and starts ListenToConnections in the background, which
 * binds through Initialize, tells the world its session URLs changed, then loops accepting
 * connections. Each connection's data and stats events are forwarded through this listener's own
 * events, and its Closed event removes it from _connections. The set and the cancellation flag are
 * handled under one lock, so Close and the accept loop cannot miss each other.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Quic;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class QUIC_Listener : IListener, IDisposable
{
	/// <summary>
	/// Same codes the client passes in its connection options.
	/// </summary>
	public const long STREAM_ERROR_CODE = 10L;

	public const long CLOSE_ERROR_CODE = 11L;

	private QuicListener? _listener;

	/// <summary>
	/// Live connections; always accessed under a lock on the set itself.
	/// </summary>
	private HashSet<QUIC_Connection> _connections = new HashSet<QUIC_Connection>();

	private CancellationTokenSource _cancellation;

	/// <summary>
	/// Set only when the port came from a configured range, so Close frees a port only in that
	/// case.
	/// </summary>
	private PortRange? _portRange;

	private QuicServerConnectionOptions _connectionOptions;

	public QUIC_Manager Manager { get; private set; }

	public World World { get; private set; }

	public bool IsActive => _listener != null;

	public int Port => _listener.LocalEndPoint.Port;

	/// <summary>
	/// Empty until binding finishes; afterwards one quic URI per filtered local address, all with
	/// the bound port.
	/// </summary>
	public IEnumerable<Uri> LocalUris
	{
		get
		{
			if (!IsActive)
			{
				yield break;
			}
			IPAddress[] filteredLocalIPs = NetUtils.FilteredLocalIPs;
			foreach (IPAddress ip in filteredLocalIPs)
			{
				IPEndPoint endpoint = new IPEndPoint(ip, Port);
				yield return new Uri($"{"quic"}://{endpoint}");
			}
		}
	}

	/// <summary>
	/// Yields one URI only when a public IP is configured, reusing the locally bound port.
	/// </summary>
	public IEnumerable<Uri> GlobalUris
	{
		get
		{
			if (!string.IsNullOrEmpty(Manager.Config?.PublicIP))
			{
				yield return new Uri($"quic://{Manager.Config?.PublicIP}:{Port}");
			}
		}
	}

	public bool GlobalUrisReady => _listener != null;

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	/// <summary>
	/// Returns before binding is done; IsActive stays false until Initialize assigns _listener. A
	/// port of 0 means no fixed port.
	/// </summary>
	public QUIC_Listener(QUIC_Manager manager, ushort port, World world, QUICConfig? config)
	{
		Manager = manager;
		World = world;
		_cancellation = new CancellationTokenSource();
		SslServerAuthenticationOptions authenticationOptions = new SslServerAuthenticationOptions
		{
			ApplicationProtocols = new List<SslApplicationProtocol>(1)
			{
				new SslApplicationProtocol(manager.ProtocolName)
			},
			ClientCertificateRequired = false,
			ServerCertificate = Manager.GetCertificate(),
			RemoteCertificateValidationCallback = delegate(object sender, X509Certificate? cert, X509Chain? chain, SslPolicyErrors policyErrors)
			{
				UniLog.Log($"Validating client certiciate:\n" + $"Sender: {sender}\n" + $"Cert: {cert}\n" + $"Chain: {chain}\n" + $"PolicyErrors: {policyErrors}");
				return true;
			}
		};
		// Every accepted connection gets this one options object through
		// ConnectionOptionsCallback: no bidirectional streams and three unidirectional ones,
		// matching the three a QUIC_Connection opens.
		_connectionOptions = new QuicServerConnectionOptions
		{
			DefaultStreamErrorCode = STREAM_ERROR_CODE,
			DefaultCloseErrorCode = CLOSE_ERROR_CODE,
			MaxInboundBidirectionalStreams = 0,
			MaxInboundUnidirectionalStreams = 3,
			ServerAuthenticationOptions = authenticationOptions
		};
		_ = Task.Run(async delegate
		{
			await ListenToConnections(port, config, _cancellation.Token);
		});
	}

	public void Close()
	{
		if (_listener != null)
		{
			_portRange?.Free(Port);
		}
		_portRange = null;
		// Cancelling inside the lock means the accept loop, which checks the token under the same
		// lock, either added its connection before this loop closes it or breaks without adding
		// it.
		lock (_connections)
		{
			_cancellation.Cancel();
			foreach (QUIC_Connection connection in _connections)
			{
				try
				{
					if (connection.IsOpen)
					{
						connection.Close();
					}
					connection.Dispose();
				}
				catch (Exception arg)
				{
					UniLog.Error($"Exception when closing connection:\n{arg}");
				}
			}
			if (_listener != null)
			{
				// Captured locally before the background disposal runs.
				QuicListener listener = _listener;
				_ = Task.Run(async delegate
				{
					try
					{
						await listener.DisposeAsync();
					}
					catch (Exception disposeException)
					{
						UniLog.Error($"Exception when disposing listener: {disposeException}");
					}
				});
			}
		}
	}

	public void Dispose()
	{
		// Only clears _listener, so IsActive and GlobalUrisReady turn false; Close does the real
		// teardown.
		_listener = null;
	}

	public void GlobalAnnounceRefresh()
	{
	}

	/// <summary>
	/// A nonzero port is bound directly and a failure propagates. With port 0 and a configured
	/// range, each port is tried and only a SocketException moves on to the next; with neither,
	/// port 0 lets the system pick.
	/// </summary>
	private async Task Initialize(ushort port, QUICConfig? config, CancellationToken cancellationToken)
	{
		QuicListenerOptions options = new QuicListenerOptions
		{
			ListenEndPoint = new IPEndPoint(IPAddress.Any, port),
			ApplicationProtocols = new List<SslApplicationProtocol>(1)
			{
				new SslApplicationProtocol(Manager.ProtocolName)
			},
			ConnectionOptionsCallback = (QuicConnection _, SslClientHelloInfo _, CancellationToken _) => new ValueTask<QuicServerConnectionOptions>(_connectionOptions)
		};
		if (port != 0)
		{
			QuicListener quicListener = await QuicListener.ListenAsync(options).ConfigureAwait(continueOnCapturedContext: false);
			_listener = quicListener;
		}
		else if (config?.Ports != null)
		{
			_portRange = config.Ports;
			if (!(await _portRange.TryAsync(async delegate(int p)
			{
				try
				{
					UniLog.Log($"Attempting QUIC Server start at {p}");
					options.ListenEndPoint = new IPEndPoint(IPAddress.Any, p);
					QuicListener rangeListener = await QuicListener.ListenAsync(options).ConfigureAwait(continueOnCapturedContext: false);
					_listener = rangeListener;
					return true;
				}
				catch (SocketException ex)
				{
					UniLog.Log($"Failed to start QUIC Server at {p}: {ex.Message}");
					return false;
				}
			})))
			{
				throw new Exception("Failed to start QUIC Listener at the port range");
			}
		}
		else
		{
			options.ListenEndPoint = new IPEndPoint(IPAddress.Any, port);
			QuicListener anyPortListener = await QuicListener.ListenAsync(options).ConfigureAwait(continueOnCapturedContext: false);
			_listener = anyPortListener;
		}
	}

	private async Task ListenToConnections(ushort port, QUICConfig? config, CancellationToken cancellationToken)
	{
		try
		{
			// Initialize must finish before NotifySessionURLsChanged, since the URIs depend on
			// Port. Any exception, in binding or accepting, is logged and ends the loop.
			await Initialize(port, config, cancellationToken);
			World.NotifySessionURLsChanged();
			while (!cancellationToken.IsCancellationRequested)
			{
				QuicConnection quicConnection = await _listener.AcceptConnectionAsync().ConfigureAwait(continueOnCapturedContext: false);
				UniLog.Log($"QuicConnection connected: {quicConnection.RemoteEndPoint}");
				QUIC_Connection connection = new QUIC_Connection(Manager, quicConnection);
				lock (_connections)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						break;
					}
					_connections.Add(connection);
				}
				connection.NewData += OnNewClientData;
				connection.StatsUpdated += OnClientStatsUpdates;
				connection.Closed += OnConnectionClosed;
				// Awaited, so the next accept waits until this connection's streams are open.
				await connection.StartProcessing();
			}
		}
		catch (Exception arg)
		{
			UniLog.Error($"Exception when listening to connections:\n{arg}");
		}
	}

	private void OnClientStatsUpdates(IConnection connection, Action<User> setStats)
	{
		this.StatsUpdated?.Invoke(connection, setStats);
	}

	/// <summary>
	/// Raised from QUIC_Connection.Close; removes the connection from the set and disposes it under
	/// the lock.
	/// </summary>
	private void OnConnectionClosed(IConnection connection)
	{
		UniLog.Log("QUIC Connection closed: " + connection);
		lock (_connections)
		{
			_connections.Remove((QUIC_Connection)connection);
			connection.Dispose();
		}
	}

	private void OnNewClientData(RawInMessage rawMessage)
	{
		this.NewData?.Invoke(rawMessage);
	}
}
