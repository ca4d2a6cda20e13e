/*
 * Carries length-prefixed messages over a QUIC connection, either dialed out through Connect or
 * wrapped from an already accepted QuicConnection. StartProcessing opens three outbound
 * unidirectional streams with different priorities, funnels sends through a single-worker dataflow
 * block, and starts background loops that accept the peer's inbound streams and raise stats once a
 * second. Each inbound stream is read on its own task, and each complete frame is raised through
 * NewData. Close cancels the shared token that stops these loops, so it must come after
 * StartProcessing has created the transmit block.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Quic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class QUIC_Connection : IConnection, IDisposable
{
	private object _transmitLock = new object();

	private QuicConnection _client;

	private CancellationTokenSource _cancellation;

	private QuicStream _streamStream;

	private QuicStream _primaryStream;

	private QuicStream _backgroundStream;

	private ActionBlock<QUIC_TransmissionData> _transmitProcessor;

	/// <summary>
	/// Traffic counters are written from several tasks through Interlocked and read by
	/// UpdateUserStats.
	/// </summary>
	private ulong _transmittedBytes;

	private ulong _receivedBytes;

	private int _transmittedMessages;

	private int _receivedMessages;

	private int _transmittedDatagrams;

	private int _receivedDatagrams;

	private PortRange? _portRange;

	/// <summary>
	/// Reused for every outgoing length prefix; this relies on the transmit block running only one
	/// item at a time.
	/// </summary>
	private byte[] _sizeWriteBuffer = new byte[4];

	private bool _closed;

	private const uint QUIC_PARAM_STREAM_PRIORITY = 134217731u;

	private static FieldInfo _handleField;

	private static MethodInfo _setMethod;

	public bool IsOpen => _client != null;

	public QUIC_Manager Manager { get; private set; }

	public string FailReason { get; private set; }

	public IPAddress IP { get; private set; }

	public Uri Address { get; private set; }

	public string Identifier { get; private set; }

	public IPAddress BindIP { get; private set; }

	public int LocalPort { get; private set; }

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public event ConnectionEvent Connected;

	public event ConnectionEvent ConnectionFailed;

	public event ConnectionEvent Closed;

	/// <summary>
	/// Outgoing side: only the target is recorded here, and the connection itself is made later by
	/// Connect using the configured port range.
	/// </summary>
	public QUIC_Connection(QUIC_Manager manager, Uri address, IPAddress bindIp, QUICConfig? config)
	{
		_cancellation = new CancellationTokenSource();
		Manager = manager;
		Address = address;
		Identifier = address.Host;
		BindIP = bindIp;
		if (IPAddress.TryParse(Address.Host, out var ip))
		{
			IP = ip;
		}
		_portRange = config?.Ports ?? PortRange.Any;
	}

	/// <summary>
	/// Incoming side: wraps an existing QuicConnection, so there is no port range to free and
	/// Connect is not used.
	/// </summary>
	public QUIC_Connection(QUIC_Manager manager, QuicConnection client)
	{
		Manager = manager;
		_client = client;
		_cancellation = new CancellationTokenSource();
		IP = _client.RemoteEndPoint.Address;
		Identifier = $"QUIC:{IP}";
	}

	/// <summary>
	/// Stream open order fixes the priorities: unreliable traffic gets 255, reliable foreground
	/// traffic gets 127, and background traffic gets 0. The transmit block must exist before
	/// Transmit is called, and the read and stats loops share the cancellation token that Close
	/// cancels.
	/// </summary>
	public async Task StartProcessing()
	{
		CancellationToken token = _cancellation.Token;
		QuicStream quicStream = await _client.OpenOutboundStreamAsync(QuicStreamType.Unidirectional, token);
		_streamStream = quicStream;
		quicStream = await _client.OpenOutboundStreamAsync(QuicStreamType.Unidirectional, token);
		_primaryStream = quicStream;
		quicStream = await _client.OpenOutboundStreamAsync(QuicStreamType.Unidirectional, token);
		_backgroundStream = quicStream;
		SetPriority(_streamStream, 255);
		SetPriority(_primaryStream, 127);
		SetPriority(_backgroundStream, 0);
		_transmitProcessor = new ActionBlock<QUIC_TransmissionData>(TransmitData, new ExecutionDataflowBlockOptions
		{
			MaxDegreeOfParallelism = 1,
			EnsureOrdered = true
		});
		_ = Task.Run(async delegate
		{
			await ProcessIncomingStreams(token);
		});
		_ = Task.Run(async delegate
		{
			await UpdateStats(token);
		});
	}

	/// <summary>
	/// Copies the span into a pooled array because the span is only valid during the callback; the
	/// array goes back to the pool through NetworkManager.ReturnArray.
	/// </summary>
	private void OnDatagramReceived(QuicConnection sender, ReadOnlySpan<byte> buffer)
	{
		byte[] datagram = NetworkManager.GetArray(buffer.Length);
		buffer.CopyTo(datagram);
		RawInMessage rawMessage = new RawInMessage(this, datagram, 0, buffer.Length, NetworkManager.ReturnArray, datagram);
		_receivedDatagrams++;
		this.NewData(rawMessage);
	}

	/// <summary>
	/// Each accepted stream gets its own reader task, so a slow stream does not block acceptance of
	/// the others.
	/// </summary>
	private async Task ProcessIncomingStreams(CancellationToken token)
	{
		while (!token.IsCancellationRequested)
		{
			QuicStream stream = await _client.AcceptInboundStreamAsync(token);
			_ = Task.Run(async delegate
			{
				await ProcessIncomingData(stream, token);
			});
		}
	}

	public void Close()
	{
		// Makes teardown happen once, even when a read failure and a transmit failure both call
		// Close.
		if (!Interlocked.Exchange(ref _closed, true))
		{
			UniLog.Log($"Closing QUIC connection: {Address}");
			this.Closed(this);
			_portRange?.Free(LocalPort);
			_portRange = null;
			// Cancelling stops the read and stats loops. Completing the block stops it from
			// accepting further posts, and TransmitData also returns early for items already
			// queued.
			_cancellation.Cancel();
			_transmitProcessor.Complete();
			_ = Task.Run(async delegate
			{
				try
				{
					await _client.CloseAsync(0L);
				}
				catch (Exception arg)
				{
					UniLog.Error($"Exception closing QuicClient:\n{arg}");
				}
			});
		}
	}

	public void Connect(Action<LocaleString> statusCallback)
	{
		_ = Task.Run(async delegate
		{
			try
			{
				// IPAddress.Parse below throws if Address.Host is not an IP literal. That happens
				// outside the inner try, so the outer catch records FailReason.
				statusCallback("World.Connection.QUIC".AsLocaleKey(null, "address", $"{BindIP}:{LocalPort} -> {Address.Host}:{Address.Port}"));
				UniLog.Log($"Establishing connection to {Address}");
				QuicClientConnectionOptions options = new QuicClientConnectionOptions
				{
					RemoteEndPoint = new IPEndPoint(IPAddress.Parse(Address.Host), Address.Port),
					MaxInboundBidirectionalStreams = 0,
					MaxInboundUnidirectionalStreams = 3,
					DefaultStreamErrorCode = 10L,
					DefaultCloseErrorCode = 11L,
					ClientAuthenticationOptions = new System.Net.Security.SslClientAuthenticationOptions
					{
						ApplicationProtocols = new List<System.Net.Security.SslApplicationProtocol>(1)
						{
							new System.Net.Security.SslApplicationProtocol(Manager.ProtocolName)
						},
						RemoteCertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate? cert, System.Security.Cryptography.X509Certificates.X509Chain? chain, System.Net.Security.SslPolicyErrors policyErrors)
						{
							UniLog.Log($"Validating server certiciate:\n" + $"Sender: {sender}\n" + $"Cert: {cert}\n" + $"Chain: {chain}\n" + $"PolicyErrors: {policyErrors}");
							return true;
						},
						CertificateChainPolicy = new System.Security.Cryptography.X509Certificates.X509ChainPolicy()
					}
				};
				try
				{
					// The lambda logs bind or connect errors and returns false instead of
					// throwing. If TryAsync reports no success, the connect fails with the
					// port-range message.
					if (!await _portRange.TryAsync(async delegate(int port)
					{
						options.LocalEndPoint = new IPEndPoint(BindIP, port);
						try
						{
							UniLog.Log($"Attempting to bind QUIC Client at {BindIP}:{port}");
							QuicConnection client = await QuicConnection.ConnectAsync(options);
							_client = client;
							if (_client == null)
							{
								throw new Exception("Connection returned no client");
							}
							return true;
						}
						catch (Exception bindException)
						{
							UniLog.Error($"Exception binding QUIC Client at {BindIP}:{port}\n{bindException}");
							return false;
						}
					}))
					{
						throw new Exception($"Failed to connect QUIC client to {Address} at desired port range");
					}
					// The actual bound port is read back so that Close can free it from the port
					// range.
					LocalPort = _client.LocalEndPoint.Port;
					UniLog.Log($"Bound QUIC Client at {BindIP}:{LocalPort} connected to {Address}");
					await StartProcessing();
					this.Connected(this);
				}
				catch (Exception arg)
				{
					// Failures here raise ConnectionFailed without setting FailReason; only the
					// outer catch sets it.
					UniLog.Log($"Exception when connecting to {Address}:\n{arg}");
					this.ConnectionFailed(this);
				}
			}
			catch (Exception outerException)
			{
				UniLog.Warning($"Exception trying to connect to {Address}:\n{outerException}");
				FailReason = outerException.Message;
				this.ConnectionFailed(this);
			}
		});
	}

	public void Dispose()
	{
		// Clearing _client first makes IsOpen false right away, while the asynchronous dispose
		// runs in the background.
		QuicConnection client = _client;
		_client = null;
		if (client != null)
		{
			_ = Task.Run(async delegate
			{
				try
				{
					await client.DisposeAsync();
				}
				catch (Exception arg)
				{
					UniLog.Error("Exception disposing QuicClient:\n" + arg);
				}
			});
		}
	}

	/// <summary>
	/// Little-endian decode of the length prefix. For example, bytes {0x10, 0x01, 0x00, 0x00} give
	/// 16 + 256 = 272.
	/// </summary>
	private static int ToInt32(byte[] buffer)
	{
		if (buffer.Length != 4)
		{
			throw new ArgumentException("Buffer must have length of 4");
		}
		return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
	}

	/// <summary>
	/// Little-endian encode, the inverse of ToInt32. For example, 272 is written as {0x10, 0x01,
	/// 0x00, 0x00}.
	/// </summary>
	private static void FromInt32(int value, byte[] buffer)
	{
		if (buffer.Length != 4)
		{
			throw new ArgumentException("Buffer must have length of 4");
		}
		buffer[0] = (byte)value;
		buffer[1] = (byte)(value >> 8);
		buffer[2] = (byte)(value >> 16);
		buffer[3] = (byte)(value >> 24);
	}

	/// <summary>
	/// Frames are a 4-byte length followed by that many payload bytes. A short read, a negative
	/// length or a length above NetworkManager.MAX_MESSAGE_SIZE ends the loop and closes the whole
	/// connection.
	/// </summary>
	private async Task ProcessIncomingData(QuicStream stream, CancellationToken cancellationToken)
	{
		try
		{
			byte[] sizeBuffer = new byte[4];
			while (!cancellationToken.IsCancellationRequested)
			{
				if (!(await ReadData(stream, sizeBuffer, 4).ConfigureAwait(continueOnCapturedContext: false)))
				{
					throw new Exception("Failed to read size of the next message from QUIC stream");
				}
				int messageSize = ToInt32(sizeBuffer);
				if (messageSize < 0 || messageSize > NetworkManager.MAX_MESSAGE_SIZE)
				{
					throw new Exception($"Invalid message size {messageSize} read from QUIC stream");
				}
				// The pooled array may be longer than messageSize, so the message carries the real
				// length and returns the array to the pool when released.
				byte[] rawData = NetworkManager.GetArray(messageSize);
				if (!(await ReadData(stream, rawData, messageSize).ConfigureAwait(continueOnCapturedContext: false)))
				{
					throw new Exception($"Failed to read data of size {messageSize} from QUIC stream");
				}
				Interlocked.Increment(ref _receivedMessages);
				Interlocked.Add(ref _receivedBytes, (ulong)(uint)messageSize);
				RawInMessage rawMessage = new RawInMessage(this, rawData, 0, messageSize, NetworkManager.ReturnArray, rawData);
				this.NewData(rawMessage);
			}
		}
		catch (Exception arg)
		{
			UniLog.Warning($"Exception receiving data from QUIC stream:\n{arg}");
			Close();
		}
	}

	/// <summary>
	/// Publishes a callback every second, so subscribers can apply UpdateUserStats to a user. The
	/// TaskCanceledException thrown by Task.Delay on Close is the normal exit.
	/// </summary>
	private async Task UpdateStats(CancellationToken cancellationToken)
	{
		try
		{
			while (!cancellationToken.IsCancellationRequested)
			{
				this.StatsUpdated?.Invoke(this, delegate(User user)
				{
					UpdateUserStats(user);
				});
				await Task.Delay(TimeSpan.FromSeconds(1.0), cancellationToken);
			}
		}
		catch (TaskCanceledException)
		{
		}
		catch (Exception arg)
		{
			UniLog.Error($"Exception when updating stats:\n{arg}");
		}
	}

	/// <summary>
	/// Keeps reading until count bytes have arrived. For example, with count 4 and a first read of
	/// 3, it reads again at offset 3 for 1 byte. A zero-byte read means the stream ended, and the
	/// method returns false.
	/// </summary>
	private async Task<bool> ReadData(QuicStream stream, byte[] buffer, int count)
	{
		int offset = 0;
		int bytesRead;
		do
		{
			bytesRead = await stream.ReadAsync(buffer, offset, count).ConfigureAwait(continueOnCapturedContext: false);
			if (bytesRead == 0)
			{
				return false;
			}
			offset += bytesRead;
			count -= bytesRead;
		}
		while (count > 0);
		return true;
	}

	/// <summary>
	/// Queues the data without waiting; ordering comes from EnsureOrdered and the single worker.
	/// </summary>
	public void Transmit(QUIC_TransmissionData data)
	{
		_transmitProcessor.Post(data);
	}

	/// <summary>
	/// TransmissionFinished runs in finally, so the sender is notified even when the item is
	/// skipped after cancellation or the write throws.
	/// </summary>
	private async Task TransmitData(QUIC_TransmissionData data)
	{
		try
		{
			if (_cancellation.IsCancellationRequested)
			{
				return;
			}
			// Unreliable messages use the highest-priority stream; reliable ones use the
			// background stream or the primary stream.
			QuicStream stream = (data.message.UseReliable ? (data.message.Background ? _backgroundStream : _primaryStream) : _streamStream);
			Interlocked.Increment(ref _transmittedMessages);
			Interlocked.Add(ref _transmittedBytes, (ulong)(uint)data.length);
			FromInt32(data.length, _sizeWriteBuffer);
			await stream.WriteAsync(_sizeWriteBuffer, 0, 4).ConfigureAwait(continueOnCapturedContext: false);
			// Re-checking cancellation after the prefix avoids writing the payload once Close has
			// started.
			if (!_cancellation.IsCancellationRequested)
			{
				await stream.WriteAsync(data.data, 0, data.length).ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		catch (Exception)
		{
			UniLog.Error($"Exception when transmitting data: {data} on {Address}");
			Close();
		}
		finally
		{
			data.TransmissionFinished();
		}
	}

	public void UpdateUserStats(User user)
	{
		if (user == null)
		{
			throw new ArgumentNullException("user");
		}
		// On the authority side, extra per-protocol statistics are published as well as the byte
		// count.
		if (user.World.IsAuthority)
		{
			user.UploadedBytes = _receivedBytes;
			user.SetNetworkStatistic("Protocol", "QUIC");
			user.SetNetworkStatistic("TransmittedMessages", _transmittedMessages);
			user.SetNetworkStatistic("ReceivedMessages", _receivedMessages);
			user.SetNetworkStatistic("TransmittedDatagrams", _transmittedDatagrams);
			user.SetNetworkStatistic("ReceivedDatagrams", _receivedDatagrams);
		}
		else
		{
			user.DownloadedBytes = _receivedBytes;
		}
	}

	/// <summary>
	/// Looks up the non-public stream handle field and the generic SetMsQuicParameter helper
	/// through reflection, closed over ushort, so that SetPriority can set a per-stream parameter.
	/// </summary>
	static QUIC_Connection()
	{
		Type typeFromHandle = typeof(QuicStream);
		Type type = Assembly.GetAssembly(typeFromHandle).GetType("System.Net.Quic.MsQuicHelpers");
		_handleField = typeFromHandle.GetField("_handle", BindingFlags.Instance | BindingFlags.NonPublic);
		_setMethod = type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic).First((MethodInfo m) => m.IsGenericMethod && m.Name == "SetMsQuicParameter").MakeGenericMethod(typeof(ushort));
	}

	/// <summary>
	/// The priority byte becomes the high byte and 255 the low byte. For example, 127 becomes
	/// 0x7FFF (32767), 255 becomes 65535 and 0 becomes 255. Failures are only logged, so the
	/// streams still work without priorities.
	/// </summary>
	private static void SetPriority(QuicStream stream, byte priority)
	{
		try
		{
			object value = _handleField.GetValue(stream);
			ushort arg = (ushort)((priority << 8) | 255);
			_setMethod.Invoke(stream, new object[3] { value, QUIC_PARAM_STREAM_PRIORITY, arg });
			UniLog.Log($"QuicStream priority set to: {priority}");
		}
		catch (Exception ex)
		{
			UniLog.Warning($"Failed to set priority on QuicStream:\n{ex}");
		}
	}

	public override string ToString()
	{
		return $"QUIC Connection (Address: {Address}, IP: {IP}, Open: {IsOpen})";
	}
}
