/*
 * An abstract material base for a PBS shader that tints surfaces with four color-mask channels,
 * each with its own albedo and emission color. OnAwake seeds the defaults. UpdateKeywords sets the
 * shader keywords for the blend mode and the optional texture slots. UpdateMaterial then writes
 * every property through the MaterialUpdateWriter, but reapplies the blend mode and render queue
 * only after one of their three inputs changes. The static MaterialProperty handles are shared by
 * all instances, and OnLoading adjusts the mask texture's profile when older data is loaded.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class PBS_ColorMask : SingleShaderMaterialProvider
{
	/// <summary>
	/// The default of -1 comes from the attribute, not from OnAwake, and the value goes unchanged
	/// to SetBlendMode.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// The flag is static, so all instances of this exact class share one value. Each subclass
	/// declares its own static and overrides PropertiesInitialized, so the Metallic and Specular
	/// variants keep separate flags.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// Each handle is built once per type from a shader property name, and these strings must match
	/// the shader's property names exactly.
	/// </summary>
	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _ColorMask_ST = new MaterialProperty("_ColorMask_ST");

	/// <summary>
	/// Channel 0 maps to the unsuffixed "_Color", while channels 1 to 3 carry numeric suffixes.
	/// </summary>
	private static MaterialProperty _Color0 = new MaterialProperty("_Color");

	private static MaterialProperty _Color1 = new MaterialProperty("_Color1");

	private static MaterialProperty _Color2 = new MaterialProperty("_Color2");

	private static MaterialProperty _Color3 = new MaterialProperty("_Color3");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _ColorMask = new MaterialProperty("_ColorMask");

	/// <summary>
	/// As with albedo, emission channel 0 uses the unsuffixed name "_EmissionColor".
	/// </summary>
	private static MaterialProperty _EmissionColor0 = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionColor1 = new MaterialProperty("_EmissionColor1");

	private static MaterialProperty _EmissionColor2 = new MaterialProperty("_EmissionColor2");

	private static MaterialProperty _EmissionColor3 = new MaterialProperty("_EmissionColor3");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _RimPower = new MaterialProperty("_RimPower");

	private static MaterialProperty _RimColor = new MaterialProperty("_RimColor");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	private bool? _lastEmission;

	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	public readonly Sync<float2> ColorMaskScale;

	public readonly Sync<float2> ColorMaskOffset;

	public readonly AssetRef<ITexture2D> ColorMask;

	public readonly Sync<colorX> AlbedoColor0;

	public readonly Sync<colorX> AlbedoColor1;

	public readonly Sync<colorX> AlbedoColor2;

	public readonly Sync<colorX> AlbedoColor3;

	public readonly AssetRef<ITexture2D> AlbedoTexture;

	public readonly Sync<colorX> EmissiveColor0;

	public readonly Sync<colorX> EmissiveColor1;

	public readonly Sync<colorX> EmissiveColor2;

	public readonly Sync<colorX> EmissiveColor3;

	public readonly AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalScale;

	public readonly AssetRef<ITexture2D> OcclusionMap;

	public readonly Sync<bool> Transparent;

	public readonly Sync<bool> ForceZWrite;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// All three flag names are null, so blending is driven only through SetBlendModeKeywords and
	/// SetBlendMode, using TargetBlendMode.
	/// </summary>
	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	public override bool PropertiesInitialized
	{
		get
		{
			return _propertyInitializationState;
		}
		protected set
		{
			_propertyInitializationState = value;
		}
	}

	/// <summary>
	/// This yields only Opaque or Transparent, never a cutout mode, and it follows the Transparent
	/// field alone.
	/// </summary>
	private BlendMode TargetBlendMode
	{
		get
		{
			if (!Transparent.Value)
			{
				return BlendMode.Opaque;
			}
			return BlendMode.Transparent;
		}
	}

	/// <summary>
	/// The defaults give the four mask channels red, green, blue and white, and they set every
	/// emission color to black. Both UV scales start at one, so each texture maps once across the
	/// surface; the offsets keep their zero defaults.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor0.Value = colorX.Red;
		AlbedoColor1.Value = colorX.Green;
		AlbedoColor2.Value = colorX.Blue;
		AlbedoColor3.Value = colorX.White;
		EmissiveColor0.Value = colorX.Black;
		EmissiveColor1.Value = colorX.Black;
		EmissiveColor2.Value = colorX.Black;
		EmissiveColor3.Value = colorX.Black;
		TextureScale.Value = float2.One;
		ColorMaskScale.Value = float2.One;
		NormalScale.Value = 1f;
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		_lastEmission = null;
	}

	/// <summary>
	/// Transparent.WasChanged is read here but cleared in UpdateMaterial, so the blend keywords
	/// follow a change only if this method runs before UpdateMaterial in the same update.
	/// </summary>
	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		if (Transparent.WasChanged)
		{
			SetBlendModeKeywords(keywords, TargetBlendMode);
		}
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The stored last instancing state is passed by reference, so the writer can compare
		// against it and keep it current.
		writer.UpdateInstancing(true, ref _lastInstancing);
		// All three flags are cleared before SetBlendMode, so the blend mode and queue are pushed once
		// per change. A RenderQueue change alone also reapplies the blend mode.
		if (Transparent.WasChanged || RenderQueue.WasChanged || ForceZWrite.WasChanged)
		{
			Transparent.WasChanged = false;
			RenderQueue.WasChanged = false;
			ForceZWrite.WasChanged = false;
			SetBlendMode(ref writer, TargetBlendMode, ForceZWrite.Value ? ZWrite.On : ZWrite.Auto, RenderQueue);
		}
		// The mask uses the linear profile while albedo and emission use sRGB, so the mask's
		// channel values are not gamma-converted. An unset mask falls back to the dark checker
		// texture.
		writer.UpdateTexture(_ColorMask, ColorMask, ColorProfile.Linear, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		// Scale and offset are packed into one _ST vector. For example, scale (2,2) with offset
		// (0.5,0) tiles the mask twice and shifts it half a tile.
		writer.UpdateST(_ColorMask_ST, ColorMaskScale, ColorMaskOffset);
		writer.UpdateColor(_Color0, AlbedoColor0);
		writer.UpdateColor(_Color1, AlbedoColor1);
		writer.UpdateColor(_Color2, AlbedoColor2);
		writer.UpdateColor(_Color3, AlbedoColor3);
		writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor0, EmissiveColor0);
		writer.UpdateColor(_EmissionColor1, EmissiveColor1);
		writer.UpdateColor(_EmissionColor2, EmissiveColor2);
		writer.UpdateColor(_EmissionColor3, EmissiveColor3);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateFloat(_NormalScale, NormalScale);
		// The normal map goes through UpdateNormalMap rather than UpdateTexture, and its strength
		// is set separately through NormalScale.
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		// Unlike the other texture slots, an unset occlusion map has a null fallback instead of
		// the dark checker.
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.sRGB, ColorProfileRequirement.Default, null);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}

	/// <summary>
	/// Data saved without the ColorManagement feature flag needs a fix-up. The callback is deferred
	/// until loading finishes, when ColorMask.Target can be read. Only a StaticTexture2D mask gets
	/// the sRGBAlpha profile; any other texture type is left as it is.
	/// </summary>
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				if (ColorMask.Target is StaticTexture2D staticTexture2D)
				{
					staticTexture2D.PreferredProfile.Value = ColorProfile.sRGBAlpha;
				}
			});
		}
	}
}
