/*
 * Network backend for a set of URI schemes that builds prioritized connection constructors for
 * URIs, creates listeners from named ports for a world, and transmits outgoing messages.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public interface INetworkManager
{
    void SetAppId(string appId);

    int Priority { get; }

    /// <summary>
    /// It also returns the expected session id through an out parameter.
    /// </summary>
    List<ConnectionConstructor> GetPrioritizedConnectionConstructors(IEnumerable<Uri> uris, World world, out string expectedSessionId);

    bool SupportsScheme(string scheme);

    void GetSupportedSchemes(List<string> schemes);

    bool UsesPort { get; }

    IEnumerable<IListener> CreateListeners(Dictionary<string, ushort> ports, World world);

    void TransmitData(RawOutMessage data);
}
