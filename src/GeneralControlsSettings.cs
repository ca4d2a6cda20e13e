/*
 * A hidden Controls setting holding DoubleClickInterval, limited to 0.1 to 1 and shown with two
 * decimals; awakening resets it to 0.35.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Controls that apply to every input device.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class GeneralControlsSettings : SettingComponent<GeneralControlsSettings>
{
	[SettingProperty]
	[Range(0.1f, 1f, "0.00")]
	public readonly Sync<float> DoubleClickInterval;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		DoubleClickInterval.Value = 0.35f;
	}
}
