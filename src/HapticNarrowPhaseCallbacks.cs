using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

/// <summary>
/// Callbacks called by the broad and narrow phase while processing collisions. Controls collision filtering and contact callbacks.
/// </summary>
[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Interface imposed by Bepu")]
internal struct HapticNarrowPhaseCallbacks : INarrowPhaseCallbacks
{
    public HapticNarrowPhaseCallbacks(CollidableProperty<CollisionMask> contactMask, CollidableProperty<CollisionMask> responseMask, ContactEventManager events)
    {
        this.contactMask = contactMask;
        this.responseMask = responseMask;
        contactEventManager = events;
    }

    CollidableProperty<CollisionMask> contactMask;
    CollidableProperty<CollisionMask> responseMask;
    ContactEventManager contactEventManager;

    /// <summary>
    /// Checks whether the contact masks of both collidables allow contacts with each other, otherwise skips narrow phase entirely.
    /// </summary>
    /// <param name="workerIndex">Index of the worker thread processing this pair.</param>
    /// <param name="a">Reference to the first collidable in the pair.</param>
    /// <param name="b">Reference to the second collidable in the pair.</param>
    /// <returns>True if the pair should be sent through the narrow phase for contact generation, false otherwise.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] // Monomorphized, so inlining is free
    public bool AllowContactGeneration(int workerIndex, CollidableReference a, CollidableReference b) => contactMask[a] & contactMask[b];

    /// <summary>
    /// Checks whether the child pair should have contact constraint generation computed. Accepts all pairs.
    /// </summary>
    /// <param name="workerIndex">Index of the worker thread processing this pair.</param>
    /// <param name="pair">Parent pair of collidables in the broad phase.</param>
    /// <param name="childIndexA">Index of the child within collidable A. If collidable A does not have children, this will be zero.</param>
    /// <param name="childIndexB">Index of the child within collidable B. If collidable B does not have children, this will be zero.</param>
    /// <returns>True if the pair should be processed further, false otherwise.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowContactGeneration(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB) => true;

    /// <summary>
    /// Hands the manifold to the contact event manager. Never creates a constraint.
    /// </summary>
    /// <param name="workerIndex">Index of the worker thread processing this pair. Returns 0 for all non-threaded invocations.</param>
    /// <param name="pair">Pair of collidables the manifold was detected between.</param>
    /// <param name="manifold">Pointer to the manifold that was created by the narrow phase for this pair.</param>
    /// <param name="pairMaterial">Material properties to use when processing the pair's manifold. Always left at defaults.</param>
    /// <typeparam name="TManifold">Type of the contact manifold being processed.</typeparam>
    /// <returns>Always false.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool ConfigureContactManifold<TManifold>(int workerIndex, CollidablePair pair, ref TManifold manifold, out PairMaterialProperties pairMaterial) where TManifold : unmanaged, IContactManifold<TManifold>
    {
        // Every manifold goes through the event manager before being discarded; this is the only
        // source of contact events in this simulation.
        contactEventManager.HandleManifold(workerIndex, pair, ref manifold);
        pairMaterial = default;
        // Returning false means no constraint is ever created, so bodies pass through each other
        // and only events result.
        return false;
    }

    /// <summary>
    /// Accepts all pairs.
    /// </summary>
    /// <param name="workerIndex">Index of the worker thread processing this pair. Returns 0 for all non-threaded invocations.</param>
    /// <param name="pair">Parent pair of collidables that generated the convex manifold.</param>
    /// <param name="childIndexA">Index of the child within collidable A that was tested for contacts. If collidable A does not have children, this will be zero.</param>
    /// <param name="childIndexB">Index of the child within collidable B that was tested for contacts. If collidable B does not have children, this will be zero.</param>
    /// <param name="manifold">Pointer to the manifold that was created by the narrow phase for this pair.</param>
    /// <returns>Always true.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool ConfigureContactManifold(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB, ref ConvexContactManifold manifold) => true;

    /// <summary>
    /// Does nothing.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="simulation">Simulation that owns the callbacks.</param>
    public void Initialize(Simulation simulation)
    {
    }
}
