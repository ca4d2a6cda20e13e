using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Mouse speeds of the desktop mode. The Actual speeds are the chosen ones in degrees per pixel, for the input bindings to read.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class MouseSettings : SettingComponent<MouseSettings>
{
	[SettingProperty]
	[Range(0.05f, 5f, "0.00")]
	public readonly Sync<float> LookSpeed;

	[SettingProperty]
	[Range(0.05f, 5f, "0.00")]
	public readonly Sync<float> PanSpeed;

	[SettingProperty]
	[Range(0.05f, 5f, "0.00")]
	public readonly Sync<float> RotateSpeed;

	[SettingProperty]
	[Range(0.05f, 5f, "0.00")]
	public readonly Sync<float> FreeformRotateSpeed;

	[SettingProperty]
	[Range(0.05f, 5f, "0.00")]
	public readonly Sync<float> ScrollWheelGrabMoveSpeed;

	[NonPersistent]
	public readonly Sync<float> ActualLookSpeed;

	[NonPersistent]
	public readonly Sync<float> ActualPanSpeed;

	[NonPersistent]
	public readonly Sync<float> ActualRotateSpeed;

	[NonPersistent]
	public readonly Sync<float> ActualFreeformRotateSpeed;

	/// <summary>
	/// Mouse movement is in pixels, so the chosen speeds are scaled to degrees per pixel.
	/// </summary>
	public const float MOUSE_DEGREES_PER_PIXEL = 0.1f;

	protected override void OnChanges()
	{
		base.OnChanges();
		ActualLookSpeed.Value = LookSpeed.Value * MOUSE_DEGREES_PER_PIXEL;
		ActualPanSpeed.Value = PanSpeed.Value * MOUSE_DEGREES_PER_PIXEL;
		ActualRotateSpeed.Value = RotateSpeed.Value * MOUSE_DEGREES_PER_PIXEL;
		ActualFreeformRotateSpeed.Value = FreeformRotateSpeed.Value * MOUSE_DEGREES_PER_PIXEL;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		LookSpeed.Value = 1f;
		PanSpeed.Value = 1f;
		RotateSpeed.Value = 1f;
		FreeformRotateSpeed.Value = 1f;
		ScrollWheelGrabMoveSpeed.Value = 1f;
	}
}
