using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// How a gamepad looks around, and whether it is read while the window is not focused.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class GamepadSettings : SettingComponent<GamepadSettings>
{
	[SettingProperty]
	[Range(10f, 720f, "0")]
	public readonly Sync<float> ThumbstickLookSpeed;

	[SettingProperty]
	[Range(1f, 4f, "0.00")]
	public readonly Sync<float> ThumbstickLookExponent;

	[SettingProperty]
	public readonly Sync<bool> UseGamepadWhenUnfocused;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		ThumbstickLookSpeed.Value = 180f;
		ThumbstickLookExponent.Value = 2f;
		UseGamepadWhenUnfocused.Value = false;
	}
}
