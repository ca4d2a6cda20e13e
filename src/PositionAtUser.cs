using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps the slot at a node of the target user (their head, view, feet or root), moved by an
/// offset in the user's root space, and turned like the node when a rotation source is set.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class PositionAtUser : Component
{
	public readonly UserRef TargetUser;

	public readonly Sync<UserRoot.UserNode?> PositionSource;

	public readonly Sync<UserRoot.UserNode?> RotationSource;

	public readonly Sync<float3> TargetPositionOffset;

	/// <summary>
	/// Asks for the placement after the final pose of the update. The engine has no separate pose
	/// stage, so the placement runs in the common update either way.
	/// </summary>
	public readonly Sync<bool> RunAfterFinalPoseUpdate;

	protected override void OnCommonUpdate()
	{
		UserRoot root = TargetUser.Target?.Root;
		if (root == null)
		{
			return;
		}
		if (PositionSource.Value.HasValue)
		{
			Slot.GlobalPosition = root.GetGlobalPosition(PositionSource.Value.Value) + root.Slot.LocalVectorToGlobal(TargetPositionOffset.Value);
		}
		if (RotationSource.Value.HasValue)
		{
			Slot.GlobalRotation = root.GetGlobalRotation(RotationSource.Value.Value);
		}
	}
}
