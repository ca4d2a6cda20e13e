/*
 * Keeps a two-way map between string IDs and world elements, so each can be looked up from the
 * other. IDs come from callers through RegisterReference or EnsureReference, or are minted by
 * AllocateID from a running counter. GetID reuses a known ID before minting one, and lookups by ID
 * drop entries whose element was removed.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class ResoniteLinkReferenceManager
{
    public const string ID_PREFIX = "Reso_";

    private BiDictionary<string, IWorldElement> _references = new BiDictionary<string, IWorldElement>();
    private int _idPool;

    public bool HasID(string id)
    {
        return _references.ContainsFirst(id);
    }

    public T ResolveReference<T>(string id) where T : class, IWorldElement
    {
        return ResolveReference(id) as T;
    }

    public IWorldElement ResolveReference(string id)
    {
        if (_references.TryGetSecond(id, out var target))
        {
            if (target.IsRemoved)
            {
                // The stale entry is purged here, so later HasID calls return false for it.
                _references.RemoveByFirst(id);
                return null;
            }

            return target;
        }

        return null;
    }

    /// <summary>
    /// Unlike GetID, this returns null instead of allocating when the element has no ID.
    /// </summary>
    public string TryGetID(IWorldElement target)
    {
        if (_references.TryGetFirst(target, out var id))
        {
            return id;
        }

        return null;
    }

    public string GetID(IWorldElement target)
    {
        if (_references.TryGetFirst(target, out var id))
        {
            return id;
        }

        return AllocateID(target);
    }

    public string AllocateID(IWorldElement target)
    {
        // The counter is written as uppercase hex, so a value of 26 gives "Reso_1A".
        string id = $"{ID_PREFIX}{_idPool:X}";
        _idPool++;
        RegisterReference(id, target);
        return id;
    }

    public void RegisterReference(string reference, IWorldElement target)
    {
        _references.Add(reference, target);
    }

    public void EnsureReference(string reference, IWorldElement target)
    {
        if (_references.TryGetSecond(reference, out var existingTarget))
        {
            // Re-registering the same element under its ID does nothing, while a different element
            // under that ID throws.
            if (existingTarget == target)
            {
                return;
            }

            throw new Exception(
                $"Reference mistmach! Possible duplicate ID for two different objects?\n" +
                $"Reference: {reference}\n" +
                $"ExistingTarget: {existingTarget.ParentHierarchyToString()}\n" +
                $"NewTarget: {target.ParentHierarchyToString()}");
        }

        RegisterReference(reference, target);
    }
}
