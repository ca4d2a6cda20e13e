/*
 * Collects every hit of a ray query into a caller-supplied list. HitHandlerHelper.AllowRayTest
 * decides, using the filter and trigger flag, which collidables are tested. Each hit becomes a
 * RaycastHit with its point, normal, t, collider and child index.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;
using Elements.Core;

namespace FenrefenEngine;

public struct RaycastAllHandler : IRayHitHandler
{
    private readonly MainPhysicsSimulation simulation;
    private readonly List<RaycastHit> hits;
    private readonly Predicate<ICollider> filter;
    private readonly bool hitTriggers;

    public RaycastAllHandler(MainPhysicsSimulation simulation, List<RaycastHit> hits, Predicate<ICollider> filter, bool hitTriggers)
    {
        this.simulation = simulation;
        this.hits = hits;
        this.filter = filter;
        this.hitTriggers = hitTriggers;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable)
    {
        return HitHandlerHelper.AllowRayTest(collidable, simulation, filter, hitTriggers);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowTest(CollidableReference collidable, int childIndex)
    {
        // Every child of an allowed collidable is tested; filtering happens only per collidable.
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnRayHit(in RayData ray, ref float maximumT, float t, in Vector3 normal, CollidableReference collidable, int childIndex)
    {
        // The point is origin + direction * t; for example, origin (0,0,0), direction (0,0,2) and
        // t 3 give (0,0,6). maximumT is left unchanged, so farther hits keep arriving.
        RaycastHit item = new RaycastHit(ray.Origin + ray.Direction * t, normal, t, simulation.GetCollider(collidable), childIndex);
        // A hit whose collider is missing or removed aborts the query with an exception that lists
        // the ray and hit details.
        if (item.Collider == null || item.Collider.IsRemoved)
        {
            throw new Exception($"Collider is null or removed! ReferenceID: {item.Collider?.ReferenceID}, Ray.Origin: {ray.Origin}, Ray.Direction: {ray.Direction}, Ray.ID: {ray.Id}, MaximumT: {maximumT}, T: {t}, Normal: {normal}, Collidable: {collidable}, ChildIndex: {childIndex}, Collider: {item.Collider}");
        }
        hits.Add(item);
    }

    /// <summary>
    /// The interface member forwards to the inlined public method.
    /// </summary>
    void IRayHitHandler.OnRayHit(in RayData ray, ref float maximumT, float t, in Vector3 normal, CollidableReference collidable, int childIndex)
    {
        OnRayHit(in ray, ref maximumT, t, in normal, collidable, childIndex);
    }
}
