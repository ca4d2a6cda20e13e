using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public partial class AvatarPoseBoxConstraint
{
	/// <summary>
	/// Keeps the position inside a box of BoxSize centered on the default pose reference (in its
	/// space), or on the space's origin without one. Simulated poses pass unchanged unless
	/// ProcessSimulatedPoses is on.
	/// </summary>
	public void ProcessPose(AvatarObjectSlot avatarSlot, Slot space, ref float3 position, ref floatQ rotation, ref bool isTracking)
	{
		if (avatarSlot.IsSimulated.Value && !ProcessSimulatedPoses.Value)
		{
			return;
		}
		Slot reference = DefaultPoseReference.Target;
		float3 local = ((reference != null) ? reference.SpacePointToLocal(in position, space) : position);
		float3 half = BoxSize.Value * 0.5f;
		local = new float3(MathX.Clamp(local.x, 0f - half.x, half.x), MathX.Clamp(local.y, 0f - half.y, half.y), MathX.Clamp(local.z, 0f - half.z, half.z));
		position = ((reference != null) ? reference.LocalPointToSpace(in local, space) : local);
	}
}
