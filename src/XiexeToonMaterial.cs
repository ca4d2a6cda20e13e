/*
 * A toon material that picks between the regular and outlined XSToon 2.0 shaders by the Outline
 * style and sends its alpha clip and outline settings to the material. GetShader uses the outlined
 * shader for Lit and Emissive and the regular one for None. UpdateMaterial passes AlphaClip as
 * _Cutoff through UpdateFloat. It writes the outline lighting and albedo-tint flags as 0 or 1
 * floats only when they changed.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Xiexe's toon shader: a toon material whose outline (drawn by the outlined variant of the
/// shader) is lit or emissive, optionally tinted by the albedo, with alpha clipping below
/// AlphaClip.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class XiexeToonMaterial : ToonMaterial
{
	public enum OutlineStyle
	{
		None,
		Lit,
		Emissive
	}

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<OutlineStyle> Outline;

	/// <summary>The outline color is multiplied by the albedo.</summary>
	public readonly Sync<bool> OutlineAlbedoTint;

	// These fields are filled on demand by EnsureSharedShader in GetShader. They are not saved,
	// driven or copied with the component.
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _outlined;

	private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

	private static MaterialProperty _OutlineLighting = new MaterialProperty("_OutlineLighting");

	private static MaterialProperty _OutlineAlbedoTint = new MaterialProperty("_OutlineAlbedoTint");

	private static MaterialProperty _OutlineColor = new MaterialProperty("_OutlineColor");

	private static MaterialProperty _OutlineWidth = new MaterialProperty("_OutlineWidth");

	// This flag is static, like the MaterialProperty fields, so once properties are marked
	// initialized the state holds for every XiexeToonMaterial.
	private static bool _propertyInitializationState;

	protected override MaterialProperty OutlineColorProperty => _OutlineColor;

	protected override MaterialProperty OutlineWidthProperty => _OutlineWidth;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// The defaults on awake are a clip threshold of 0.5 and an outline width of 1.
		AlphaClip.Value = 0.5f;
		OutlineWidth.Value = 1f;
	}

	protected override Shader GetShader()
	{
		if (Outline.Value != OutlineStyle.None)
		{
			return EnsureSharedShader(_outlined, OfficialAssets.Shaders.XSToon2_0_Outlined).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.XSToon2_0).Asset;
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Cutoff, AlphaClip);
		// GetWasChangedAndClear resets the change flag, so each change is written once and the
		// float stays on the material until the next change.
		if (Outline.GetWasChangedAndClear())
		{
			// Only Emissive gives 1, while Lit and None both give 0. With None the regular shader
			// is used, so the value has no outline to light.
			writer.SetFloat(_OutlineLighting, Outline.Value == OutlineStyle.Emissive ? 1f : 0f);
		}
		if (OutlineAlbedoTint.GetWasChangedAndClear())
		{
			writer.SetFloat(_OutlineAlbedoTint, OutlineAlbedoTint.Value ? 1f : 0f);
		}
	}
}
