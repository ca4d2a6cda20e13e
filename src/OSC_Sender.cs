/*
 * Gathers the values registered under each OSC address on every update and sends them as OSC
 * messages over UDP to an IPv4 target. OnCommonUpdate builds one message per address from the
 * handlers at each argument index and posts the batch to a single-threaded ActionBlock. That block
 * sends the messages one by one or as one bundle, and a null batch from Stop makes it close the
 * socket after any pending batches. Start creates the sender and connects it only after the engine
 * grants access to the host and port. UpdateConfiguration restarts only when the URL or local port
 * differ from the values captured at Start, and the first update after Start sends every address
 * whether or not it changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks.Dataflow;
using Elements.Core;
using Rug.Osc;

namespace FenrefenEngine;

[Category(["Network/OSC"])]
public class OSC_Sender : OSC_Handler
{
    public const int MAX_ARG_COUNT = 256;

    public readonly Sync<Uri> URL;
    public readonly Sync<int> LocalPort;
    public readonly Sync<bool> IsSending;
    public readonly Sync<OSC_SendMode> SendMode;
    public readonly Sync<float> AutoResendInterval;

    private OscSender _sender;
    private ActionBlock<List<OscMessage>> _processor;
    private Uri _url;
    private int _localPort;
    private bool _sendInitialState;

    public override bool IsConfigurationValid
    {
        get
        {
            var url = URL.Value;
            if (url == null)
                return false;

            if (url.Scheme != "udp" && url.Scheme != "osc")
                return false;

            if (url.Port <= 0 || url.Port > 65535)
                return false;

            if (url.HostNameType != UriHostNameType.IPv4)
                return false;

            int localPort = LocalPort.Value;
            if (localPort < 0)
                return false;
            if (localPort > 65535)
                return false;

            return true;
        }
    }

    public override bool IsHandling => _sender != null;

    protected override void OnAwake()
    {
        base.OnAwake();
        SendMode.Value = OSC_SendMode.SendIndividually;
        // With an infinite interval, LocalWorldTime - LastSendTime never reaches it, so unchanged
        // values are never resent on a timer.
        AutoResendInterval.Value = float.PositiveInfinity;
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();

        // When no one should be handling, the host clears IsSending, even if this instance never
        // started.
        if (!ShouldAnyoneBeHandling && LocalUser.IsHost)
            IsSending.Value = false;

        if (!IsHandling)
            return;

        // IsSending follows the socket state, so it stays false until Connect runs after
        // permission is granted.
        bool isConnected = _sender?.State == OscSocketState.Connected;
        IsSending.Value = isConnected;

        if (!isConnected)
            return;

        // The pooled list goes to _processor, which returns it to the pool after sending. It is
        // posted even when it is empty.
        var messages = Pool.BorrowList<OscMessage>();

        foreach (var path in RegisteredValues)
        {
            int argCount = ComputeArgArrayLength(path.Value);
            if (argCount < 0)
                continue;

            // Except on the first update after Start, an address is sent only when at least one
            // argument changed or is due for a resend. In that case all of its arguments are
            // encoded, not only the changed ones.
            if (!_sendInitialState && !HasDataToSend(path.Value))
                continue;

            var args = new object[argCount];

            foreach (var argument in path.Value)
            {
                if (argument.Key < 0 || argument.Key >= MAX_ARG_COUNT)
                    continue;

                var handler = argument.Value.First();
                if (args[argument.Key] == null)
                {
                    args[argument.Key] = handler.EncodeValue();
                    handler.MarkSent();
                }
            }

            // Gaps between indices are filled with OSC null so that each argument keeps its
            // position. For example, handlers at 0 and 2 give three args with null at index 1.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == null)
                    args[i] = OscNull.Value;
            }

            messages.Add(new OscMessage(path.Key, args));
        }

        _sendInitialState = false;
        _processor.Post(messages);
    }

    /// <summary>
    /// Returns one past the highest index in 0..MAX_ARG_COUNT-1, or -1 when no index is in range,
    /// which makes the caller skip the address. For example, keys 1 and 4 give 5.
    /// </summary>
    private int ComputeArgArrayLength(DictionaryHashSet<int, OSC_ValueHandler> handlers)
    {
        int length = -1;

        foreach (var argument in handlers)
        {
            if (argument.Key >= 0 && argument.Key < MAX_ARG_COUNT)
            {
                int requiredLength = argument.Key + 1;
                if (requiredLength > length)
                    length = requiredLength;
            }
        }

        return length;
    }

    private bool HasDataToSend(DictionaryHashSet<int, OSC_ValueHandler> handlers)
    {
        foreach (var argument in handlers)
        {
            var handler = argument.Value.First();

            if (handler.ValueWasChanged)
                return true;

            // For example, with an interval of 1 and a last send at 10.0, the value becomes due
            // once local world time reaches 11.0.
            if (Time.LocalWorldTime - handler.LastSendTime >= AutoResendInterval.Value)
                return true;
        }

        return false;
    }

    protected override void Start()
    {
        // The host must parse as an IP literal. On failure nothing starts, so _sender stays null
        // and IsHandling stays false.
        if (!IPAddress.TryParse(URL.Value.Host, out var address))
        {
            UniLog.Warning("Failed to parse OSC target URL as IP: " + URL.Value?.ToString());
            return;
        }

        _sender = new OscSender(address, LocalPort.Value, URL.Value.Port);
        _url = URL.Value;
        _localPort = LocalPort.Value;
        _sendInitialState = true;

        // This local copy lets the block and the permission task keep acting on this sender after
        // Stop or a restart replaces the field.
        var sender = _sender;

        // Batches run one at a time in posting order, and a null batch is the stop signal from
        // Stop.
        _processor = new ActionBlock<List<OscMessage>>(messages =>
        {
            if (messages == null)
            {
                sender.Close();
                return;
            }

            // A failed send drops this batch alone, so later batches and the stop signal still
            // run.
            try
            {
                // SendMode is read for each batch, so a change to it takes effect with the next
                // batch.
                if (SendMode.Value == OSC_SendMode.SendIndividually)
                {
                    foreach (var message in messages)
                        sender.Send(message);
                }
                else if (SendMode.Value == OSC_SendMode.SendAsBundles)
                {
                    // The bundle carries the UTC time at the moment of sending.
                    OscPacket[] packets = messages.ToArray();
                    sender.Send(new OscBundle(DateTime.UtcNow, packets));
                }
            }
            catch (Exception ex)
            {
                UniLog.Warning("Exception sending OSC data:\n" + ex);
            }

            Pool.Return(ref messages);
        }, new ExecutionDataflowBlockOptions { EnsureOrdered = true, MaxDegreeOfParallelism = 1 });

        StartTask(async () =>
        {
            var permission = await Engine.Security.RequestAccessPermission(URL.Value.Host, URL.Value.Port, HostAccessScope.OSC_Sender, AccessReason.Value);

            // If a restart replaced _sender while permission was pending, this stale sender never
            // connects.
            if (sender != _sender)
                return;

            if (permission != HostAccessPermission.Allowed)
                return;

            sender.Connect();
        });
    }

    protected override void Stop()
    {
        // Posting null before Complete lets queued batches go out first, after which the block
        // closes the socket.
        _processor.Post(null);
        _processor.Complete();
        _processor = null;
        _url = null;
        _localPort = -1;
        _sender = null;
    }

    protected override void UpdateConfiguration()
    {
        // Both values are compared with those captured at Start, and Uri == compares the URIs by
        // value.
        if (URL.Value == _url && LocalPort.Value == _localPort)
            return;

        Stop();
        Start();
    }
}
