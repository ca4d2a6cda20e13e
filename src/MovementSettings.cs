/*
 * Holds synced movement and turning settings in the Controls category, and fills every one with
 * its default on wake through the same reset method used to restore defaults.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// How the thumbsticks move and turn the user, and the speed of free (no-clip) movement.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class MovementSettings : SettingComponent<MovementSettings>
{
	[SettingProperty]
	public readonly Sync<SidewaysMovementMode> LeftSidewaysMode;

	[SettingProperty]
	public readonly Sync<SidewaysMovementMode> RightSidewaysMode;

	[SettingProperty]
	public readonly Sync<bool> UseSmoothTurn;

	[SettingProperty]
	[Range(10f, 720f, "0")]
	public readonly Sync<float> SmoothTurnSpeed;

	[SettingProperty]
	public readonly Sync<bool> SmoothTurnExclusiveMode;

	[SettingProperty]
	[Range(5f, 180f, "0")]
	public readonly Sync<float> SnapTurnAngle;

	[SettingProperty]
	[Range(0f, 0.9f, "0.00")]
	public readonly Sync<float> MovementDeadzone;

	[SettingProperty]
	[Range(0.5f, 4f, "0.00")]
	public readonly Sync<float> MovementExponent;

	[SettingProperty]
	[Range(0f, 0.9f, "0.00")]
	public readonly Sync<float> TurningDeadzone;

	[SettingProperty]
	public readonly Sync<bool> UseHeadDirectionForMovement;

	[SettingProperty]
	[Range(0.5f, 50f, "0.0")]
	public readonly Sync<float> NoClipSpeed;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Every wake ends with all eleven fields at their defaults.
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		// The left stick strafes by default, and the right stick turns and moves.
		LeftSidewaysMode.Value = SidewaysMovementMode.Strafe;
		RightSidewaysMode.Value = SidewaysMovementMode.TurnAndMove;
		// Smooth turning starts off; the speed default of 180 and the snap angle of 45 both sit
		// inside their Range bounds of 10 to 720 and 5 to 180.
		UseSmoothTurn.Value = false;
		SmoothTurnSpeed.Value = 180f;
		SmoothTurnExclusiveMode.Value = false;
		SnapTurnAngle.Value = 45f;
		// The default deadzones of 0.15 and 0.5 and the exponent of 1.5 also fall within their
		// Range limits.
		MovementDeadzone.Value = 0.15f;
		MovementExponent.Value = 1.5f;
		TurningDeadzone.Value = 0.5f;
		UseHeadDirectionForMovement.Value = true;
		NoClipSpeed.Value = 4f;
	}
}
