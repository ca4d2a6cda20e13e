/*
 * Tracks, for one root slot and the set of slots under it, which asset references have been found
 * external to that hierarchy and which have already been visited. IsExternalReference gives a
 * three-way answer so a caller can tell "not yet seen" apart from "seen and internal". All three
 * sets are pooled, and Return hands every one of them back to the pool. Copies of this struct
 * share the same sets.
 */
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

internal readonly struct AssetPreserveDependencies
{
    private readonly HashSet<Slot> rootHierarchy;

    private readonly HashSet<IAssetRef> externalReferences;

    private readonly HashSet<IAssetRef> walkedReferences;

    public readonly Slot root;

    /// <summary>
    /// Returns true if the reference was registered as external, false if it was only walked, and
    /// null if it has not been seen. The external set is checked first, so a reference registered
    /// both ways counts as external.
    /// </summary>
    public bool? IsExternalReference(IAssetRef r)
    {
        if (externalReferences.Contains(r))
        {
            return true;
        }
        if (walkedReferences.Contains(r))
        {
            return false;
        }
        return null;
    }

    public void RegisterWalkedReference(IAssetRef r)
    {
        walkedReferences.Add(r);
    }

    public void RegisterExternalReference(IAssetRef r)
    {
        externalReferences.Add(r);
    }

    public bool IsInRootHierarchy(IWorldElement element)
    {
        // The element is first mapped to its nearest parent Slot, so components and members are
        // judged by the slot that holds them.
        return rootHierarchy.Contains(WorldElementExtensions.FindNearestParent<Slot>(element));
    }

    /// <summary>
    /// The caller's rootHierarchy set is taken over, not copied, because Return gives it back to
    /// the pool.
    /// </summary>
    public AssetPreserveDependencies(Slot root, HashSet<Slot> rootHierarchy)
    {
        this.root = root;
        this.rootHierarchy = rootHierarchy;
        externalReferences = Pool.BorrowHashSet<IAssetRef>();
        walkedReferences = Pool.BorrowHashSet<IAssetRef>();
    }

    public static void Return(ref AssetPreserveDependencies dependencies)
    {
        HashSet<Slot> rootSlots = dependencies.rootHierarchy;
        HashSet<IAssetRef> externalRefs = dependencies.externalReferences;
        HashSet<IAssetRef> walkedRefs = dependencies.walkedReferences;
        Pool.Return<Slot>(ref rootSlots);
        Pool.Return<IAssetRef>(ref externalRefs);
        Pool.Return<IAssetRef>(ref walkedRefs);
        // Resetting to default clears all fields, so the pooled sets can no longer be reached
        // through this value.
        dependencies = default(AssetPreserveDependencies);
    }
}
