/*
 * Collects every hit of a shape sweep into a caller-supplied list, filtering collidables through
 * HitHandlerHelper.AllowTest. Sweep hits carry no child index, so -1 is stored.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

public struct SweepAllHandler : ISweepHitHandler
{
    private MainPhysicsSimulation simulation;
    private List<RaycastHit> hits;
    private Predicate<ICollider> filter;
    private bool hitTriggers;
    private float inverseHitTime;
    /// <summary>
    /// Used only to place hits that occur at zero t.
    /// </summary>
    private float3 origin;
    private float3 direction;

    public SweepAllHandler(MainPhysicsSimulation simulation, List<RaycastHit> hits, Predicate<ICollider> filter, bool hitTriggers, float inverseHitTime, in float3 origin, in float3 direction)
    {
        this.simulation = simulation;
        this.hits = hits;
        this.filter = filter;
        this.hitTriggers = hitTriggers;
        this.inverseHitTime = inverseHitTime;
        this.origin = origin;
        this.direction = direction;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable)
    {
        return HitHandlerHelper.AllowTest(collidable, simulation, filter, hitTriggers);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable, int child)
    {
        // Every child of an allowed collidable is tested.
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnHit(ref float maximumT, float t, in Vector3 hitLocation, in Vector3 hitNormal, CollidableReference collidable)
    {
        // The stored distance is t multiplied by inverseHitTime; for example, t 0.5 with
        // inverseHitTime 4 stores 2. maximumT is untouched, so all hits are kept.
        hits.Add(new RaycastHit(hitLocation, hitNormal, t * inverseHitTime, simulation.GetCollider(collidable), -1));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnHitAtZeroT(ref float maximumT, CollidableReference collidable)
    {
        // A shape that already overlaps at the start has no hit point or normal, so the sweep
        // origin, a zero normal and distance 0 are stored.
        hits.Add(new RaycastHit(in origin, float3.Zero, 0f, simulation.GetCollider(collidable), -1));
    }

    void ISweepHitHandler.OnHit(ref float maximumT, float t, in Vector3 hitLocation, in Vector3 hitNormal, CollidableReference collidable)
    {
        OnHit(ref maximumT, t, in hitLocation, in hitNormal, collidable);
    }
}
