/*
 * Listens on a loopback port chosen by the OS and relays one client at a time. Received bytes go
 * to the data callback, and the end of a client's session goes to the disconnect callback. The
 * accept loop runs on the thread pool until Dispose cancels it; it serves each accepted client
 * until it closes or fails, clears it, then accepts the next. Send and DisconnectClient act on the
 * current client under the same lock the loop uses to set and clear it.
 */
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Net.Sockets;
using System.Net;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Creates a local listener and waits for a client to connect to it
/// </summary>
public class TCP_ProxyListener : IDisposable
{
    public int Port { get; private set; }

    public bool IsClientConnected => _currentClient?.Connected ?? false;

    private byte[] buffer = new byte[1024 * 16];

    private TcpListener _listener;
    private TcpClient? _currentClient;
    private NetworkStream? _currentStream;

    private Action<ReadOnlySpan<byte>> _onNewData;
    private Action _onDisconnected;

    private CancellationTokenSource _cancellation;
    private object _lock = new object();

    public TCP_ProxyListener(Action<ReadOnlySpan<byte>> onNewData, Action onDisconnected)
    {
        _onNewData = onNewData;
        _onDisconnected = onDisconnected;

        _cancellation = new CancellationTokenSource();

        // Port 0 lets the OS pick a free port, which is read back into Port.
        _listener = new TcpListener(IPAddress.Loopback, 0);
        _listener.Start();

        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;

        _ = Task.Run(async () => await HandleProcessing(_cancellation.Token));
    }

    private async Task HandleProcessing(CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                // A new client is accepted only after the previous one has been read to its end
                // and cleared.
                var client = await _listener.AcceptTcpClientAsync(cancellationToken).ConfigureAwait(false);
                var remoteEndPoint = client.Client?.RemoteEndPoint;
                UniLog.Log($"Client connected to TCP_ProxyListener: {remoteEndPoint} ({GetHashCode()})");
                var stream = client.GetStream();

                lock (_lock)
                {
                    if (_currentClient != null)
                    {
                        UniLog.Warning("Got a TcpClient connection while there's already active client");
                    }

                    _currentClient = client;
                    _currentStream = stream;
                }

                while (client.Connected && !cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        int bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                        if (bytesRead == 0)
                        {
                            client.Close();
                            break;
                        }

                        // The span points into the shared buffer and is valid only during the
                        // callback.
                        _onNewData(buffer.AsSpan(0, bytesRead));
                    }
                    catch (OperationCanceledException) { }
                    catch (Exception ex)
                    {
                        UniLog.Error($"Exception reading data from the network stream:\n{ex}");
                        if (client.Connected)
                            client.Close();
                        break;
                    }
                }

                // On cancellation, which comes from Dispose, no disconnect is reported.
                if (!cancellationToken.IsCancellationRequested)
                {
                    UniLog.Log($"Client disconnected from TCP_ProxyListener: {remoteEndPoint} ({GetHashCode()})");
                    lock (_lock)
                    {
                        // Only invoke disconnection once per client
                        if (_currentClient != null)
                            _onDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception when processing on TcpProxyListener ({GetHashCode()}):\n{ex}");
            }
            finally
            {
                // Clears the client after each session or failure, so Send reports that no stream
                // exists until the next client connects.
                lock (_lock)
                {
                    if (_currentClient != null)
                    {
                        try
                        {
                            _currentClient.Close();
                            _currentClient.Dispose();
                        }
                        catch (Exception ex)
                        {
                            UniLog.Error($"Exception closing client:\n{ex}");
                        }

                    }

                    _currentClient = null;
                    _currentStream = null;
                }
            }
        }
    }

    /// <summary>
    /// Writes synchronously. With no current client, the data is logged as an error and dropped.
    /// </summary>
    public void Send(ReadOnlySpan<byte> data)
    {
        lock (_lock)
        {
            if (_currentStream == null)
            {
                UniLog.Error($"Trying to send {data.Length} data, but no stream exists!");
                return;
            }

            _currentStream.Write(data);
        }
    }

    /// <summary>
    /// Expects a current client. Closing it ends the read loop, and because _currentClient is then
    /// null, the loop does not report that disconnect back.
    /// </summary>
    public void DisconnectClient()
    {
        lock (_lock)
        {
            _currentClient!.Close();
            _currentClient.Dispose();
            _currentClient = null;
            _currentStream = null;
        }
    }

    /// <summary>
    /// Cancelling first makes the loop treat the errors that follow as shutdown and report no
    /// disconnect. Stopping the listener ends a pending accept.
    /// </summary>
    public void Dispose()
    {
        _cancellation.Cancel();
        _listener.Stop();
        _listener.Dispose();
        _cancellation.Dispose();
    }
}
