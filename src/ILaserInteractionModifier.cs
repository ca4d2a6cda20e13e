/*
 * Component that adjusts a laser: an optional smoothing speed from the old point to the new one,
 * point filtering, and a test for whether a point and direction count as an interaction hit.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface ILaserInteractionModifier : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    float? GetSmoothSpeed(InteractionLaser laser, in float3 newPoint, in float3 oldPoint);

    float3 FilterPoint(InteractionLaser laser, in float3 point);

    bool IsInteractionHit(in float3 point, in float3 direction);
}
