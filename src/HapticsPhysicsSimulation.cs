/*
 * Physics simulation variant that builds its Bepu simulation with the haptic narrow-phase and pose
 * integrator callbacks. Every ray and sweep query override throws NotSupportedException.
 */
using BepuPhysics;
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public class HapticsPhysicsSimulation : PhysicsSimulation
{
    public HapticsPhysicsSimulation(World world) : base(world)
    {
    }

    /// <summary>
    /// The narrow-phase callbacks receive the contact and response masks and the contact event
    /// manager, so manifolds become contact events and no contact constraints are created. The pose
    /// integrator leaves velocities unchanged.
    /// </summary>
    protected override Simulation CreateSimulation() => Simulation.Create(BufferPool, new HapticNarrowPhaseCallbacks(_contactMask, _responseMask, ContactEventManager), new HapticPoseIntegratorCallbacks(), new AppTimestepper());

    /// <summary>
    /// This and each query override below throw instead of searching. Code holding this simulation
    /// must not issue raycasts, sweeps or boolean sweeps against it.
    /// </summary>
    internal override int RaycastAll(in float3 origin, in float3 direction, float maxDistance, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers)
    {
        throw new NotSupportedException();
    }

    internal override RaycastHit? RaycastOne(in float3 origin, in float3 direction, float maxDistance, Predicate<ICollider> filter, bool hitTriggers)
    {
        throw new NotSupportedException();
    }

    protected override int SweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration)
    {
        throw new NotSupportedException();
    }

    protected override int BoolSweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter, bool hitTriggers)
    {
        throw new NotSupportedException();
    }

    internal override RaycastHit? SweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration)
    {
        throw new NotSupportedException();
    }

    internal override ICollider BoolSweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers)
    {
        throw new NotSupportedException();
    }
}
