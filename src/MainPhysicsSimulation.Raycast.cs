using System;
using System.Numerics;
using Elements.Core;

namespace FenrefenEngine;

public partial class MainPhysicsSimulation
{
    /// <summary>
    /// The nearest hit along the ray within maxDistance, or null when the ray hits nothing the
    /// filter allows.
    /// </summary>
    internal override RaycastHit? RaycastOne(in float3 origin, in float3 direction, float maxDistance, Predicate<ICollider> filter, bool hitTriggers)
    {
        RaycastOneHandler handler = new RaycastOneHandler(this, filter, hitTriggers);
        Vector3 rayOrigin = origin;
        Vector3 rayDirection = direction;
        Simulation.RayCast(in rayOrigin, in rayDirection, maxDistance, ref handler);
        if (handler.hitT < float.PositiveInfinity)
        {
            float3 point = origin + direction * handler.hitT;
            float3 normal = handler.hitNormal;
            return new RaycastHit(in point, in normal, handler.hitT, GetCollider(handler.hitCollidable), handler.hitChildIndex);
        }
        return null;
    }
}
