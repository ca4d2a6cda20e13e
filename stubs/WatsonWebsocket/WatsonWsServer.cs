// Replacement for WatsonWebsocket's WatsonWsServer: a small websocket server on .NET's own
// HttpListener and System.Net.WebSockets, with the members the engine's link host calls.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WatsonWebsocket;

/// <summary>
/// Accepts websocket clients on one host and port. Events are raised one at a time for all
/// clients together (never concurrently), and for each client in this order: ClientConnected,
/// then its messages in the order they arrived, then ClientDisconnected.
/// </summary>
public class WatsonWsServer : IDisposable
{
	private readonly string _prefix;

	private readonly ConcurrentDictionary<Guid, ClientMetadata> _clients = new ConcurrentDictionary<Guid, ClientMetadata>();

	private readonly object _eventLock = new object();

	private HttpListener _listener;

	private CancellationTokenSource _stopping;

	public event EventHandler<ConnectionEventArgs> ClientConnected;

	public event EventHandler<DisconnectionEventArgs> ClientDisconnected;

	public event EventHandler<MessageReceivedEventArgs> MessageReceived;

	public WatsonWsServer(string hostname, int port, bool ssl)
	{
		if (port < 0 || port > 65535)
		{
			throw new ArgumentOutOfRangeException(nameof(port));
		}
		_prefix = $"{(ssl ? "https" : "http")}://{hostname}:{port}/";
	}

	/// <summary>
	/// Starts listening; throws when the address cannot be bound (for example a port in use).
	/// </summary>
	public void Start()
	{
		if (_listener != null)
		{
			throw new InvalidOperationException("The server is already running");
		}
		var listener = new HttpListener();
		listener.Prefixes.Add(_prefix);
		listener.Start();
		_listener = listener;
		_stopping = new CancellationTokenSource();
		Task.Run(() => AcceptLoop(listener, _stopping.Token));
	}

	/// <summary>
	/// Stops accepting and closes every connected client; each gets its ClientDisconnected.
	/// </summary>
	public void Stop()
	{
		HttpListener listener = _listener;
		if (listener == null)
		{
			return;
		}
		_listener = null;
		_stopping.Cancel();
		listener.Close();
		foreach (ClientMetadata client in _clients.Values)
		{
			client.Socket.Abort();
		}
	}

	/// <summary>
	/// Sends a text message; false when the client is not connected or the send failed.
	/// </summary>
	public async Task<bool> SendAsync(Guid guid, string data)
	{
		if (!_clients.TryGetValue(guid, out ClientMetadata client))
		{
			return false;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(data ?? "");
		// A websocket allows one send at a time.
		await client.SendLock.WaitAsync().ConfigureAwait(false);
		try
		{
			await client.Socket.SendAsync(bytes, WebSocketMessageType.Text, true, CancellationToken.None).ConfigureAwait(false);
			return true;
		}
		catch (Exception ex) when (ex is WebSocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
		{
			return false;
		}
		finally
		{
			client.SendLock.Release();
		}
	}

	public void Dispose() => Stop();

	private async Task AcceptLoop(HttpListener listener, CancellationToken stopping)
	{
		while (!stopping.IsCancellationRequested)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync().ConfigureAwait(false);
			}
			catch (Exception) when (stopping.IsCancellationRequested || !listener.IsListening)
			{
				return;
			}
			catch (HttpListenerException)
			{
				continue;
			}
			_ = Task.Run(() => Serve(context, stopping));
		}
	}

	private async Task Serve(HttpListenerContext context, CancellationToken stopping)
	{
		if (!context.Request.IsWebSocketRequest)
		{
			context.Response.StatusCode = 400;
			context.Response.Close();
			return;
		}
		WebSocket socket;
		try
		{
			socket = (await context.AcceptWebSocketAsync(null).ConfigureAwait(false)).WebSocket;
		}
		catch (Exception)
		{
			context.Response.Close();
			return;
		}
		var client = new ClientMetadata(Guid.NewGuid(), context.Request.RemoteEndPoint, socket);
		_clients[client.Guid] = client;
		Raise(ClientConnected, new ConnectionEventArgs(client));
		try
		{
			await ReceiveLoop(client, stopping).ConfigureAwait(false);
		}
		catch (Exception ex) when (ex is WebSocketException || ex is OperationCanceledException || ex is ObjectDisposedException)
		{
			// The connection broke or the server is stopping; either way the client is gone.
		}
		finally
		{
			_clients.TryRemove(client.Guid, out _);
			socket.Dispose();
			Raise(ClientDisconnected, new DisconnectionEventArgs(client));
		}
	}

	private async Task ReceiveLoop(ClientMetadata client, CancellationToken stopping)
	{
		var buffer = new byte[64 * 1024];
		var message = new MemoryStream();
		while (client.Socket.State == WebSocketState.Open)
		{
			WebSocketReceiveResult result = await client.Socket.ReceiveAsync(buffer, stopping).ConfigureAwait(false);
			if (result.MessageType == WebSocketMessageType.Close)
			{
				await client.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).ConfigureAwait(false);
				return;
			}
			message.Write(buffer, 0, result.Count);
			if (!result.EndOfMessage)
			{
				continue;
			}
			var data = new ArraySegment<byte>(message.GetBuffer(), 0, (int)message.Length);
			Raise(MessageReceived, new MessageReceivedEventArgs(client, data, result.MessageType));
			message = new MemoryStream();
		}
	}

	/// <summary>
	/// Raises an event under the server's one lock. A handler's exception is not allowed to end the
	/// client's connection.
	/// </summary>
	private void Raise<T>(EventHandler<T> handler, T args)
	{
		if (handler == null)
		{
			return;
		}
		lock (_eventLock)
		{
			try
			{
				handler(this, args);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine($"WatsonWsServer: event handler threw: {ex}");
			}
		}
	}
}
