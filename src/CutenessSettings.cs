/*
 * Holds a single Cuteness value from 0 to 10 as a setting, reset to 1 on awake and on
 * ResetToDefault. Unlike the other settings here, it has no AutoRegisterSetting attribute.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A setting of one user.
/// </summary>
[SettingCategory("Misc")]
[Category("Hidden")]
public class CutenessSettings : SettingComponent<CutenessSettings>
{
	[SettingProperty]
	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> Cuteness;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		Cuteness.Value = 1f;
	}
}
