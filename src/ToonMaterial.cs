/*
 * Base for toon-shaded materials: it holds the synced settings they share, gives them defaults on
 * awake and writes them to the shader on each update. UpdateKeywords sets only the blend mode
 * keywords. UpdateMaterial writes the blend state first and then every shared property, sending
 * the two outline values to whatever property names the subclass returns. The ICommonMaterial
 * members let generic tools read and set the color, main texture, normal map and their transforms.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What the toon materials share: a color texture times the tint, a normal map, emission, an
/// outline of a color and width, and blending. The subclasses add their clipping and outline
/// styles and name the outline properties of their shaders.
/// </summary>
public abstract class ToonMaterial : MaterialProvider, ICommonMaterial
{
	public readonly Sync<colorX> Color;

	public readonly AssetRef<ITexture2D> MainTexture;

	public readonly Sync<float2> MainTextureScale;

	public readonly Sync<float2> MainTextureOffset;

	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalMapScale;

	public readonly AssetRef<ITexture2D> EmissionMap;

	public readonly Sync<float2> EmissionMapScale;

	public readonly Sync<float2> EmissionMapOffset;

	public readonly Sync<colorX> EmissionColor;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<ZWrite> ZWrite;

	public readonly Sync<colorX> OutlineColor;

	public readonly Sync<float> OutlineWidth;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// The DefaultValue of -1 matches the value OnAwake sets.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// These property handles are static, so every instance of every subclass shares one handle per
	/// shader property name.
	/// </summary>
	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _BumpMap = new MaterialProperty("_BumpMap");

	private static MaterialProperty _BumpScale = new MaterialProperty("_BumpScale");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _EmissionMap_ST = new MaterialProperty("_EmissionMap_ST");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// Each subclass names this property; UpdateMaterial writes OutlineColor and OutlineWidth
	/// through the two handles, so the subclass picks which shader property receives each value.
	/// </summary>
	protected abstract MaterialProperty OutlineColorProperty { get; }

	protected abstract MaterialProperty OutlineWidthProperty { get; }

	colorX ICommonMaterial.Color
	{
		get => Color;
		set => Color.Value = value;
	}

	float2 ICommonMaterial.TextureScale
	{
		get => MainTextureScale;
		set => MainTextureScale.Value = value;
	}

	float2 ICommonMaterial.TextureOffset
	{
		get => MainTextureOffset;
		set => MainTextureOffset.Value = value;
	}

	float ICommonMaterial.NormalScale
	{
		get => NormalMapScale;
		set => NormalMapScale.Value = value;
	}

	// The normal map shares the main texture's transform.
	float2 ICommonMaterial.NormalTextureScale
	{
		get => MainTextureScale;
		// Writes through the interface are dropped; change MainTextureScale to move the normal
		// map.
		set { }
	}

	float2 ICommonMaterial.NormalTextureOffset
	{
		get => MainTextureOffset;
		// Dropped as well; MainTextureOffset moves both the main texture and the normal map.
		set { }
	}

	IAssetProvider<ITexture2D> ICommonMaterial.MainTexture
	{
		get => MainTexture.Target;
		set => MainTexture.Target = value;
	}

	IAssetProvider<ITexture2D> ICommonMaterial.NormalMap
	{
		get => NormalMap.Target;
		set => NormalMap.Target = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Sets a white tint, unit texture scales, black emission and outline, opaque blending and
		// render queue -1. The offsets, ZWrite, outline width and depth offsets are not set here.
		Color.Value = colorX.White;
		MainTextureScale.Value = float2.One;
		NormalMapScale.Value = 1f;
		EmissionMapScale.Value = float2.One;
		EmissionColor.Value = colorX.Black;
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
		OutlineColor.Value = colorX.Black;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Blend state goes first, and ZWrite and RenderQueue are passed along with the blend mode.
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateColor(_Color, Color);
		writer.UpdateTexture(_MainTex, MainTexture);
		writer.UpdateST(_MainTex_ST, MainTextureScale, MainTextureOffset);
		// The bump map goes through UpdateNormalMap, while every other texture here uses
		// UpdateTexture.
		writer.UpdateNormalMap(_BumpMap, NormalMap);
		writer.UpdateFloat(_BumpScale, NormalMapScale);
		writer.UpdateTexture(_EmissionMap, EmissionMap);
		writer.UpdateST(_EmissionMap_ST, EmissionMapScale, EmissionMapOffset);
		writer.UpdateColor(_EmissionColor, EmissionColor);
		writer.UpdateColor(OutlineColorProperty, OutlineColor);
		writer.UpdateFloat(OutlineWidthProperty, OutlineWidth);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
