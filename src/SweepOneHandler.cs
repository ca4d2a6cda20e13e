/*
 * Sweep hit handler that keeps only the nearest hit. Collidables pass through a shared filter that
 * includes the trigger setting, while child shapes are always allowed. Each closer hit replaces
 * the stored one and lowers maximumT, so the sweep stops testing beyond it. The explicit interface
 * method forwards to OnHit.
 */
using System;
using System.Runtime.CompilerServices;
using BepuPhysics.Collidables;
using BepuPhysics;
using Elements.Core;
using BepuUtilities.Memory;
using BepuPhysics.Trees;

#nullable enable

namespace FenrefenEngine;

public struct SweepOneHandler : ISweepHitHandler
{
	public float hitT;

	public float3 hitLocation;

	public float3 hitNormal;

	public CollidableReference hitCollidable;

	private MainPhysicsSimulation simulation;

	private Predicate<ICollider> filter;

	private bool hitTriggers;

	public SweepOneHandler(MainPhysicsSimulation simulation, Predicate<ICollider> filter, bool hitTriggers)
	{
		this.simulation = simulation;
		this.filter = filter;
		this.hitTriggers = hitTriggers;
		// Infinity means no hit yet, so any real hit is closer.
		hitT = float.PositiveInfinity;
		hitLocation = default(float3);
		hitNormal = default(float3);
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
	public void OnHit(ref float maximumT, float t, in System.Numerics.Vector3 hitLocation, in System.Numerics.Vector3 hitNormal, CollidableReference collidable)
	{
		if (t < hitT)
		{
			hitT = t;
			this.hitLocation = (float3)hitLocation;
			this.hitNormal = (float3)hitNormal;
			hitCollidable = collidable;
			// Capping maximumT skips farther candidates. For example, a hit at 0.4 after one at
			// 0.7 replaces it and limits the sweep to 0.4.
			maximumT = t;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void OnHitAtZeroT(ref float maximumT, CollidableReference collidable)
	{
		// A shape overlapping at the start gets zero location and normal, since none are given.
		// The first zero-t collidable is kept, and maximumT becomes 0 in every case.
		if (hitT > 0f)
		{
			hitT = 0f;
			hitLocation = float3.Zero;
			hitNormal = float3.Zero;
			hitCollidable = collidable;
		}
		maximumT = 0f;
	}

	void BepuPhysics.ISweepHitHandler.OnHit(ref float maximumT, float t, in System.Numerics.Vector3 hitLocation, in System.Numerics.Vector3 hitNormal, CollidableReference collidable)
	{
		OnHit(ref maximumT, t, in hitLocation, in hitNormal, collidable);
	}
}
