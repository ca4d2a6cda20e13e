/*
 * Shares one OSC_ReceiverHandler per port among all OSC_Receiver components. Registrations are
 * counted, and when the last receiver frees a handler, that handler is disposed and removed from
 * the map.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public static class GlobalOSC_Handler
{
    private static Dictionary<int, OSC_ReceiverHandler> _handlers = new Dictionary<int, OSC_ReceiverHandler>();

    public static OSC_ReceiverHandler RequestReceiver(OSC_Receiver requestee, int port, string accessReason)
    {
        // Holding the lock makes the lookup, the creation and the registration a single step, so
        // two requests for one port cannot each create a handler.
        lock (_handlers)
        {
            if (!_handlers.TryGetValue(port, out var value))
            {
                value = new OSC_ReceiverHandler(requestee.Engine, port, accessReason);
                _handlers.Add(port, value);
            }
            value.RegisterReceiver(requestee);
            return value;
        }
    }

    public static void FreeReceiver(OSC_Receiver requestee, OSC_ReceiverHandler handler)
    {
        lock (_handlers)
        {
            handler.UnregisterReceiver(requestee);
            if (handler.ReceiverCount <= 0)
            {
                handler.Dispose();
                _handlers.Remove(handler.Port);
            }
        }
    }
}
