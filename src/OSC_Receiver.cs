/*
 * Receives OSC on a port through a shared OSC_ReceiverHandler. The network thread's DataReceived
 * only stores the latest value per mapping in a concurrent dictionary. OnCommonUpdate, on the
 * handling user's side, drains those values into the registered value handlers and mirrors
 * listening state and errors into synced fields.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Elements.Core;
using Rug.Osc;

namespace FenrefenEngine;

public class OSC_Receiver : OSC_Handler
{
    [NoContinuousParsing]
    public readonly Sync<int> Port;

    public readonly Sync<bool> IsListening;

    public readonly Sync<string> ConnectionError;

    private ConcurrentDictionary<OSC_Mapping, object> _receivedData = new ConcurrentDictionary<OSC_Mapping, object>();

    private OSC_ReceiverHandler _receiver;

    public override bool IsHandling => _receiver != null;

    /// <summary>
    /// Accepts 1 to 65534; the strict upper bound rejects 65535 itself.
    /// </summary>
    public override bool IsConfigurationValid => Port.Value >= 1 && Port.Value < 65535;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // With no user assigned, the host clears the status so stale state isn't shown.
        if (!ShouldAnyoneBeHandling && LocalUser.IsHost)
        {
            IsListening.Value = false;
            ConnectionError.Value = null;
        }
        if (ShouldBeHandling)
        {
            IsListening.Value = _receiver?.IsListening ?? false;
            if (!IsListening.Value)
            {
                ConnectionError.Value = _receiver?.ConnectionError;
            }
            // Enumeration tolerates concurrent additions, and TryRemove hands each stored value on
            // exactly once.
            foreach (KeyValuePair<OSC_Mapping, object> item in _receivedData)
            {
                object value;
                if (_receivedData.TryRemove(item.Key, out value))
                {
                    TrySetValue(item.Key, value);
                }
            }
        }
    }

    protected override void Start()
    {
        ConnectionError.Value = null;
        _receiver = GlobalOSC_Handler.RequestReceiver(this, Port.Value, AccessReason.Value);
    }

    protected override void UpdateConfiguration()
    {
        // Only a port change rebinds, by freeing the old shared handler and requesting the one for
        // the new port.
        if (_receiver.Port != Port.Value)
        {
            Stop();
            Start();
        }
    }

    protected override void Stop()
    {
        if (_receiver != null)
        {
            GlobalOSC_Handler.FreeReceiver(this, _receiver);
            _receiver = null;
        }
    }

    internal void DataReceived(OSC_Mapping mapping, object data)
    {
        // A newer value for the same mapping overwrites one not yet consumed, so each update
        // applies only the latest.
        _receivedData.AddOrUpdate(mapping, data, (OSC_Mapping k, object old) => data);
    }
}
