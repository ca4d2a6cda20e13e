/*
 * Runs one outgoing TCP connection for a user, passing received bytes to a callback and reporting
 * the end of the connection unless it was cancelled. The constructor starts RunProcessing on the
 * thread pool. RunProcessing awaits the initializer to connect the client, writes any data Send
 * queued before the stream existed, then reads in 16 KiB chunks. Send and the reader lock on
 * _client, so queued data is always written before newer data. Dispose only cancels, and the
 * processing task closes and disposes the client.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Sockets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Container for a connection made on behalf of a remote user
/// </summary>
public class TCP_ProxyConnection : IDisposable
{
    public User User { get; private set; }

    private TCP_ProxyInitializer _initialize;
    private Action<User, ReadOnlySpan<byte>> _onNewData;
    private Action<User> _onDisconnected;

    private TcpClient _client;
    private NetworkStream? _stream;
    private List<byte[]>? _deferredData;
    private byte[] buffer = new byte[1024 * 16];
    private CancellationTokenSource _cancellation;

    public TCP_ProxyConnection(TCP_ProxyInitializer connectionInitializer, Action<User, ReadOnlySpan<byte>> onNewData, Action<User> onDisconnected, User user)
    {
        User = user;

        _cancellation = new CancellationTokenSource();
        _initialize = connectionInitializer;
        _onNewData = onNewData;
        _onDisconnected = onDisconnected;
        _client = new TcpClient();

        _ = Task.Run(async () => await RunProcessing(_cancellation.Token));
    }

    private async Task RunProcessing(CancellationToken cancellationToken)
    {
        try
        {
            await _initialize.Invoke(User, _client, cancellationToken);
            _initialize = null;

            _stream = _client.GetStream();

            // Send may already see the stream and flush the queue itself. The shared lock keeps
            // either flush ahead of later writes.
            lock (_client)
            {
                SendDeferredData();
            }

            try
            {
                while (!cancellationToken.IsCancellationRequested && _client.Connected)
                {
                    // The callback gets a span over the shared buffer, which is valid only until
                    // the next read.
                    int bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                    // Zero bytes means the remote side closed the connection.
                    if (bytesRead == 0)
                        break;

                    _onNewData(User, buffer.AsSpan(0, bytesRead));
                }
            }
            catch (OperationCanceledException)
            {

            }

            lock (_client)
            {
                // A cancelled connection does not report a disconnect; any other end of the
                // connection does.
                if (_client.Connected)
                    _client.Close();
                if (!cancellationToken.IsCancellationRequested)
                    _onDisconnected(User);
            }
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception running processing for TcpProxy:\n{ex}");

            if (!cancellationToken.IsCancellationRequested)
                _onDisconnected(User);
        }
        finally
        {
            lock (_client)
            {
                _client.Dispose();
            }
        }
    }

    /// <summary>
    /// Until the stream exists, data is copied and queued. After that, the queue is written first
    /// and then this data, synchronously on the caller's thread.
    /// </summary>
    public void Send(ReadOnlySpan<byte> data)
    {
        lock (_client)
        {
            if (_stream == null)
            {
                _deferredData ??= new List<byte[]>();
                _deferredData.Add(data.ToArray());
            }
            else
            {
                SendDeferredData();
                _stream.Write(data);
            }
        }
    }

    private void SendDeferredData()
    {
        if (_deferredData != null)
        {
            foreach (var deferredData in _deferredData)
                _stream!.Write(deferredData);

            _deferredData = null;
        }
    }

    /// <summary>
    /// Cancelling ends the read loop. The processing task then disposes the client without calling
    /// the disconnect callback.
    /// </summary>
    public void Dispose()
    {
        _cancellation.Cancel();
        _cancellation.Dispose();
    }
}
