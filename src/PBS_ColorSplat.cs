/*
 * Drives a four-layer splat shader from synced fields. OnAwake gives every layer white albedo,
 * black emission and a unit normal scale, along with a 0.1 height transition and an unset render
 * queue. UpdateKeywords enables features according to which maps are assigned. UpdateMaterial
 * writes the shared maps and transforms, then each layer's five properties through UpdateLayer,
 * then the packed maps, the clip value, the depth offsets and the queue. Unlike the other PBS
 * bases here, it sets no blend-mode keywords, culling or depth test.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base of the PBS materials that splat four layers: each channel of the color map weighs one
/// layer's inputs, sharpened by the packed height map over the height transition range. Normal
/// maps come packed two layers a texture, emission one layer a channel of the packed emission map.
/// With MultiValue the layers' values multiply their maps; subclasses add the metallic or specular
/// inputs.
/// </summary>
public abstract class PBS_ColorSplat : SingleShaderMaterialProvider
{
	public Sync<bool> MultiValue;

	public AssetRef<ITexture2D> ColorMap;

	/// <summary>
	/// Tiling and offset of the color map only; the layer textures use the separate TextureScale
	/// and TextureOffset.
	/// </summary>
	public Sync<float2> ColorMapScale;

	public Sync<float2> ColorMapOffset;

	public AssetRef<ITexture2D> PackedHeightMap;

	/// <summary>
	/// Kept in the range 0 to 1 and starting at 0.1; it is the span over which the height map
	/// sharpens the blend between layers.
	/// </summary>
	[Range(0f, 1f, "0.##")]
	public Sync<float> HeightTransitionRange;

	/// <summary>
	/// One transform shared by all layers, written once as _MainTex_ST.
	/// </summary>
	public Sync<float2> TextureScale;

	public Sync<float2> TextureOffset;

	public Sync<colorX> AlbedoColor0;

	public Sync<colorX> AlbedoColor1;

	public Sync<colorX> AlbedoColor2;

	public Sync<colorX> AlbedoColor3;

	public AssetRef<ITexture2D> AlbedoTexture0;

	public AssetRef<ITexture2D> AlbedoTexture1;

	public AssetRef<ITexture2D> AlbedoTexture2;

	public AssetRef<ITexture2D> AlbedoTexture3;

	public Sync<colorX> EmissiveColor0;

	public Sync<colorX> EmissiveColor1;

	public Sync<colorX> EmissiveColor2;

	public Sync<colorX> EmissiveColor3;

	public AssetRef<ITexture2D> EmissiveMap0;

	public AssetRef<ITexture2D> EmissiveMap1;

	public AssetRef<ITexture2D> EmissiveMap2;

	public AssetRef<ITexture2D> EmissiveMap3;

	public AssetRef<ITexture2D> PackedEmissionMap;

	/// <summary>
	/// Holds the normals of layers 0 and 1 in one texture; PackedNormalMap23 does the same for
	/// layers 2 and 3.
	/// </summary>
	public AssetRef<ITexture2D> PackedNormalMap01;

	public AssetRef<ITexture2D> PackedNormalMap23;

	public Sync<float> NormalScale0;

	public Sync<float> NormalScale1;

	public Sync<float> NormalScale2;

	public Sync<float> NormalScale3;

	[Range(0f, 1f, "0.##")]
	public Sync<float> AlphaClip;

	public Sync<float> OffsetFactor;

	public Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public Sync<int> RenderQueue;

	private static MaterialProperty _ColorMap = new MaterialProperty("_ColorMap");

	private static MaterialProperty _ColorMap_ST = new MaterialProperty("_ColorMap_ST");

	private static MaterialProperty _PackedHeightMap = new MaterialProperty("_PackedHeightMap");

	private static MaterialProperty _HeightTransitionRange = new MaterialProperty("_HeightTransitionRange");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	/// <summary>
	/// Layer 0's shader names carry no suffix (_Color, _Albedo, _EmissionColor, _Emission,
	/// _NormalScale), and layers 1 to 3 append their index. The C# field names end in 0, but the
	/// shader names do not.
	/// </summary>
	private static MaterialProperty _Color0 = new MaterialProperty("_Color");

	private static MaterialProperty _Color1 = new MaterialProperty("_Color1");

	private static MaterialProperty _Color2 = new MaterialProperty("_Color2");

	private static MaterialProperty _Color3 = new MaterialProperty("_Color3");

	/// <summary>
	/// These fields are named _MainTex but point at the _Albedo properties; only _MainTex_ST
	/// actually uses the _MainTex name.
	/// </summary>
	private static MaterialProperty _MainTex0 = new MaterialProperty("_Albedo");

	private static MaterialProperty _MainTex1 = new MaterialProperty("_Albedo1");

	private static MaterialProperty _MainTex2 = new MaterialProperty("_Albedo2");

	private static MaterialProperty _MainTex3 = new MaterialProperty("_Albedo3");

	private static MaterialProperty _EmissionColor0 = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionColor1 = new MaterialProperty("_EmissionColor1");

	private static MaterialProperty _EmissionColor2 = new MaterialProperty("_EmissionColor2");

	private static MaterialProperty _EmissionColor3 = new MaterialProperty("_EmissionColor3");

	private static MaterialProperty _EmissionMap0 = new MaterialProperty("_Emission");

	private static MaterialProperty _EmissionMap1 = new MaterialProperty("_Emission1");

	private static MaterialProperty _EmissionMap2 = new MaterialProperty("_Emission2");

	private static MaterialProperty _EmissionMap3 = new MaterialProperty("_Emission3");

	private static MaterialProperty _NormalScale0 = new MaterialProperty("_NormalScale");

	private static MaterialProperty _NormalScale1 = new MaterialProperty("_NormalScale1");

	private static MaterialProperty _NormalScale2 = new MaterialProperty("_NormalScale2");

	private static MaterialProperty _NormalScale3 = new MaterialProperty("_NormalScale3");

	private static MaterialProperty _PackedEmissionTex = new MaterialProperty("_PackedEmissionTex");

	private static MaterialProperty _PackedNormalMap01 = new MaterialProperty("_PackedNormalMap01");

	private static MaterialProperty _PackedNormalMap23 = new MaterialProperty("_PackedNormalMap23");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	protected override void OnAwake()
	{
		base.OnAwake();
		ColorMapScale.Value = float2.One;
		TextureScale.Value = float2.One;
		HeightTransitionRange.Value = 0.1f;
		AlbedoColor0.Value = colorX.White;
		AlbedoColor1.Value = colorX.White;
		AlbedoColor2.Value = colorX.White;
		AlbedoColor3.Value = colorX.White;
		EmissiveColor0.Value = colorX.Black;
		EmissiveColor1.Value = colorX.Black;
		EmissiveColor2.Value = colorX.Black;
		EmissiveColor3.Value = colorX.Black;
		NormalScale0.Value = 1f;
		NormalScale1.Value = 1f;
		NormalScale2.Value = 1f;
		NormalScale3.Value = 1f;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// Each keyword follows whether its maps are set, and the albedo, emission and
		// packed-normal keywords each cover several layers' maps in one call. There is no keyword
		// for the color map.
		keywords.UpdateKeyword("_HEIGHTMAP", PackedHeightMap);
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture0, AlbedoTexture1, AlbedoTexture2, AlbedoTexture3);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap0, EmissiveMap1, EmissiveMap2, EmissiveMap3);
		// The packed emission map has its own keyword, separate from the per-layer emission maps.
		keywords.UpdateKeyword("_PACKED_EMISSIONTEX", PackedEmissionMap);
		keywords.UpdateKeyword("_PACKED_NORMALMAP", PackedNormalMap01, PackedNormalMap23);
		keywords.UpdateKeyword("_MULTI_VALUES", MultiValue);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The color map and height map are written as linear because their channels are weights,
		// not colors.
		writer.UpdateTexture(_ColorMap, ColorMap, ColorProfile.Linear);
		writer.UpdateST(_ColorMap_ST, ColorMapScale, ColorMapOffset);
		writer.UpdateTexture(_PackedHeightMap, PackedHeightMap, ColorProfile.Linear);
		writer.UpdateFloat(_HeightTransitionRange, HeightTransitionRange);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		// One call per layer pairs that layer's property names with its synced fields. The
		// argument order must match UpdateLayer's signature, or one layer's values land in another
		// layer's properties.
		UpdateLayer(ref writer, _Color0, _MainTex0, _EmissionColor0, _EmissionMap0, _NormalScale0, AlbedoColor0, AlbedoTexture0, EmissiveColor0, EmissiveMap0, NormalScale0);
		UpdateLayer(ref writer, _Color1, _MainTex1, _EmissionColor1, _EmissionMap1, _NormalScale1, AlbedoColor1, AlbedoTexture1, EmissiveColor1, EmissiveMap1, NormalScale1);
		UpdateLayer(ref writer, _Color2, _MainTex2, _EmissionColor2, _EmissionMap2, _NormalScale2, AlbedoColor2, AlbedoTexture2, EmissiveColor2, EmissiveMap2, NormalScale2);
		UpdateLayer(ref writer, _Color3, _MainTex3, _EmissionColor3, _EmissionMap3, _NormalScale3, AlbedoColor3, AlbedoTexture3, EmissiveColor3, EmissiveMap3, NormalScale3);
		// The packed emission map uses the writer's default profile, while both packed normal maps
		// are plain linear textures and do not go through the normal-map writer.
		writer.UpdateTexture(_PackedEmissionTex, PackedEmissionMap);
		writer.UpdateTexture(_PackedNormalMap01, PackedNormalMap01, ColorProfile.Linear);
		writer.UpdateTexture(_PackedNormalMap23, PackedNormalMap23, ColorProfile.Linear);
		writer.UpdateFloat(_AlphaClip, AlphaClip);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// The queue is written directly here rather than through a blend-mode helper.
		writer.UpdateRenderQueue(RenderQueue);
	}

	/// <summary>
	/// Writes one layer's albedo color and texture, emission color and map, and normal scale. It
	/// keeps no state, so the four calls are independent of each other.
	/// </summary>
	private static void UpdateLayer(ref MaterialUpdateWriter writer, MaterialProperty colorProperty, MaterialProperty textureProperty, MaterialProperty emissionProperty, MaterialProperty emissionMapProperty, MaterialProperty normalScaleProperty, Sync<colorX> albedo, AssetRef<ITexture2D> albedoTexture, Sync<colorX> emissive, AssetRef<ITexture2D> emissiveMap, Sync<float> normalScale)
	{
		writer.UpdateColor(colorProperty, albedo);
		writer.UpdateTexture(textureProperty, albedoTexture);
		writer.UpdateColor(emissionProperty, emissive);
		writer.UpdateTexture(emissionMapProperty, emissiveMap);
		writer.UpdateFloat(normalScaleProperty, normalScale);
	}
}
