/*
 * Keeps only the nearest hit of a ray query in public fields, which the caller reads after the
 * query. hitT starts at positive infinity and stays infinite when nothing is hit.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;

namespace FenrefenEngine;

public struct RaycastOneHandler : IRayHitHandler
{
    private readonly MainPhysicsSimulation simulation;
    private readonly Predicate<ICollider> filter;
    private readonly bool hitTriggers;
    public float hitT;
    public Vector3 hitNormal;
    public CollidableReference hitCollidable;
    public int hitChildIndex;

    public RaycastOneHandler(MainPhysicsSimulation simulation, Predicate<ICollider> filter, bool hitTriggers)
    {
        this.simulation = simulation;
        this.filter = filter;
        this.hitTriggers = hitTriggers;
        hitT = float.PositiveInfinity;
        // These stay at their defaults unless hitT becomes finite.
        hitNormal = default(Vector3);
        hitCollidable = default(CollidableReference);
        hitChildIndex = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable)
    {
        return HitHandlerHelper.AllowRayTest(collidable, simulation, filter, hitTriggers);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable, int childIndex)
    {
        // Every child of an allowed collidable is tested.
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnRayHit(in RayData ray, ref float maximumT, float t, in Vector3 normal, CollidableReference collidable, int childIndex)
    {
        // A closer hit replaces the stored one and lowers maximumT, so the query can skip farther
        // candidates. For example, hits at t 5 and then 3 leave 3, and a later hit at 4 is
        // ignored.
        if (t < hitT)
        {
            hitT = t;
            hitNormal = normal;
            hitCollidable = collidable;
            hitChildIndex = childIndex;
            maximumT = t;
        }
    }

    void IRayHitHandler.OnRayHit(in RayData ray, ref float maximumT, float t, in Vector3 normal, CollidableReference collidable, int childIndex)
    {
        OnRayHit(in ray, ref maximumT, t, in normal, collidable, childIndex);
    }
}
