/*
 * Connects particle collisions to the world's physics. PositionSimulatorModule copies its ratios
 * and sub-emission settings to the native module on every update. When collisions are on, it also
 * gives the native module a ParticleCollisionRaycaster, created once and reused, and refreshes its
 * matrices from the target space. Turning collisions off drops the raycaster. The raycaster takes
 * rays in target-space coordinates, converts them to global space for one physics raycast, and
 * converts any hit back to target space.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ParticleCollisionRaycaster : global::PhotonDust.IParticleCollisionRaycaster
{
    public readonly PhysicsManager Physics;
    public readonly World World;
    public readonly PositionSimulatorModule Owner;

    /// <summary>
    /// These matrices are set only by UpdateMatrices. RaycastParticle uses whatever was stored
    /// last, so results follow the target-space transform as of the latest parameter update.
    /// </summary>
    float4x4 toGlobal;
    float4x4 toLocal;

    public ParticleCollisionRaycaster(PositionSimulatorModule owner)
    {
        Owner = owner;
        World = owner.World;
        Physics = World.Physics;
    }

    public void UpdateMatrices(Slot targetSpace)
    {
        toGlobal = targetSpace.LocalToGlobal;
        toLocal = targetSpace.GlobalToLocal;
    }

    public global::PhotonDust.RayHit RaycastParticle(float3 origin, float3 direction, float distance)
    {
        origin = toGlobal.TransformPoint3x4(in origin);
        direction = toGlobal.TransformDirection(in direction);
        // The distance is scaled as well, so a scaled target space still yields the correct ray
        // length in global units.
        distance = toGlobal.TransformScale(distance);

        try
        {
            // An invalid ray, a miss or any exception all return NoHit. Exceptions are logged, not
            // rethrown.
            if (!PhysicsManager.IsValidRaycast(in origin, in direction, distance))
                return global::PhotonDust.RayHit.NoHit;

            var hit = Physics.RaycastOne(in origin, in direction, distance);
            if (!hit.HasValue)
                return global::PhotonDust.RayHit.NoHit;

            var point = toLocal.TransformPoint3x4(hit.Value.Point);
            var normal = toLocal.TransformDirection(hit.Value.Normal);
            var hitDistance = toLocal.TransformScale(hit.Value.Distance);
            return new global::PhotonDust.RayHit(in point, in normal, hitDistance);
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception when running particle raycast: {ex}");
            return global::PhotonDust.RayHit.NoHit;
        }
    }
}

public class PositionSimulatorModule : ParticleSystemModule<global::PhotonDust.PositionSimulatorModule>
{
    public readonly Sync<bool> Collisions;
    public readonly Sync<float> CollisionLifetimeLossRatio;
    public readonly Sync<float> CollisionBounceRatio;
    [OldName("CollisionSubemission")]
    public readonly PositionSimulatorSubEmissionParameters CollisionSubEmission;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Only the bounce ratio gets a non-default start value. The lifetime loss ratio and
        // Collisions keep their initial values.
        CollisionBounceRatio.Value = 0.8f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.PositionSimulatorModule> manager)
    {
        // Both ratios are sent on every update, whether or not collisions are enabled.
        manager.NativeModule.CollisionLifetimeLossRatio = CollisionLifetimeLossRatio;
        manager.NativeModule.CollisionBounceRatio = CollisionBounceRatio;
        if (Collisions.Value)
        {
            // The raycaster is kept across updates, and only its matrices are refreshed. The cast
            // below expects the native module to hold the raycaster created here.
            if (manager.NativeModule.CollisionRaycaster is null)
                manager.NativeModule.CollisionRaycaster = new ParticleCollisionRaycaster(this);

            ((ParticleCollisionRaycaster)manager.NativeModule.CollisionRaycaster).UpdateMatrices(manager.BindingManager.BindingSystem.TargetSpace);
        }
        else
            manager.NativeModule.CollisionRaycaster = null;
        // Sub-emission settings are copied even when collisions are off.
        CollisionSubEmission.Assign(manager.NativeModule.CollisionSubEmission);
    }
}
