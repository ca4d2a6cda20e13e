/*
 * A hidden Controls setting that turns keyboard look on or off and holds its speed as a float2.
 * Awakening resets it to enabled, with 90 on both axes.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Looking around with the keyboard in desktop mode.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class KeyboardLookSettings : SettingComponent<KeyboardLookSettings>
{
	[SettingProperty]
	public readonly Sync<bool> LookEnabled;

	[SettingProperty]
	public readonly Sync<float2> Speed;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		LookEnabled.Value = true;
		Speed.Value = new float2(90f, 90f);
	}
}
