/*
 * A hidden Misc setting with two switches, one for legacy reverb zone handling and one that
 * suppresses feet simulation. Awakening resets both to false, so neither old behaviour is on by
 * default.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Old behaviours kept for content that relies on them.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Misc")]
[Category("Hidden")]
public class LegacyFeatureSettings : SettingComponent<LegacyFeatureSettings>
{
	[SettingProperty]
	public readonly Sync<bool> PreserveLegacyReverbZoneHandling;

	[SettingProperty]
	public readonly Sync<bool> SuppressFeetSimulation;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		PreserveLegacyReverbZoneHandling.Value = false;
		SuppressFeetSimulation.Value = false;
	}
}
