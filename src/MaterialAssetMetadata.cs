namespace FenrefenEngine;

/// <summary>
/// Shows which shader variant a material asked for (its raw keywords and the variant it got), and
/// whether it still waits for the variant to apply. Empty ids while there is none.
/// </summary>
[Category(new string[] { "Assets/Utility" })]
public class MaterialAssetMetadata : Component
{
	public readonly SyncRef<MaterialProvider> Material;

	public readonly RawOutput<string> VariantID;

	public readonly RawOutput<string> RawVariantID;

	public readonly RawOutput<bool> WaitingForApply;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		MaterialProvider material = Material.Target;
		VariantID.Value = material?.RequestedVariant?.ToString("X8");
		RawVariantID.Value = material?.RawVariant?.ToString("X8");
		WaitingForApply.Value = material?.WaitingForApply ?? false;
	}
}
