/*
 * Abstract material provider for a rim-lit PBS shader that holds its settings as synced fields and
 * pushes them to named shader properties. OnAwake seeds the defaults. UpdateKeywords turns the
 * Transparent flag and the assigned textures into shader keywords. UpdateMaterial writes every
 * field to its shader property on each update, and reapplies the blend mode only when one of its
 * three inputs has changed. The property handles and the initialization flag are static, so all
 * instances share them.
 */
using Renderite.Shared;
using Elements.Core;

namespace FenrefenEngine;

public abstract class PBS_RimMaterial : MaterialProvider
{
	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	public readonly Sync<colorX> AlbedoColor;

	public readonly AssetRef<ITexture2D> AlbedoTexture;

	public readonly Sync<colorX> EmissiveColor;

	public readonly AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalScale;

	public readonly AssetRef<ITexture2D> OcclusionMap;

	public readonly Sync<colorX> RimColor;

	public readonly Sync<float> RimPower;

	public readonly Sync<float> GammaCurve;

	public readonly Sync<bool> Transparent;

	public readonly Sync<bool> ForceZWrite;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// Static, so once PropertiesInitialized is set by any instance it reads as set for every
	/// instance of every subclass.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// Created once and shared by all instances; each string is the shader property it writes.
	/// </summary>
	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _RimPower = new MaterialProperty("_RimPower");

	private static MaterialProperty _RimColor = new MaterialProperty("_RimColor");

	private static MaterialProperty _GammaCurve = new MaterialProperty("_GammaCurve");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	private bool? _lastEmission;

	protected override void OnAwake()
	{
		base.OnAwake();
		// TextureOffset, GammaCurve, OffsetFactor, OffsetUnits and RenderQueue are not set here,
		// so they keep their field defaults.
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		NormalScale.Value = 1f;
		RimPower.Value = 3f;
		RimColor.Value = colorX.Red;
	}

	/// <summary>
	/// No keyword names are supplied for cutout, alpha-blend or premultiply modes.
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

	private BlendMode TargetBlendMode
	{
		get
		{
			// Only two modes result, with no cutout case: false gives Opaque and true gives
			// Transparent.
			if (!Transparent.Value)
			{
				return BlendMode.Opaque;
			}
			return BlendMode.Transparent;
		}
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		// Resetting the cached emission state makes the next update treat it as unknown after the
		// material is rebuilt.
		_lastEmission = null;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// This relies on Transparent.WasChanged still being set. UpdateMaterial clears that flag,
		// so if it ran first the blend keywords would not be refreshed.
		if (Transparent.WasChanged)
		{
			SetBlendModeKeywords(keywords, TargetBlendMode);
		}
		// Each keyword is driven by its texture reference rather than by a separate toggle.
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateInstancing(true, ref _lastInstancing);
		// RenderQueue alone changing also reapplies the blend mode, since the queue is set
		// together with it. The flags are cleared here so the next update does not repeat the
		// work.
		if (Transparent.WasChanged || RenderQueue.WasChanged || ForceZWrite.WasChanged)
		{
			Transparent.WasChanged = false;
			RenderQueue.WasChanged = false;
			ForceZWrite.WasChanged = false;
			// ForceZWrite true forces depth writes on, while false leaves depth writing to the
			// blend mode through ZWrite.Auto.
			SetBlendMode(ref writer, TargetBlendMode, ForceZWrite.Value ? ZWrite.On : ZWrite.Auto, RenderQueue);
		}
		writer.UpdateColor(_Color, AlbedoColor);
		// An unassigned albedo or emission texture falls back to the dark checker texture.
		writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		// Unlike albedo and emission, occlusion gets a null fallback when no texture is assigned.
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.sRGB, ColorProfileRequirement.Default, null);
		writer.UpdateFloat(_RimPower, RimPower);
		writer.UpdateColor(_RimColor, RimColor);
		writer.UpdateFloat(_GammaCurve, GammaCurve);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
