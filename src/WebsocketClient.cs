/*
 * Keeps a websocket connection open to the synced URL for as long as the component is enabled and
 * its handling user is the local user, and exposes it through Send methods and events. OnChanges
 * works out the desired URL and, when it changes, cancels the running connection and starts
 * ConnectTo on a global task. ConnectTo asks for host access, then loops: connect, retry after
 * failures, receive until the socket closes, and reconnect until its cancellation token fires.
 * Outgoing messages pass through a single-threaded ActionBlock so that sends happen one at a time
 * and in order. Each send's completion source reports whether the send went through.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Websocket client component that allows connecting to and communicating with websocket servers from within the world.
/// </summary>
[Category("Network")]
public class WebsocketClient : Component
{
    /// <summary>
    /// Outgoing item for the sender block: exactly one of binary or text is set, and task is
    /// resolved by the block with true on a successful send or false otherwise.
    /// </summary>
    private readonly struct SendData
    {
        public readonly byte[] binary;
        public readonly string text;
        public readonly TaskCompletionSource<bool> task;
            
        /// <summary>
        /// The type is chosen only by whether binary is non-null, so an item built from a null byte
        /// array counts as text.
        /// </summary>
        public WebSocketMessageType MessageType => binary is not null ? WebSocketMessageType.Binary : WebSocketMessageType.Text;
            
        public SendData(byte[] binary, TaskCompletionSource<bool> task)
        {
            this.binary = binary;
            text = null;
            this.task = task;
        }
            
        public SendData(string text, TaskCompletionSource<bool> task)
        {
            this.text = text;
            binary = null;
            this.task = task;
        }
    }
        
    /// <summary>
    /// Receive chunk size of 32 KiB (32768 bytes); messages longer than this are put together from
    /// several full chunks.
    /// </summary>
    private const int BUFFER_SIZE = 32 * 1024;

    /// <summary>
    /// URL to connect to.
    /// 
    /// The syntax accepted here if described here: https://learn.microsoft.com/en-us/dotnet/api/system.net.websockets.clientwebsocket.connectasync
    /// 
    /// E.g.:
    /// wss://[address]
    /// </summary>
    public readonly Sync<Uri> URL;

    /// <summary>
    /// User that is currently handling this. This user will ask for permissions etc.
    /// </summary>
    public readonly UserRef HandlingUser;
        
    /// <summary>
    /// The reason provided by the websocket client to request host access permission from the handling user.
    /// </summary>
    public readonly Sync<string> AccessReason;

    /// <summary>
    /// Retry interval in seconds. By default set to 10.
    /// </summary>
    public readonly Sync<float> ConnectRetryInterval;
        
    /// <summary>
    /// True if the client is currently connected.
    /// </summary>
    public readonly Sync<bool> IsConnected;

    /// <summary>
    /// Called when the client is connected to the server.
    /// </summary>
    public event Action<WebsocketClient> Connected;

    /// <summary>
    /// Called when the client is disconnected from the server.
    /// </summary>
    public event Action<WebsocketClient> Closed;

    /// <summary>
    /// Called when the client encounters an error.
    /// </summary>
    public event Action<WebsocketClient, string> Error;

    /// <summary>
    /// Called when a text message is received from the server.
    /// </summary>
    public event Action<WebsocketClient, string> TextMessageReceived;

    /// <summary>
    /// Called when a binary message is received from the server.
    /// </summary>
    public event Action<WebsocketClient, byte[]> BinaryMessageReceived;
        
    /// <summary>
    /// Last URL acted on by OnChanges; null means no connection is wanted.
    /// </summary>
    private Uri _currentURL;
    /// <summary>
    /// Shared with the running ConnectTo, which keeps its own copy of the token; cancelling it ends
    /// that connection loop.
    /// </summary>
    private CancellationTokenSource _cancellation;
    /// <summary>
    /// Set only once ConnectTo has permission and is on the background, so sends before that
    /// resolve false right away.
    /// </summary>
    private ActionBlock<SendData> _dataSender;

    /// <summary>
    /// Sets the default retry delay of 10 seconds, used between failed connection attempts.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        ConnectRetryInterval.Value = 10;
    }

    /// <summary>
    /// Send text data to the websocket server.
    /// </summary>
    /// <param name="data">The text data to send.</param>
    /// <returns>Task that completes when the data has been sent. Task result is true if the data was sent successfully.</returns>
    public Task<bool> Send(string data)
    {
        // Post returns false once the block has been completed after a shutdown, so calls made
        // after a disconnect also resolve false instead of hanging.
        if (_dataSender == null)
            return Task.FromResult(false);
            
        var task = new TaskCompletionSource<bool>();
        if (!_dataSender.Post(new SendData(data, task)))
            task.TrySetResult(false);
        return task.Task;
    }

    /// <summary>
    /// Send binary data to the websocket server.
    /// </summary>
    /// <param name="data">The binary data to send.</param>
    /// <returns>Task that completes when the data has been sent. Task result is true if the data was sent successfully.</returns>
    public Task<bool> Send(byte[] data)
    {
        // Works the same way as the text overload, except the payload goes out as a binary frame.
        if (_dataSender == null)
            return Task.FromResult(false);
            
        var task = new TaskCompletionSource<bool>();
        if (!_dataSender.Post(new SendData(data, task)))
            task.TrySetResult(false);
        return task.Task;
            
    }
        
    /// <summary>
    /// Runs on every change, but only acts when the wanted URL is different from _currentURL, which
    /// Uri's == compares by value. Disabling the component or handing it to another user makes the
    /// target null, and that tears the connection down.
    /// </summary>
    protected override void OnChanges()
    {
        var target = Enabled ? URL.Value : null;
        if (HandlingUser.Target != LocalUser)
            // if we don't own access rights to this component we do not open a connection to the url
            target = null;
        
        if (target == _currentURL)
            return;

        _currentURL = target;

        // Cancels the old loop before a new one starts, so two loops never stay alive for the same
        // component.
        CloseCurrent();
        IsConnected.Value = false;

        if (_currentURL != null)
        {
            StartGlobalTask(async () =>
            {
                try
                {
                    await ConnectTo(_currentURL);
                }
                catch (Exception ex)
                {
                    // Errors that escape ConnectTo end up here and are only logged; no reconnect
                    // is tried for them.
                    UniLog.Error($"Exception connecting to websocket Url: {_currentURL}\n{ex}");
                }
            });
        }
    }

    private async Task ConnectTo(Uri target)
    {
        // A denied request returns quietly with no Error event and no retry. Because _currentURL
        // already holds this target, the same URL is not tried again until the target changes.
        if (await Engine.Security.RequestAccessPermission(target.Host, target.Port, HostAccessScope.Websocket, AccessReason.Value ?? "Websocket Client Component (no reason provided)") != HostAccessPermission.Allowed)
            return;
            
        // check if we satisfy the conditions for this outer task
        if (target != _currentURL || IsRemoved)
        {
            // The permission prompt can take time, and during it OnChanges may have switched URLs
            // or the component may have been removed, so stale attempts stop here.
            return;
        }
            
        // Any earlier loop is cancelled before this one takes over, and the new source is the one
        // that CloseCurrent will cancel later.
        _cancellation?.Cancel();
        _cancellation = new CancellationTokenSource();
        CancellationToken token = _cancellation.Token;

        // from this point on we are executing the outer task
            
        await default(ToBackground);
            
        // check if our conditions are still satified after going to the background
        if (token.IsCancellationRequested)
        {
            return;
        }
            
        ClientWebSocket client = null;

        var sender = new ActionBlock<SendData>((async data =>
        {
            // Items queued before the socket opens, or after cancellation, resolve false without
            // being sent.
            if (token.IsCancellationRequested || client?.State != WebSocketState.Open)
            {
                // cancel send task
                data.task.SetResult(false);
                return;
            }

            // A null text is sent as an empty text message, and because of MessageType so is a
            // null byte array.
            var send = data.MessageType == WebSocketMessageType.Binary ? data.binary : Encoding.UTF8.GetBytes(data.text ?? "");
                
            // send websocket message
            try
            {
                await client.SendAsync(
                    new ArraySegment<byte>(send), 
                    data.MessageType, true, token);

                data.task.SetResult(true);
            }
            catch (Exception e)
            {
                data.task.SetResult(false);
                // something went wrong, client should be closed afterwards as well
                UniLog.Log("Exception sending websocket data: " + e);
            }

        }), new ExecutionDataflowBlockOptions()
        {
            MaxDegreeOfParallelism = 1,
            EnsureOrdered = true
        });

        // The block stays attached for the whole loop and keeps working across reconnects, since
        // it reads the captured client variable each time.
        _dataSender = sender;
            
        // connect => wait until close => disconnect
        do
        {
            // Closes with CancellationToken.None so the close handshake still runs when the loop's
            // own token is already cancelled; any failure is logged, and the client is cleared
            // either way.
            async Task DisconnectOld()
            {
                if (client != null)
                {
                    try {
                        if (client.State == WebSocketState.Open)
                        {
                            await client.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing", CancellationToken.None);
                        }
                        client.Dispose();
                    }
                    catch (Exception e)
                    {
                        UniLog.Warning($"Exception disposing of previous websocket client for {target}:\n{e}");
                    }
                    client = null;
                }
            }
                
            // always dispose first
            await DisconnectOld();
                
            // check if we are still satisfying all conditions
            if (token.IsCancellationRequested)
            {
                // close afterwards
                return;
            }
                
            // new connection itteration

            UniLog.Log($"Connecting websocket client to: {target}");

            // setup websocket connection
            string connectionError = null;

            try
            {
                client = CreateWebSocketClient();
                // A cancelled token makes ConnectAsync throw, which is caught here and then
                // handled by the cancellation check that follows.
                await client.ConnectAsync(target, token);
            }
            catch (Exception e)
            {
                UniLog.Warning($"Error connecting to {target} over websockets: {e.Message}");
                connectionError = e.Message;
            }

            // check for cancellation
            if (token.IsCancellationRequested)
            {
                await DisconnectOld();
                return;
            }
                
            // A failed attempt raises Error with the exception message, or with the server's close
            // description when there was no exception.
            if (client.State != WebSocketState.Open || connectionError != null)
            {
                Error?.Invoke(this, connectionError ?? client.CloseStatusDescription);
                // Setting the interval to float.MaxValue or above turns retries off, so a failed
                // attempt ends the loop.
                if (ConnectRetryInterval.Value >= float.MaxValue)
                {
                    // don't retry at all we already reached this at least once
                    return;
                }
                // Waits ConnectRetryInterval seconds, for example 10 seconds by default, then
                // starts the loop again, which disposes the failed client first.
                await Task.Delay(TimeSpan.FromSeconds(ConnectRetryInterval));
                continue;
            }

            // IsConnected is synced state, so it is written through RunSynchronously and skipped
            // if this loop has been cancelled by then. That keeps a stale loop from overwriting
            // the false value set by OnChanges.
            RunSynchronously(() =>
            {
                if (token.IsCancellationRequested) return;
                IsConnected.Value = true;
            });
                
            // Connected and the other events are raised directly from this background task, not
            // through RunSynchronously.
            Connected?.Invoke(this);

            // data sync
            var accumulatedBuffers = new List<byte[]>();
            // Each receive writes after the bytes already held. A chunk moves to
            // accumulatedBuffers only once it is full.
            var buffer = new byte[BUFFER_SIZE];
            var bufferData = 0;
                
            while (client.State == WebSocketState.Open)
            {
                // receive websocket messages
                var frameBuffer = new ArraySegment<byte>(buffer, bufferData, buffer.Length - bufferData);
                    
                WebSocketReceiveResult result;

                try
                {
                    result = await client.ReceiveAsync(frameBuffer, token);
                }
                catch (Exception e)
                {
                    UniLog.Warning($"Exception when receiving websocket data from {target}: {e.Message}");
                    // Any receive exception, cancellation included, becomes a ProtocolError close
                    // result, so it goes through the same close path and raises Closed and then
                    // Error with the exception message.
                    result =
                        new WebSocketReceiveResult(0, WebSocketMessageType.Close, true, WebSocketCloseStatus.ProtocolError, e.Message);
                }

                if (result.CloseStatus != null)
                {
                    Closed?.Invoke(this);
                    RunSynchronously(() =>
                    {
                        if (token.IsCancellationRequested) return;
                        IsConnected.Value = false;
                    });
                        
                    // the connection has been closed
                    switch (result.CloseStatus)
                    {
                        // A normal closure raises only Closed; every other status also raises
                        // Error.
                        case WebSocketCloseStatus.NormalClosure:
                            break;
                        default:
                            Error?.Invoke(this, result.CloseStatusDescription);
                            break;
                    }
                    // This leaves the receive loop. The outer loop then reconnects at once, with
                    // no retry delay, unless the token has been cancelled.
                    break;
                }

                bufferData += result.Count;

                // we received a message

                if (result.EndOfMessage)
                {
                    switch (result.MessageType)
                    {
                        case WebSocketMessageType.Text:
                        {
                            string text;
                            // The fast path applies when the whole message fits in the current
                            // chunk, so it is decoded in place without an extra copy.
                            if (accumulatedBuffers.Count == 0)
                            {
                                // fast path
                                text = Encoding.UTF8.GetString(buffer, 0, bufferData);
                                ResetBuffers();
                            }
                            else
                            {
                                text = Encoding.UTF8.GetString(GetAccumulatedBufferAndReset());
                            }
                            TextMessageReceived?.Invoke(this, text);
                            break;
                        }
                        case WebSocketMessageType.Binary:
                        {
                            // Binary payloads are always copied, because the handler must get its
                            // own array while buffer is reused for the next message.
                            var data = GetAccumulatedBufferAndReset();
                            BinaryMessageReceived?.Invoke(this, data);
                            break;
                        }
                        default:
                            // This exception leaves ConnectTo and is logged by the catch in
                            // OnChanges.
                            throw new NotImplementedException("Unsupported message type: " + result.MessageType);
                    }
                }
                else
                {
                    // accumulate buffer
                    if (bufferData == buffer.Length)
                    {
                        accumulatedBuffers.Add(buffer);
                        buffer = new byte[BUFFER_SIZE];
                        bufferData = 0;
                    }
                }
                    
                continue;
                    
                // grab all data for use
                byte[] GetAccumulatedBufferAndReset()
                {
                    // The size adds the partial chunk to the full ones. For two full chunks and
                    // 100 bytes, that is 100 + 2*32768 = 65636 bytes.
                    var array = new byte[bufferData + accumulatedBuffers.Count * BUFFER_SIZE];
                    int offset = 0;
                    foreach (var buf in accumulatedBuffers)
                    {
                        Array.Copy(buf, 0, array, offset, buf.Length);
                        offset += buf.Length;
                    }
                        
                    Array.Copy(buffer, 0, array, offset, bufferData);
                    ResetBuffers();
                    return array;
                }

                // reset buffers
                void ResetBuffers()
                {
                    accumulatedBuffers.Clear();
                    bufferData = 0;
                }
            }
            // The loop only ends once the token is cancelled, and CloseCurrent is the only code
            // that cancels it.
            connectionError = null;
        } while (!token.IsCancellationRequested);

        UniLog.Log($"Closing Websocket client to {target}");
        // Since the token is already cancelled at this point, every item still queued resolves
        // false instead of being sent. Completion of the block is not awaited.
        sender.Complete(); // drains datastreams first of course
        await DisconnectCurrent();
            
        // Same close and dispose steps as DisconnectOld, run once the connection loop has ended.
        async Task DisconnectCurrent()
        {
            if (client != null)
            {
                try {
                    if (client.State == WebSocketState.Open)
                    {
                        await client.CloseAsync(
                            WebSocketCloseStatus.NormalClosure, "Closing", CancellationToken.None);
                    }
                    client.Dispose();
                }
                catch (Exception e)
                {
                    UniLog.Warning($"Exception disposing of previous websocket client for {target}:\n{e}");
                }
                client = null;
            }
        }
    }

    private ClientWebSocket CreateWebSocketClient()
    {
        var client = new ClientWebSocket();
        // for clarity of where the connection came from
        client.Options.SetRequestHeader("User-Agent", Cloud.UserAgent.ToString());
        return client;
    }

    /// <summary>
    /// Cancelling on dispose ends a running loop, which then closes its socket and completes the
    /// sender.
    /// </summary>
    protected override void OnDispose()
    {
        CloseCurrent();
        base.OnDispose();
    }
        
    /// <summary>
    /// Only signals the running loop, which keeps its own token copy. The socket itself is closed
    /// by that loop once it notices the cancellation, not here.
    /// </summary>
    private void CloseCurrent()
    {
        _cancellation?.Cancel();
        _cancellation = null;
    }
}
