using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The filtering that textures use when their own component leaves it unset.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Graphics")]
[Category("Hidden")]
public class TextureQualitySettings : SettingComponent<TextureQualitySettings>
{
	[SettingProperty]
	public readonly Sync<TextureFilterMode> DefaultFilterMode;

	/// <summary>Used when the filter mode is anisotropic.</summary>
	[SettingProperty]
	[Range(1f, 16f, "0")]
	public readonly Sync<int> AnisotropicLevel;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		DefaultFilterMode.Value = TextureFilterMode.Bilinear;
		AnisotropicLevel.Value = 8;
	}
}
