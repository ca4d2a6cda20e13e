/*
 * Makes a nameplate root follow a user. A LookAtUser turns the root about the up axis toward the
 * local user with a 180-degree offset, using a forward source offset for the given user, and a
 * PositionAtUser places it at that user's head plus the offset.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public static partial class NameplateHelper
{
    private const float LIVE_INDICATOR_HEIGHT = 0.075f;

    public static void SetupLookAtPositioner(Slot root, User user, float3 offset)
	{
		LookAtUser lookAtUser = root.AttachComponent<LookAtUser>();
		lookAtUser.SourcePositionOffset.OverrideForUser(user, float3.Forward);
		lookAtUser.TargetAtLocalUser.Value = true;
		lookAtUser.AroundAxis.Value = true;
		lookAtUser.Axis.Value = float3.Up;
		float3 axis = float3.Up;
		lookAtUser.RotationOffset.Value = floatQ.AxisAngle(ref axis, 180f);
		PositionAtUser positionAtUser = root.AttachComponent<PositionAtUser>();
		positionAtUser.PositionSource.Value = UserRoot.UserNode.Head;
		positionAtUser.TargetPositionOffset.Value = offset;
		positionAtUser.TargetUser.Target = user;
	}
}
