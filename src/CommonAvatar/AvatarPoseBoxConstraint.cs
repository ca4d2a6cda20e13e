/*
 * Declares the settings of a pose filter: a box size, a slot used as the default pose reference,
 * and whether simulated poses are processed too.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Pose Filters")]
public partial class AvatarPoseBoxConstraint : Component, IAvatarPoseFilter, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly Sync<float3> BoxSize;
    public readonly SyncRef<Slot> DefaultPoseReference;
    public readonly Sync<bool> ProcessSimulatedPoses;
}
