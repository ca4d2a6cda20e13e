using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

[SettingCategory("Security"), Category("Hidden"), AutoRegisterSetting]
public class HostAccessSettings : SettingComponent<HostAccessSettings>
{
    [SettingSubcategoryList(nameof(EntryToItem))]
    public readonly SyncDictionary<string, Entry> Entries;

    public class Entry : SyncObject
    {
        [SettingProperty]
        public readonly Sync<bool> AllowHTTP_Requests;

        [SettingProperty]
        public readonly Sync<bool> AllowWebsockets;

        [SettingProperty]
        public readonly Sync<bool> AllowOSC_Receiving;

        [SettingProperty]
        public readonly Sync<bool> AllowOSC_Sending;

        /// <summary>
        /// The *Set flags tell "explicitly disallowed" (false) apart from "never decided" (null,
        /// which means prompt the user) when the matching Allow flag is false.
        /// </summary>
        public readonly Sync<bool> HTTP_RequestsSet;

        public readonly Sync<bool> WebsocketsSet;

        public readonly Sync<bool> OSC_SenderSet;

        public readonly Sync<bool> OSC_ReceiverSet;

        [SettingIndicatorProperty]
        public readonly Sync<string> LastHyperlinkRequestReason;

        [SettingIndicatorProperty]
        public readonly Sync<string> LastWebsocketRequestReason;

        [SettingIndicatorProperty]
        public readonly Sync<string> LastOSC_SenderRequestReason;

        [SettingIndicatorProperty]
        public readonly Sync<string> LastOSC_ReceiverRequestReason;

        public readonly SyncFieldList<int> AllowedPorts;
        public readonly SyncFieldList<int> BlockedPorts;

        /// <summary>
        /// Returns true for a port in AllowedPorts, false for one in BlockedPorts, and null for a
        /// port in neither list. AllowPort and DisallowPort keep a port out of both lists at once,
        /// so the order of the two checks only matters for data that breaks that rule.
        /// </summary>
        public bool? IsPortAllowed(int port)
        {
            if (AllowedPorts.Contains(port))
                return true;
            if (BlockedPorts.Contains(port))
                return false;

            // port unspecified
            return null;
        }

        /// <summary>
        /// Adds the port to AllowedPorts and removes it from BlockedPorts, so the port ends up in
        /// exactly one of the two lists.
        /// </summary>
        public void AllowPort(int port)
        {
            AllowedPorts.AddUnique(port);
            BlockedPorts.RemoveAll(port);
        }

        public void DisallowPort(int port)
        {
            AllowedPorts.RemoveAll(port);
            BlockedPorts.AddUnique(port);
        }

        public bool HasAllowedPorts => AllowedPorts.Count > 0;
        public bool HasBlockedPorts => BlockedPorts.Count > 0;
        public bool HasAnyPorts => HasAllowedPorts || HasBlockedPorts;

        [SyncMethod(typeof(Action))]
        [SettingProperty]
        public void Remove()
        {
            // Removes this entry from whichever dictionary holds it, matched by reference rather
            // than by key.
            this.FindNearestParent<SyncDictionary<string, Entry>>().RemoveAll(e => e == this);
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            AllowHTTP_Requests.OnValueChange += AllowHTTP_Requests_OnValueChange;
            AllowWebsockets.OnValueChange += AllowWebsockets_OnValueChange;
            AllowOSC_Receiving.OnValueChange += AllowOSC_Receiving_OnValueChange;
            AllowOSC_Sending.OnValueChange += AllowOSC_Sending_OnValueChange;
        }

        /// <summary>
        /// Turning a permission on also marks it as decided. Turning it off leaves the flag alone,
        /// so an entry that was never set stays undecided. The write is deferred through the
        /// nearest parent component.
        /// </summary>
        private void AllowOSC_Sending_OnValueChange(SyncField<bool> syncField)
        {
            if (!syncField.Value)
                return;

            (this.FindNearestParent<Component>()).RunSynchronously(() =>
            {
                OSC_SenderSet.Value = true;
            });
        }

        private void AllowOSC_Receiving_OnValueChange(SyncField<bool> syncField)
        {
            if (!syncField.Value)
                return;

            (this.FindNearestParent<Component>()).RunSynchronously(() =>
            {
                OSC_ReceiverSet.Value = true;
            });
        }

        private void AllowWebsockets_OnValueChange(SyncField<bool> syncField)
        {
            if (!syncField.Value)
                return;

            (this.FindNearestParent<Component>()).RunSynchronously(() =>
            {
                WebsocketsSet.Value = true;
            });
        }

        private void AllowHTTP_Requests_OnValueChange(SyncField<bool> syncField)
        {
            if (!syncField.Value)
                return;

            (this.FindNearestParent<Component>()).RunSynchronously(() =>
            {
                HTTP_RequestsSet.Value = true;
            });
        }
    }

    /// <summary>
    /// OSC receiving has no remote host, so its permissions are stored under this fixed key.
    /// </summary>
    public const string LISTENER_HOST = "localhost";
    private static List<string> TrustedDefaults = new()
    {
            "google.com",
            "imgur.com",
            "reddit.com",
            "youtube.com",
            "facebook.com",
            "twitter.com",
            "wikipedia.org",
            "wikimedia.org",
            "discord.com",
            "discordapp.net",
            "events.platform.example",
            "wiki.platform.example",
            "assistant.platform.example"
    };

    /// <summary>
    /// A stored version below this value makes OnLoading seed any missing defaults once loading
    /// finishes.
    /// </summary>
    public override int Version => 2;

    protected override bool InheritFromLocal => false;

    /// <summary>
    /// Builds one settings group per host, keyed and named by the address. Its subitems read their
    /// values back through GetEntry, using the same address as the key.
    /// </summary>
    private DataFeedItem EntryToItem(object key, ISyncMember item)
    {
        string address = (string)key;
        DataFeedGroup group = new();

        List<DataFeedItem> subitems = [];
        foreach (var it in SettingsDataFeed.EnumerateSettingProperties(typeof(Entry), null, typeof(HostAccessSettings), "Entries", "GetEntry", address))
            subitems.Add(it);

        group.InitBase(
            address,
            null,
            null,
            address,
            subitems: subitems
        );

        return group;
    }

    [SyncMethod(typeof(SubsettingGetter))]
    public SyncObject? GetEntry(string key)
    {
        if (Entries.TryGetElement(key, out Entry value))
            return value;
        return null;
    }

    /// <summary>
    /// Adds an entry only for a domain that has none, so a user's later block of a default domain
    /// is never overwritten. Seeded entries allow HTTP and are marked as decided.
    /// </summary>
    private void EnsureDefaults()
    {
        if (!Entries.ContainsKey(Cloud.Platform.Domain))
        {
            var entry = Entries.Add(Cloud.Platform.Domain);
            entry.AllowHTTP_Requests.Value = true;
            entry.HTTP_RequestsSet.Value = true;
        }

        foreach (var domain in TrustedDefaults)
        {
            if (!Entries.ContainsKey(domain))
            {
                var entry = Entries.Add(domain);
                entry.AllowHTTP_Requests.Value = true;
                entry.HTTP_RequestsSet.Value = true;
            }
        }
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        EnsureDefaults();
    }

    /// <summary>
    /// Returns the existing entry for the host or creates an empty one, so the Allow and Block
    /// calls never fail on an unknown host.
    /// </summary>
    private Entry EnsureEntry(string host)
    {
        if (!Entries.TryGetElement(host, out var entry))
        {
            entry = Entries.Add(host);
        }

        return entry;
    }

    /// <summary>
    /// Whether HTTP requests are allowed
    /// </summary>
    /// <param name="host">The hostname the connection is made to</param>
    /// <returns>true if connection is allowed, false if the connection is disallowed, and null if a user prompt should request the permission</returns>
    public bool? CanMakeHTTP_Requests(string host, int port)
    {
        // An empty or null host is always refused and is never added to the list.
        if (string.IsNullOrEmpty(host))
            return false; // shenanigans

        // Host is not in the list, so we don't know if should let it or not
        if (!Entries.TryGetElement(host, out var entry))
            return null;

        if (!entry.AllowHTTP_Requests.Value)
        {
            if (!entry.HTTP_RequestsSet.Value)
            {
                // Hyperlink was blocked due to the setting being uninitialized
                return null;
            }

            // Hyperlink was blocked because the setting was explicitly disallowed
            return false;
        }

        // When no ports are listed, the whole host is allowed. Once any port is listed, an
        // unlisted port returns null, which leads to a prompt.
        if (entry.HasAnyPorts)
            return entry.IsPortAllowed(port);

        // Host is allowed
        return true;
    }

    /// <summary>
    /// Whether websocket connections are allowed
    /// </summary>
    /// <param name="host">The hostname the connection is made to</param>
    /// <returns>true if connection is allowed, false if the connection is disallowed, and null if a user prompt should request the permission</returns>
    public bool? CanConnectToWebsocket(string host, int port)
    {
        if (string.IsNullOrEmpty(host))
            return false; // shenanigans

        // Host is not in the list, so we don't know if should let it or not
        if (!Entries.TryGetElement(host, out var entry))
            return null;

        if (!entry.AllowWebsockets.Value)
        {
            if (!entry.WebsocketsSet.Value)
            {
                return null;
            }

            return false;
        }

        // Websockets allowed, but specific ports are a thing
        return entry.IsPortAllowed(port);
    }

    /// <summary>
    /// Whether OSC messages can be received
    /// </summary>
    /// <returns>true if connection is allowed, false if the connection is disallowed, and null if a user prompt should request the permission</returns>
    public bool? CanReceiveOSC(int port)
    {
        // Every receiving check uses the LISTENER_HOST entry, whatever the local address really
        // is.
        if (!Entries.TryGetElement(LISTENER_HOST, out var entry))
        {
            // Host is not in the list, so we don't know if should let it or not
            return null;
        }

        if (!entry.AllowOSC_Receiving.Value)
        {
            if (!entry.OSC_ReceiverSet.Value)
            {
                return null;
            }

            return false;
        }

        return entry.IsPortAllowed(port);
    }

    /// <summary>
    /// Whether OSC messages can be sent to the host/port combo
    /// </summary>
    /// <returns>true if connection is allowed, false if the connection is disallowed, and null if a user prompt should request the permission</returns>
    public bool? CanSendOSC(string host, int port)
    {
        if (string.IsNullOrEmpty(host))
            return false; // shenanigans

        if (!Entries.TryGetElement(host, out var entry))
        {
            // Host is not in the list, so we don't know if should let it or not
            return null;
        }

        if (!entry.AllowOSC_Sending.Value)
        {
            if (!entry.OSC_SenderSet.Value)
            {
                return null;
            }

            return false;
        }

        return entry.IsPortAllowed(port);
    }

    /// <summary>
    /// Allow a particular host and port combination to be used for http requests
    /// </summary>
    public void AllowHTTP_Requests(string host, int port, string? reason = null)
    {
        var entry = EnsureEntry(host);
        entry.AllowHTTP_Requests.Value = true;
        entry.HTTP_RequestsSet.Value = true;
        // The port goes into the list shared by every protocol on this host, so it can also
        // satisfy the port check of another protocol that is allowed.
        entry.AllowPort(port);
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastHyperlinkRequestReason.Value = reason;
    }

    /// <summary>
    /// Disallow http requests. This will remove any existing areas that have previously been allowed
    /// </summary>
    public void BlockHTTP_Requests(string host, int? specificPort, string? reason = null)
    {
        var entry = EnsureEntry(host);

        // With a specific port, only that port is blocked and the host-wide flag stays as it was.
        // With no port, the whole protocol is turned off and the allowed ports are cleared.
        if (specificPort.HasValue)
        {
            entry.DisallowPort(specificPort.Value);
        }
        else
        {
            entry.AllowHTTP_Requests.Value = false;
            // AllowedPorts is shared by HTTP, websockets and OSC on one entry, so clearing it here
            // also removes ports that were allowed for the other protocols.
            entry.AllowedPorts.Clear();
        }

        entry.HTTP_RequestsSet.Value = true;
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastHyperlinkRequestReason.Value = reason;
    }

    /// <summary>
    /// Allow a particular host and port combination to be used for websocket connections
    /// </summary>
    public void AllowWebsocket(string host, int port, string? reason = null)
    {
        var entry = EnsureEntry(host);
        entry.AllowWebsockets.Value = true;
        entry.WebsocketsSet.Value = true;
        entry.AllowPort(port);
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastWebsocketRequestReason.Value = reason;
    }

    /// <summary>
    /// Disallow websocket connections. This will remove any existing areas that have previously been allowed
    /// </summary>
    public void BlockWebsocket(string host, int? specificPort, string? reason = null)
    {
        var entry = EnsureEntry(host);

        if (specificPort.HasValue)
        {
            entry.DisallowPort(specificPort.Value);
        }
        else
        {
            entry.AllowWebsockets.Value = false;
            entry.AllowedPorts.Clear();
        }

        entry.WebsocketsSet.Value = true;
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastWebsocketRequestReason.Value = reason;
    }

    /// <summary>
    /// Allow a particular host and port combination to be used for osc
    /// </summary>
    public void AllowOSC_Sending(string host, int port, string? reason = null)
    {
        var entry = EnsureEntry(host);
        entry.AllowOSC_Sending.Value = true;
        entry.OSC_SenderSet.Value = true;
        entry.AllowPort(port);
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastOSC_SenderRequestReason.Value = reason;
    }

    /// <summary>
    /// Disallow OSC requests. This will remove any existing areas that have previously been allowed
    /// </summary>
    public void BlockOSC_Sending(string host, int? specificPort, string? reason = null)
    {
        var entry = EnsureEntry(host);

        if (specificPort.HasValue)
        {
            entry.DisallowPort(specificPort.Value);
        }
        else
        {
            entry.AllowOSC_Sending.Value = false;
            entry.AllowedPorts.Clear();
        }

        entry.OSC_SenderSet.Value = true;
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastOSC_SenderRequestReason.Value = reason;
    }

    /// <summary>
    /// Allow a particular port to be used for OSC receiving OSC messages
    /// </summary>
    public void AllowOSC_Receiving(int port, string? reason = null)
    {
        var entry = EnsureEntry(LISTENER_HOST);
        entry.AllowOSC_Receiving.Value = true;
        entry.OSC_ReceiverSet.Value = true;
        entry.AllowPort(port);
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastOSC_ReceiverRequestReason.Value = reason;
    }

    /// <summary>
    /// Disallow OSC request receiving. This will remove any existing areas that have previously been allowed
    /// </summary>
    public void BlockOSC_Receiving(int? specificPort, string? reason = null)
    {
        var entry = EnsureEntry(LISTENER_HOST);

        if (specificPort.HasValue)
        {
            entry.DisallowPort(specificPort.Value);
        }
        else
        {
            entry.AllowOSC_Receiving.Value = false;
            entry.AllowedPorts.Clear();
        }

        entry.OSC_ReceiverSet.Value = true;
        if (!string.IsNullOrWhiteSpace(reason))
            entry.LastOSC_ReceiverRequestReason.Value = reason;
    }
    protected override void OnLoading(Elements.Core.DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        var storedVersion = control.GetTypeVersion(GetType());
        // Defaults are added after the load completes, so seeding can see the entries that were
        // loaded and skip the ones already present.
        if (storedVersion < Version)
            control.OnLoaded(this, EnsureDefaults, 0);
    }
}
