/*
 * Declares a pose filter's position and rotation offsets. On awake, the rotation offset is set to
 * identity, so a fresh component starts with no rotation.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Pose Filters")]
public partial class AvatarPoseOffset : Component, IAvatarPoseFilter, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly Sync<float3> PositionOffset;

    public readonly Sync<floatQ> RotationOffset;

    protected override void OnAwake()
	{
		base.OnAwake();
		RotationOffset.Value = floatQ.Identity;
	}
}
