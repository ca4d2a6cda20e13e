using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class VR_LocomotionDirection
{
	/// <summary>
	/// Movement in the user's local frame (X sideways, Z forward) from the controllers' sticks: a
	/// stick's forward deflection moves unless its side only turns, and its sideways deflection
	/// strafes when its side strafes. Each stick passes the movement deadzone and exponent of the
	/// movement settings and is scaled by its side's speed input; the sum is clamped to length 1.
	/// With one stick only, a TurnOnly stick moves too. Null without values or settings.
	/// </summary>
	public float3? Evaluate(in InputEvaluationContext context)
	{
		float2? left = LeftAxis?.Evaluate(in context);
		float2? right = RightAxis?.Evaluate(in context);
		float? leftSpeed = LeftSpeed?.Evaluate(in context);
		float? rightSpeed = RightSpeed?.Evaluate(in context);
		Chirality primarySide = context.group.InputInterface?.PrimaryHand ?? Chirality.Right;
		if (PrimaryOnly)
		{
			if (primarySide == Chirality.Left)
			{
				right = null;
			}
			else
			{
				left = null;
			}
		}
		if (!left.HasValue && !right.HasValue)
		{
			return null;
		}
		MovementSettings settings = Settings.GetActiveSetting<MovementSettings>();
		if (settings is null)
		{
			return null;
		}
		SidewaysMovementMode leftMode = (SidewaysMovementMode)settings.LeftSidewaysMode.Value;
		SidewaysMovementMode rightMode = (SidewaysMovementMode)settings.RightSidewaysMode.Value;
		if (!left.HasValue && rightMode == SidewaysMovementMode.TurnOnly)
		{
			rightMode = SidewaysMovementMode.TurnAndMove;
		}
		if (!right.HasValue && leftMode == SidewaysMovementMode.TurnOnly)
		{
			leftMode = SidewaysMovementMode.TurnAndMove;
		}
		float deadzone = settings.MovementDeadzone.Value;
		float exponent = settings.MovementExponent.Value;
		float3 direction = Side(left, leftMode, leftSpeed, deadzone, exponent) + Side(right, rightMode, rightSpeed, deadzone, exponent);
		if (direction.Magnitude > 1f)
		{
			direction = direction.Normalized;
		}
		return direction;
	}

	private static float3 Side(float2? axis, SidewaysMovementMode mode, float? speed, float deadzone, float exponent)
	{
		if (!axis.HasValue)
		{
			return float3.Zero;
		}
		float2 value = axis.Value.ElementWiseDeadzone(deadzone).PowMagnitude(exponent);
		float x = mode.HasStrafe() ? value.x : 0f;
		float z = mode.HasForwardMovement() ? value.y : 0f;
		return new float3(x, 0f, z) * (speed ?? 1f);
	}
}
