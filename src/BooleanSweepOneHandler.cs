/*
 * Keeps only the nearest hit of a sweep, after the shared helper filters collidables. Each closer
 * hit lowers maximumT so the sweep can skip candidates beyond it, and callers read hitT and
 * hitCollidable afterwards.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;

namespace FenrefenEngine;

public struct BooleanSweepOneHandler : ISweepHitHandler
{
	public float hitT;

	public CollidableReference hitCollidable;

	private MainPhysicsSimulation simulation;

	private Predicate<ICollider> filter;

	private bool hitTriggers;

	public BooleanSweepOneHandler(MainPhysicsSimulation simulation, Predicate<ICollider> filter, bool hitTriggers)
	{
		this.simulation = simulation;
		this.filter = filter;
		this.hitTriggers = hitTriggers;
		// Starting at infinity means the first hit always wins. If nothing is hit, hitT stays
		// infinite and hitCollidable stays default.
		hitT = float.PositiveInfinity;
		hitCollidable = default(CollidableReference);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool AllowTest(CollidableReference collidable)
	{
		return HitHandlerHelper.AllowTest(collidable, simulation, filter, hitTriggers);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool AllowTest(CollidableReference collidable, int child)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void OnHit(ref float maximumT, float t, in Vector3 hitLocation, in Vector3 hitNormal, CollidableReference collidable)
	{
		// Suppose hits arrive at t=0.7 and then t=0.3: 0.3 replaces 0.7, and a later hit at 0.5 is
		// ignored.
		if (t < hitT)
		{
			hitT = t;
			hitCollidable = collidable;
			maximumT = t;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void OnHitAtZeroT(ref float maximumT, CollidableReference collidable)
	{
		// Once some zero-t hit is stored, later zero-t hits are ignored, so the first overlapping
		// collidable is kept.
		if (hitT > 0f)
		{
			hitT = 0f;
			hitCollidable = collidable;
			maximumT = 0f;
		}
	}
}
