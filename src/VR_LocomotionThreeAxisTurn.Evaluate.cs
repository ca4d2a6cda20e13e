using Elements.Core;

namespace FenrefenEngine;

public partial class VR_LocomotionThreeAxisTurn
{
	/// <summary>
	/// Turn rates as Euler angles (X pitch, Y yaw, Z roll): the secondary stick pitches (forward
	/// deflection) and yaws (sideways), the primary stick's sideways deflection rolls when its side
	/// turns.
	/// </summary>
	protected override float3 ComputeSmoothTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float speed)
	{
		float roll = primaryMode.HasTurning() ? -primary.x : 0f;
		return new float3(secondary.y, secondary.x, roll) * speed;
	}

	/// <summary>
	/// One snap of the given angle per axis and deflection, each axis with its own latch.
	/// </summary>
	protected override float3 ComputeSnapTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float angle)
	{
		float pitch = SnapTurn(secondary.y, ref _xActivated);
		float yaw = SnapTurn(secondary.x, ref _yActivated);
		float roll = primaryMode.HasTurning() ? -SnapTurn(primary.x, ref _zActivated) : 0f;
		return new float3(pitch, yaw, roll) * angle;
	}
}
