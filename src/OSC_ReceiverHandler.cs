/*
 * Owns one OscReceiver socket for a port and fans incoming messages out to every registered
 * OSC_Receiver. The constructor returns at once. A background task asks the engine's security
 * layer for permission, then connects and starts a dedicated receive thread. Bundles are unpacked
 * recursively, and each argument of a message becomes its own mapping of address and index.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Rug.Osc;

namespace FenrefenEngine;

public class OSC_ReceiverHandler : IDisposable
{
    private OscReceiver _receiver;

    private HashSet<OSC_Receiver> _receivers = new HashSet<OSC_Receiver>();

    public Engine Engine { get; private set; }

    public int Port { get; private set; }

    public int ReceiverCount => _receivers.Count;

    /// <summary>
    /// Stays false until the background task has connected the socket.
    /// </summary>
    public bool IsListening => _receiver?.State == OscSocketState.Connected;

    public string ConnectionError { get; private set; }

    public OSC_ReceiverHandler(Engine engine, int port, string accessReason)
    {
        Engine = engine;
        Port = port;
        _receiver = new OscReceiver(port);
        Task.Run(async () =>
        {
            try
            {
                // Any answer other than Allowed leaves the socket unconnected, so IsListening
                // stays false and ConnectionError stays unset.
                if (await Engine.Security.RequestAccessPermission("localhost", port, HostAccessScope.OSC_Receiver, accessReason) != HostAccessPermission.Allowed)
                {
                    return;
                }
                _receiver.Connect();
                new Thread(ReceiveData).Start();
            }
            catch (Exception value)
            {
                // Recorded so OSC_Receiver can show it while not listening.
                ConnectionError = value.Message;
                UniLog.Error($"Failed to start OSC receiver on port {port}:\n{value}");
            }
        });
    }

    private void ReceiveData()
    {
        try
        {
            while (_receiver.State == OscSocketState.Connected)
            {
                OscPacket oscPacket = _receiver.Receive();
                if (!(oscPacket == null))
                {
                    // Holding the receivers lock during dispatch stops Register and Unregister
                    // from changing the set mid-iteration.
                    lock (_receivers)
                    {
                        ProcessPacket(oscPacket);
                    }
                }
            }
        }
        catch (Exception value)
        {
            // An exception raised after the socket has left the connected state, such as Dispose
            // closing it during Receive, ends the thread without logging.
            if (_receiver.State != OscSocketState.Connected)
            {
                return;
            }
            UniLog.Log($"Exception when running OSC Receiver at port {_receiver?.Port}:\n{value}");
        }
    }

    private void ProcessPacket(OscPacket packet)
    {
        if (packet is OscBundle oscBundle)
        {
            foreach (OscPacket bundledPacket in oscBundle)
            {
                ProcessPacket(bundledPacket);
            }
            return;
        }
        if (packet is OscMessage oscMessage)
        {
            for (int i = 0; i < oscMessage.Count; i++)
            {
                // Example: a message at /a with two arguments yields mappings (/a,0) and (/a,1),
                // each sent to every receiver.
                OSC_Mapping mapping = new OSC_Mapping(oscMessage.Address, i);
                foreach (OSC_Receiver receiver in _receivers)
                {
                    receiver.DataReceived(mapping, oscMessage[i]);
                }
            }
            return;
        }
        UniLog.Warning($"Unknown type of received OscPacket: {packet.GetType()}");
    }

    public void RegisterReceiver(OSC_Receiver receiver)
    {
        lock (_receivers)
        {
            _receivers.Add(receiver);
        }
    }

    public void UnregisterReceiver(OSC_Receiver receiver)
    {
        lock (_receivers)
        {
            _receivers.Remove(receiver);
        }
    }

    public void Dispose()
    {
        _receiver.Dispose();
    }
}
