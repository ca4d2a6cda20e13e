/*
 * Four debug switches kept as plain bool settings with no range. ResetToDefault turns every one
 * off, and awake calls it, so each switch starts off on a new component and returns to off on
 * reset.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Switches for finding faults.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Misc")]
[Category("Hidden")]
public class DebugSettings : SettingComponent<DebugSettings>
{
	[SettingProperty]
	public readonly Sync<bool> DebugInputBindings;

	[SettingProperty]
	public readonly Sync<bool> ForceSoftwareVideoEncoder;

	[SettingProperty]
	public readonly Sync<bool> ShowMediaMTXWindow;

	[SettingProperty]
	public readonly Sync<bool> UseProtonForMediaMTX;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		DebugInputBindings.Value = false;
		ForceSoftwareVideoEncoder.Value = false;
		ShowMediaMTXWindow.Value = false;
		UseProtonForMediaMTX.Value = false;
	}
}
