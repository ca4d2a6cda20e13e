/*
 * On attach, captures the local user and that user's left and right tracked hand devices, and
 * seeds four synced fields from the current hand poses. Each update, it pushes those fields back
 * to the devices as offsets. This happens only while LocalUser is still the user captured on
 * attach.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugHandOffsetCompensation : Component
{
	public readonly Sync<float3> LeftHandPosition;

	public readonly Sync<floatQ> LeftHandRotation;

	public readonly Sync<float3> RightHandPosition;

	public readonly Sync<floatQ> RightHandRotation;

	private User _targetUser;

	private MappableTrackedObject leftHand;

	private MappableTrackedObject rightHand;

	protected override void OnAttach()
	{
		base.OnAttach();
		_targetUser = LocalUser;
		leftHand = base.InputInterface.GetDevice<MappableTrackedObject>((n) => n.CorrespondingBodyNode == BodyNode.LeftHand);
		rightHand = base.InputInterface.GetDevice<MappableTrackedObject>((n) => n.CorrespondingBodyNode == BodyNode.RightHand);
		LeftHandPosition.Value = leftHand.Position;
		LeftHandRotation.Value = leftHand.Rotation;
		RightHandPosition.Value = rightHand.Position;
		RightHandRotation.Value = rightHand.Rotation;
	}

	protected override void OnCommonUpdate()
	{
		// _targetUser is set only in OnAttach, so the offsets are applied only for that user.
		if (_targetUser == LocalUser)
		{
			leftHand.UpdateOffset(LeftHandPosition, LeftHandRotation);
			rightHand.UpdateOffset(RightHandPosition, RightHandRotation);
		}
	}
}
