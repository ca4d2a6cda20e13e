using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Facets anchored to the hands and body: whether they are used, the hand that toggles them, their animation speed and background.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("UserInterface")]
[Category("Hidden")]
public class FacetAnchorsSettings : SettingComponent<FacetAnchorsSettings>
{
	[SettingProperty]
	public readonly Sync<bool> UseFacetAnchors;

	[SettingProperty]
	public readonly Sync<Chirality> FacetAnchorToggle;

	[SettingProperty]
	[Range(0.5f, 20f, "0.0")]
	public readonly Sync<float> AnimationSpeed;

	[SettingProperty]
	public readonly Sync<bool> ShowContainerBackground;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		UseFacetAnchors.Value = true;
		FacetAnchorToggle.Value = Chirality.Left;
		AnimationSpeed.Value = 4f;
		ShowContainerBackground.Value = true;
	}
}
