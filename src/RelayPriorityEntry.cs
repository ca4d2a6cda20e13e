/*
 * Priority entry for one relay, keyed by a string, holding its address, user count and
 * availability.
 */
using Elements.Core;

#nullable enable
namespace FenrefenEngine;

public class RelayPriorityEntry : PriorityEntry<string>
{
    [NonPersistent]
    public readonly Sync<string> RelayIP;

    [NonPersistent]
    public readonly Sync<int> CurrentUsers;

    [NonPersistent]
    public readonly Sync<bool> IsAvailable;
}
