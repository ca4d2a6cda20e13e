/*
 * Sends and receives framed messages over one TCP socket, each frame being a 4-byte little-endian
 * length followed by that many payload bytes. After StartProcessing, a background loop reads
 * frames into pooled arrays and raises NewData, while a second loop raises StatsUpdated once per
 * second. Outgoing frames go through an ActionBlock that runs one TransmitData at a time, and
 * TCP_TransmissionData tracks when every connection sharing a payload has finished with it.
 * StartProcessing must run before Transmit, because the block it posts to is created there;
 * Connect calls it on success, and callers using the accepted-client constructor must call it
 * themselves.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Wraps one outgoing payload that may be posted to several connections, with count set to how
/// many; the wrapped message is notified only on the call that brings the counter to exactly zero.
/// For example, with a count of 3, the third TransmissionFinished call fires it.
/// </summary>
public class TCP_TransmissionData
{
    public readonly RawOutMessage message;
    public readonly byte[] data;
    public readonly int length;
	private int _remainingCount;

	public TCP_TransmissionData(RawOutMessage message, int count, byte[] data, int length)
	{
		this.message = message;
		this.data = data;
		this.length = length;
		_remainingCount = count;
	}

	public void TransmissionFinished()
	{
		if (Interlocked.Decrement(ref _remainingCount) == 0)
			message.TransmissionFinished();
	}

	public override string ToString() => $"Transmission data. Bytes: {length}, Remaining count: {_remainingCount}";
}

public class TCP_Connection : IConnection
{
    private TcpClient _client;
    private NetworkStream _stream;
	private readonly object _transmitLock = new();
	private byte[] _sizeWriteBuffer = new byte[4];

    private CancellationTokenSource _cancellation;
    private ActionBlock<TCP_TransmissionData> _transmitProcessor;

	private ulong _transmittedBytes, _receivedBytes;
	private int _transmittedMessages, _receivedMessages;
	private PortRange _portRange;

    /// <summary>
    /// Does our TCPClient think that we are connected to the server?
    /// </summary>
	public bool IsOpen => _client?.Connected ?? false;
	public string FailReason { get; private set; }

    public IPAddress IP { get; private set; }

	public Uri Address { get; private set; }

	public string Identifier { get; private set; }

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public event ConnectionEvent Connected;

	public event ConnectionEvent ConnectionFailed;

	public event ConnectionEvent Closed;
	public IPAddress BindIP { get; private set; }
	public int LocalPort { get; private set; }

	/// <summary>
	/// Outgoing-connection constructor that binds the local end before connecting. With a
	/// configured port range it tries each port until one binds and throws if none does; otherwise
	/// it binds port 0 so the OS picks one, and LocalPort is read back from the socket either way.
	/// </summary>
	public TCP_Connection(Uri address, IPAddress bindIp, LNLConfig config)
    {
        _cancellation = new CancellationTokenSource();
        Address = address;
        Identifier = address.Host;
		BindIP = bindIp;

		// IP is only set when the URI host is a literal address; a host name leaves it null.
		if (IPAddress.TryParse(Address.Host, out var ip))
			IP = ip;

		if (config?.Ports != null)
        {
			_portRange = config.Ports;
			if (!_portRange.Try(a => {
				try
                {
					UniLog.Log($"Attempting to bind TCP Client at {bindIp}:{a}");
					_client = new TcpClient(new IPEndPoint(bindIp, a));
					return true;
                }
                catch (SocketException e)
                {
					UniLog.Log($"Exception binding TCP Client at {bindIp}:{a} - {e.Message}");
					return false;
                }
			}))
            {
				throw new Exception("Failed to bind TCP client at desired port range");
            }
		}
		else
			_client = new TcpClient(new IPEndPoint(bindIp, 0));
		
		LocalPort = ((IPEndPoint)_client.Client.LocalEndPoint).Port;
		UniLog.Log($"Bound TCP Client at {bindIp}:{LocalPort}");
	}

	/// <summary>
	/// Accepted-connection constructor: the socket is already connected, so Address stays null and
	/// the caller must invoke StartProcessing.
	/// </summary>
	public TCP_Connection(TcpClient client)
    {
        _client = client;
        _cancellation = new CancellationTokenSource();
        var ep = (IPEndPoint)_client.Client.RemoteEndPoint;
        IP = ep.Address;
        Identifier = $"TCP:{IP}";
    }

    public void StartProcessing()
    {
	    _stream = _client.GetStream();

        // A single degree of parallelism keeps each length prefix directly followed by its payload
        // and lets the shared _sizeWriteBuffer be reused without two sends overwriting it.
        _transmitProcessor = new ActionBlock<TCP_TransmissionData>(
			TransmitData, 
			new ExecutionDataflowBlockOptions {MaxDegreeOfParallelism = 1, EnsureOrdered = true});

        var token = _cancellation.Token;
        Task.Run(async () => await ProcessIncomingData(token));
        Task.Run(async () => await UpdateStats(token));
    }

    public void Close()
    {
	    // Exchange returns the previous value, so only the first Close proceeds; later calls from
	    // the receive loop or a failed send return at once.
	    if (System.Threading.Interlocked.Exchange(ref _closed, true))
			return;

        UniLog.Log($"Closing TCP connection: {Address}");
	    Closed.Invoke(this);

        // Hands the bound port back to the range so another connection can reuse it.
        _portRange?.Free(LocalPort);
        _portRange = null;

        _cancellation.Cancel();
        // Stops new posts; items already queued still run, but TransmitData returns early once
        // cancellation is set.
        _transmitProcessor.Complete();
        _stream?.Close();
        _client?.Close();
    }

    private bool _closed;

    public void Connect(Action<LocaleString> statusCallback)
    {
	    Task.Run(async () => {
		    try
		    {
                statusCallback(LocaleHelper.AsLocaleKey("World.Connection.TCP", null, "address", $"{BindIP}:{LocalPort} -> {Address.Host}:{Address.Port}"));
                UniLog.Log($"Establishing connection to {Address}");
			    await _client.ConnectAsync(Address.Host, Address.Port).ConfigureAwait(false);
                if (_client.Connected)
                {
				    StartProcessing();
				    Connected.Invoke(this);
                }
                else
                {
				    ConnectionFailed.Invoke(this);
                }
		    }
		    catch (Exception e)
		    {
			    UniLog.Warning($"Exception trying to connect to {Address}:\n{e}");
			    FailReason = e.Message;
			    ConnectionFailed.Invoke(this);
		    }
	    });
    }

    public void Dispose()
    {
	    _stream?.Dispose();
	    _stream = null;
	    _client?.Dispose();
	    _client = null;
    }

    /// <summary>
    /// Decodes little-endian, e.g. bytes 0x10,0,0,0 give 16 and 0,0,1,0 give 65536.
    /// </summary>
    static int ToInt32(byte[] buffer)
    {
        if (buffer.Length != 4)
            throw new ArgumentException("Buffer must have length of 4");

        return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
    }

    static void FromInt32(int value, byte[] buffer)
    {
        if (buffer.Length != 4)
            throw new ArgumentException("Buffer must have length of 4");

        buffer[0] = (byte)(value);
        buffer[1] = (byte)(value >> 8);
        buffer[2] = (byte)(value >> 16);
        buffer[3] = (byte)(value >> 24);
    }

    private async Task ProcessIncomingData(CancellationToken cancellationToken)
    {
	    try
	    {
		    byte[] sizeBuffer = new byte[4];
		    while (!cancellationToken.IsCancellationRequested)
		    {
			    if (!await ReadData(_stream, sizeBuffer, 4).ConfigureAwait(false))
				    throw new Exception("Failed to read size of the next message from TCP stream");

			    var messageSize = ToInt32(sizeBuffer);
			    // A size with the top bit of the last byte set decodes as negative; it and
			    // oversized values are rejected before any array is allocated, which ends the loop
			    // and closes the connection.
			    if (messageSize < 0 || messageSize > NetworkManager.MAX_MESSAGE_SIZE)
				    throw new Exception($"Invalid message size {messageSize} read from TCP stream");

			    var rawData = NetworkManager.GetArray(messageSize);

			    if (!await ReadData(_stream, rawData, messageSize).ConfigureAwait(false))
				    throw new Exception($"Failed to read data of size {messageSize} from TCP stream");

			    _receivedMessages++;
			    _receivedBytes += (uint)messageSize;

			    // The return delegate and array travel with the message so the consumer can hand
			    // the pooled buffer back after use.
			    RawInMessage msg = new RawInMessage(this, rawData, 0, messageSize, NetworkManager.ReturnArray, rawData);
			    NewData(msg);
		    }
	    }
	    catch (Exception e)
	    {
		    UniLog.Warning($"Exception receiving data from TCP stream:\n{e}");
		    Close();
	    }
    }

    private async Task UpdateStats(CancellationToken cancellationToken)
    {
	    try
	    {
		    while (!cancellationToken.IsCancellationRequested)
		    {
			    // Subscribers receive a callback that copies this connection's counters onto a
			    // user.
			    StatsUpdated?.Invoke(this, user => UpdateUserStats(user));
			    await Task.Delay(TimeSpan.FromSeconds(1.0), cancellationToken);
		    }
	    }
	    catch (TaskCanceledException) { } // shutting down
	    catch (Exception e)
	    {
		    UniLog.Error($"Exception when updating stats:\n{e}");
	    }
    }

    /// <summary>
    /// ReadAsync may return fewer bytes than asked, so this loops until count is filled; for count
    /// 4, reads of 3 then 1 succeed, while a read of 0 means the peer closed and yields false.
    /// </summary>
    private async Task<bool> ReadData(NetworkStream stream, byte[] buffer, int count)
    {
	    int offset = 0;
	    do
	    {
		    var read = await stream.ReadAsync(buffer, offset, count).ConfigureAwait(false);
		    if (read == 0)
			    return false;

            offset += read;
            count -= read;
	    } while (count > 0);

	    return true;
    }

    public void Transmit(TCP_TransmissionData data)
    {
	    _transmitProcessor.Post(data);
    }

    /// <summary>
    /// Writes the length prefix and then the payload. The finally block calls TransmissionFinished
    /// on every path, including an early return or an error, so the shared counter still reaches
    /// zero.
    /// </summary>
    private async Task TransmitData(TCP_TransmissionData data)
    {
	    try
	    {
		    if (_cancellation.IsCancellationRequested)
			    return;

		    _transmittedMessages++;
		    _transmittedBytes += (uint)data.length;
		    FromInt32(data.length, _sizeWriteBuffer);
		    await _stream.WriteAsync(_sizeWriteBuffer, 0, 4).ConfigureAwait(false);

		    if (_cancellation.IsCancellationRequested)
			    return;

		    await _stream.WriteAsync(data.data, 0, data.length).ConfigureAwait(false);
		    return;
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


	/// <summary>
	/// On the authority, bytes received from this connection are recorded as the user's upload; on
	/// other peers the same count is the download.
	/// </summary>
	public void UpdateUserStats(User user)
	{
		if (user == null)
			throw new ArgumentNullException(nameof(user));

		if (user.World.IsAuthority)
		{
			user.UploadedBytes = _receivedBytes;
			user.SetNetworkStatistic("Protocol", "TCP");
			user.SetNetworkStatistic("TransmittedMessages", _transmittedMessages);
			user.SetNetworkStatistic("ReceivedMessages", _receivedMessages);
			user.SetNetworkStatistic("NoDelay", _client.NoDelay);
			user.SetNetworkStatistic("ReceiveBufferSize", _client.ReceiveBufferSize);
			user.SetNetworkStatistic("SendBufferSize", _client.SendBufferSize);
		}
		else
			user.DownloadedBytes = _receivedBytes;
	}

    public override string ToString()
    {
	    return $"TCP Connection (Address: {Address}, IP: {IP}, Open: {IsOpen})";
    }
}
