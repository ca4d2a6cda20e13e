using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Settings nobody asked for.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Misc")]
[Category("Hidden")]
public class MysterySettings : SettingComponent<MysterySettings>
{
	[SettingProperty]
	[Range(0f, 4f, "0.00")]
	public readonly Sync<float> Expressiveness;

	[SettingProperty]
	public readonly Sync<bool> MoreFPS;

	[SettingProperty]
	public readonly Sync<bool> RevealTheTruth;

	/// <summary>
	/// Whether text is shown as it truly is (read wherever text is set, on any thread).
	/// </summary>
	public static bool ShowTheTruth => Settings.GetActiveSetting<MysterySettings>()?.RevealTheTruth.Value ?? false;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		Expressiveness.Value = 1f;
		MoreFPS.Value = false;
		RevealTheTruth.Value = false;
	}
}
