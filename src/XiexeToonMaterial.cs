using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Xiexe's toon shader: a color texture times the tint, a normal map, emission and an optional
/// outline (drawn by the outlined variant of the shader), with alpha clipping below AlphaClip.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class XiexeToonMaterial : MaterialProvider, ICommonMaterial
{
	public enum OutlineStyle
	{
		None,
		Lit,
		Emissive
	}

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

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<ZWrite> ZWrite;

	public readonly Sync<OutlineStyle> Outline;

	/// <summary>The outline color is multiplied by the albedo.</summary>
	public readonly Sync<bool> OutlineAlbedoTint;

	public readonly Sync<colorX> OutlineColor;

	public readonly Sync<float> OutlineWidth;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _outlined;

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _BumpMap = new MaterialProperty("_BumpMap");

	private static MaterialProperty _BumpScale = new MaterialProperty("_BumpScale");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _EmissionMap_ST = new MaterialProperty("_EmissionMap_ST");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

	private static MaterialProperty _OutlineLighting = new MaterialProperty("_OutlineLighting");

	private static MaterialProperty _OutlineAlbedoTint = new MaterialProperty("_OutlineAlbedoTint");

	private static MaterialProperty _OutlineColor = new MaterialProperty("_OutlineColor");

	private static MaterialProperty _OutlineWidth = new MaterialProperty("_OutlineWidth");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	private static bool _propertyInitializationState;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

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
		set { }
	}

	float2 ICommonMaterial.NormalTextureOffset
	{
		get => MainTextureOffset;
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
		Color.Value = colorX.White;
		MainTextureScale.Value = float2.One;
		NormalMapScale.Value = 1f;
		EmissionMapScale.Value = float2.One;
		EmissionColor.Value = colorX.Black;
		AlphaClip.Value = 0.5f;
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
		OutlineColor.Value = colorX.Black;
		OutlineWidth.Value = 1f;
		RenderQueue.Value = -1;
	}

	protected override Shader GetShader()
	{
		if (Outline.Value != OutlineStyle.None)
		{
			return EnsureSharedShader(_outlined, OfficialAssets.Shaders.XSToon2_0_Outlined).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.XSToon2_0).Asset;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateColor(_Color, Color);
		writer.UpdateTexture(_MainTex, MainTexture);
		writer.UpdateST(_MainTex_ST, MainTextureScale, MainTextureOffset);
		writer.UpdateNormalMap(_BumpMap, NormalMap);
		writer.UpdateFloat(_BumpScale, NormalMapScale);
		writer.UpdateTexture(_EmissionMap, EmissionMap);
		writer.UpdateST(_EmissionMap_ST, EmissionMapScale, EmissionMapOffset);
		writer.UpdateColor(_EmissionColor, EmissionColor);
		writer.UpdateFloat(_Cutoff, AlphaClip);
		if (Outline.GetWasChangedAndClear())
		{
			writer.SetFloat(_OutlineLighting, Outline.Value == OutlineStyle.Emissive ? 1f : 0f);
		}
		if (OutlineAlbedoTint.GetWasChangedAndClear())
		{
			writer.SetFloat(_OutlineAlbedoTint, OutlineAlbedoTint.Value ? 1f : 0f);
		}
		writer.UpdateColor(_OutlineColor, OutlineColor);
		writer.UpdateFloat(_OutlineWidth, OutlineWidth);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
