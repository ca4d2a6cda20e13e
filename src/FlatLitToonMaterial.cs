using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The flat lit toon shader: a toon material whose outline is either its own color or that color
/// tinted by the albedo, with alpha clipping below AlphaCutoff.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class FlatLitToonMaterial : ToonMaterial
{
	public enum OutlineStyle
	{
		None,
		Tinted,
		Colored
	}

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaCutoff;

	public readonly Sync<OutlineStyle> Outline;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _shader;

	private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

	private static MaterialProperty _outline_color = new MaterialProperty("_outline_color");

	private static MaterialProperty _outline_width = new MaterialProperty("_outline_width");

	private static bool _propertyInitializationState;

	protected override MaterialProperty OutlineColorProperty => _outline_color;

	protected override MaterialProperty OutlineWidthProperty => _outline_width;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		AlphaCutoff.Value = 0.5f;
		OutlineWidth.Value = 0.2f;
	}

	protected override Shader GetShader()
	{
		return EnsureSharedShader(_shader, OfficialAssets.Shaders._06_23_2024.Flat_Lit_Toon).Asset;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		// Exactly one of the outline keywords is on.
		keywords.SetKeyword("NO_OUTLINE", Outline.Value == OutlineStyle.None);
		keywords.SetKeyword("TINTED_OUTLINE", Outline.Value == OutlineStyle.Tinted);
		keywords.SetKeyword("COLORED_OUTLINE", Outline.Value == OutlineStyle.Colored);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Cutoff, AlphaCutoff);
	}
}
