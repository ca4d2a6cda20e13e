/*
 * Configures an unlit text shader that draws glyphs from a font atlas, with tint, outline and
 * background colors, a distance-field range, face shaping, and blend, culling and depth settings.
 * It gives ITextMaterial users the atlas, glyph render method and pixel range by handing back its
 * own synced fields. UpdateKeywords sets the MSDF and outline keywords from those fields. Loading
 * an older save relabels its three colors as linear when blending is Additive or Multiply.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Materials/Text")]
public partial class TextUnlitMaterial : SingleShaderMaterialProvider, ITextMaterial, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Scales the atlas pixel range into the range the shader takes.
	/// </summary>
	public const float RANGE_COMPENSATION = 0.25f;

	/// <summary>
	/// Static, so this initialization flag is shared by every instance of this material.
	/// </summary>
	private static bool _propertyInitializationState = false;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");

	private static MaterialProperty _FontAtlas = new MaterialProperty("_FontAtlas");

	private static MaterialProperty _TintColor = new MaterialProperty("_TintColor");

	private static MaterialProperty _OutlineColor = new MaterialProperty("_OutlineColor");

	private static MaterialProperty _BackgroundColor = new MaterialProperty("_BackgroundColor");

	private static MaterialProperty _Range = new MaterialProperty("_Range");

	private static MaterialProperty _FaceDilate = new MaterialProperty("_FaceDilate");

	private static MaterialProperty _OutlineSize = new MaterialProperty("_OutlineSize");

	private static MaterialProperty _FaceSoftness = new MaterialProperty("_FaceSoftness");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	public readonly AssetRef<ITexture2D> FontAtlas;

	public readonly Sync<colorX> TintColor;

	public readonly Sync<colorX> OutlineColor;

	public readonly Sync<colorX> BackgroundColor;

	public readonly Sync<bool> AutoBackgroundColor;

	public readonly Sync<GlyphRenderMethod> GlyphRenderMethod;

	public readonly Sync<float> PixelRange;

	[Range(-0.5f, 0.5f, "0.00")]
	public readonly Sync<float> FaceDilate;

	[Range(0f, 0.5f, "0.00")]
	public readonly Sync<float> OutlineThickness;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> FaceSoftness;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<Sidedness> Sidedness;

	public readonly Sync<ZWrite> ZWrite;

	public readonly Sync<ZTest> ZTest;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// Last outline keyword state sent. Null forces the next outline check to write it.
	/// </summary>
	private bool? _lastOutline;

	protected override void OnAwake()
	{
		base.OnAwake();
		TintColor.Value = colorX.White;
		OutlineColor.Value = colorX.Black;
		BackgroundColor.Value = colorX.Black;
		AutoBackgroundColor.Value = true;
		// MSDF with a pixel range of 4 is the default glyph setup; text starts double-sided and
		// alpha blended.
		GlyphRenderMethod.Value = Elements.Assets.GlyphRenderMethod.MSDF;
		PixelRange.Value = 4f;
		BlendMode.Value = FenrefenEngine.BlendMode.Alpha;
		Sidedness.Value = FenrefenEngine.Sidedness.Double;
		ZWrite.Value = FenrefenEngine.ZWrite.Auto;
		ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
	}

	/// <summary>
	/// Returns the same field instance, so edits made through the interface change this material
	/// directly.
	/// </summary>
	AssetRef<ITexture2D> ITextMaterial.FontAtlas
	{
		get
		{
			return FontAtlas;
		}
	}

	IField<GlyphRenderMethod> ITextMaterial.GlyphRenderMethod => GlyphRenderMethod;

	IField<float> ITextMaterial.PixelRange => PixelRange;

	protected override Uri ShaderURL => OfficialAssets.Shaders.TextUnlit;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		// Resetting the cache makes the next outline check write the keyword again.
		_lastOutline = null;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// The MSDF keyword follows only changes to the render method, and reading the flag clears
		// it.
		if (GlyphRenderMethod.GetWasChangedAndClear())
		{
			keywords.SetKeyword("MSDF", GlyphRenderMethod.Value == Elements.Assets.GlyphRenderMethod.MSDF);
		}
		if (OutlineThickness.WasChanged)
		{
			// OUTLINE is on for any positive thickness. Through _lastOutline, a change such as 0.1
			// to 0.2 writes nothing, while 0.2 to 0 turns the keyword off.
			keywords.UpdateKeyword("OUTLINE", ref _lastOutline, OutlineThickness.Value > 0f);
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Older files with no colour-management flag stored linear colours under Additive or
		// Multiply blending. All three colours are relabelled as linear once loading has finished,
		// not converted.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				if (BlendMode.Value == FenrefenEngine.BlendMode.Additive || BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
				{
					TintColor.Value = TintColor.Value.SetProfile(Renderite.Shared.ColorProfile.Linear);
					OutlineColor.Value = OutlineColor.Value.SetProfile(Renderite.Shared.ColorProfile.Linear);
					BackgroundColor.Value = BackgroundColor.Value.SetProfile(Renderite.Shared.ColorProfile.Linear);
				}
			});
		}
	}
}
