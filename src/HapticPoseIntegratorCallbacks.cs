/*
 * Supplies pose integrator callbacks whose velocity integration and per-step preparation do
 * nothing. Bodies therefore keep whatever velocities they already have.
 */
using BepuPhysics;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

/// <summary>
/// Pose integrator callbacks that leave body velocities untouched.
/// </summary>
internal struct HapticPoseIntegratorCallbacks : IPoseIntegratorCallbacks
{
    public AngularIntegrationMode AngularIntegrationMode => AngularIntegrationMode.Nonconserving;

    public void Initialize(Simulation simulation)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void IntegrateVelocity(int bodyIndex, in RigidPose pose, in BodyInertia localInertia, int workerIndex, ref BodyVelocity velocity)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void PrepareForIntegration(float dt)
    {
    }
    /// <summary>
    /// The explicit interface member forwards to the public method, so both call paths run the same
    /// empty body.
    /// </summary>
    void IPoseIntegratorCallbacks.IntegrateVelocity(int bodyIndex, in RigidPose pose, in BodyInertia localInertia, int workerIndex, ref BodyVelocity velocity) => IntegrateVelocity(bodyIndex, pose, localInertia, workerIndex, ref velocity);
}
