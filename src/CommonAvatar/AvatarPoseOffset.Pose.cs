using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public partial class AvatarPoseOffset
{
	/// <summary>
	/// Moves and turns the pose in its own frame: the position offset is turned with the pose, the
	/// rotation offset is applied after the pose's rotation.
	/// </summary>
	public void ProcessPose(AvatarObjectSlot avatarSlot, Slot space, ref float3 position, ref floatQ rotation, ref bool isTracking)
	{
		position += rotation * PositionOffset.Value;
		rotation *= RotationOffset.Value;
	}
}
