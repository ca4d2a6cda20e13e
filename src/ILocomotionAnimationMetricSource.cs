/*
 * Component giving optional left and right shoulder positions, each nullable, so a source can
 * leave either one out.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface ILocomotionAnimationMetricSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    float3? LeftShoulderPosition { get; }

    float3? RightShoulderPosition { get; }
}
