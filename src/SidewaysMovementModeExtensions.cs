namespace FenrefenEngine;

public static class SidewaysMovementModeExtensions
{
	/// <summary>
	/// Whether the stick's sideways deflection turns the user (TurnAndMove, TurnOnly).
	/// </summary>
	public static bool HasTurning(this SidewaysMovementMode mode)
	{
		return mode == SidewaysMovementMode.TurnAndMove || mode == SidewaysMovementMode.TurnOnly;
	}

	/// <summary>
	/// Whether the stick's forward deflection moves the user (every mode but TurnOnly).
	/// </summary>
	public static bool HasForwardMovement(this SidewaysMovementMode mode)
	{
		return mode != SidewaysMovementMode.TurnOnly;
	}

	/// <summary>
	/// Whether the stick's sideways deflection moves the user sideways.
	/// </summary>
	public static bool HasStrafe(this SidewaysMovementMode mode)
	{
		return mode == SidewaysMovementMode.Strafe;
	}
}
