/*
 * Gathers every collider a sweep touches into a caller-supplied list, using the shared hit helper
 * to decide which collidables are tested. maximumT is never shortened, so the sweep keeps going
 * past the first hit.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;

namespace FenrefenEngine;

public struct BooleanSweepAllHandler : ISweepHitHandler
{
	private MainPhysicsSimulation simulation;

	private List<ICollider> hits;

	private Predicate<ICollider> filter;

	private bool hitTriggers;

	public BooleanSweepAllHandler(MainPhysicsSimulation simulation, List<ICollider> hits, Predicate<ICollider> filter, bool hitTriggers)
	{
		this.simulation = simulation;
		this.hits = hits;
		this.filter = filter;
		this.hitTriggers = hitTriggers;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool AllowTest(CollidableReference collidable)
	{
		return HitHandlerHelper.AllowTest(collidable, simulation, filter, hitTriggers);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool AllowTest(CollidableReference collidable, int child)
	{
		// Each child of an allowed collidable is tested; filtering happens only per collidable.
		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void OnHit(ref float maximumT, float t, in Vector3 hitLocation, in Vector3 hitNormal, CollidableReference collidable)
	{
		// Hits are appended in the order the sweep reports them, not sorted by t.
		hits.Add(simulation.GetCollider(collidable));
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void OnHitAtZeroT(ref float maximumT, CollidableReference collidable)
	{
		// Bodies already overlapping at the start of the sweep are collected the same way.
		hits.Add(simulation.GetCollider(collidable));
	}
}
