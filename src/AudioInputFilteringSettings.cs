/*
 * Keeps the microphone's noise gate timings and its normalization and noise suppression switches
 * as synced settings, and sets all of them to fixed defaults on awake and whenever ResetToDefault
 * is called.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Filters of the microphone: noise gate, normalization and noise suppression.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioInputFilteringSettings : SettingComponent<AudioInputFilteringSettings>
{
	/// <summary>
	/// Defaults to 0, the bottom of its 0 to 1 range.
	/// </summary>
	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NoiseGateThreshold;

	[SettingProperty]
	[Range(0f, 1f, "0.000")]
	public readonly Sync<float> NoiseGateAttack;

	/// <summary>
	/// Hold and release go up to 2, while attack is limited to 1 and shown with three decimals.
	/// </summary>
	[SettingProperty]
	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> NoiseGateHold;

	[SettingProperty]
	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> NoiseGateRelease;

	[SettingProperty]
	public readonly Sync<bool> UseVoiceNormalization;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NormalizationThreshold;

	[SettingProperty]
	public readonly Sync<bool> UseNoiseSuppression;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Resetting on awake starts a new component from the values below rather than the type
		// defaults, which would leave both switches off.
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		NoiseGateThreshold.Value = 0f;
		NoiseGateAttack.Value = 0.01f;
		NoiseGateHold.Value = 0.25f;
		NoiseGateRelease.Value = 0.25f;
		UseVoiceNormalization.Value = true;
		NormalizationThreshold.Value = 0.1f;
		UseNoiseSuppression.Value = true;
	}
}
