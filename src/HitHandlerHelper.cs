/*
 * Filters collidables for ray and shape queries. Ray tests first drop collidables the simulation
 * marks as ignoring raycasts. Every test then rejects triggers unless requested, removed
 * colliders, and colliders the optional filter declines.
 */
using BepuPhysics.Collidables;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class HitHandlerHelper
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AllowRayTest(CollidableReference collidable, MainPhysicsSimulation simulation, Predicate<ICollider> filter, bool hitTriggers)
    {
        if (simulation.IgnoreRaycasts(collidable))
            return false;

        return AllowTest(collidable, simulation, filter, hitTriggers);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AllowTest(CollidableReference collidable, MainPhysicsSimulation simulation, Predicate<ICollider> filter, bool hitTriggers)
    {
        if (!hitTriggers && simulation.IsTrigger(collidable))
            return false;

        var collider = simulation.GetCollider(collidable);
        if (collider.IsRemoved)
            return false;

        // A null filter accepts every collider that passed the earlier checks.
        if (filter != null && !filter(collider))
            return false;

        return true;
    }
}
