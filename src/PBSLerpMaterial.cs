/*
 * Feeds a shader that blends two complete PBS input sets. OnAwake gives both sets identical
 * neutral defaults and a lerp of 0.5, so an untouched material shows an even mix of two equal
 * layers. UpdateKeywords turns on one feature keyword per kind of map, each keyword shared by both
 * sets, plus the lerp-texture and multi-value switches. UpdateMaterial then writes every synced
 * field to its shader property, set 0 to the unsuffixed name and set 1 to the name ending in 1.
 * Subclasses extend both update methods with their metallic or specular inputs.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base of the PBS materials that blend two full sets of surface inputs by the lerp value, times
/// the lerp texture when one is set. With MultiValue the lerp texture's channels blend each input
/// on their own. Subclasses add the metallic or specular inputs of both sets.
/// </summary>
public abstract class PBSLerpMaterial : SingleShaderMaterialProvider
{
	/// <summary>
	/// Weight between the two sets, kept in the range 0 to 1; at 0.5 both sets contribute equally.
	/// </summary>
	[Range(0f, 1f, "0.##")]
	public Sync<float> Lerp;

	public AssetRef<ITexture2D> LerpTexture;

	/// <summary>
	/// Tiling and offset of the lerp texture alone, independent of the two sets' own texture
	/// transforms.
	/// </summary>
	public Sync<float2> LerpTextureScale;

	public Sync<float2> LerpTextureOffset;

	public Sync<float2> Texture0Scale;

	public Sync<float2> Texture0Offset;

	public Sync<float2> Texture1Scale;

	public Sync<float2> Texture1Offset;

	public Sync<colorX> AlbedoColor0;

	public Sync<colorX> AlbedoColor1;

	public AssetRef<ITexture2D> AlbedoTexture0;

	public AssetRef<ITexture2D> AlbedoTexture1;

	public Sync<colorX> EmissiveColor0;

	public Sync<colorX> EmissiveColor1;

	public AssetRef<ITexture2D> EmissiveMap0;

	public AssetRef<ITexture2D> EmissiveMap1;

	[NormalMap]
	public AssetRef<ITexture2D> NormalMap0;

	[NormalMap]
	public AssetRef<ITexture2D> NormalMap1;

	public Sync<float> NormalScale0;

	public Sync<float> NormalScale1;

	public Sync<bool> MultiValue;

	public AssetRef<ITexture2D> OcclusionMap0;

	public AssetRef<ITexture2D> OcclusionMap1;

	public Sync<BlendMode> BlendMode;

	[Range(0f, 1f, "0.##")]
	public Sync<float> AlphaCutoff;

	public Sync<ZWrite> ZWrite;

	public Sync<ZTest> ZTest;

	public Sync<Culling> Culling;

	public Sync<float> OffsetFactor;

	public Sync<float> OffsetUnits;

	/// <summary>
	/// Starts at -1, both by attribute and in OnAwake, and is handed to the base blend-mode update
	/// together with ZWrite.
	/// </summary>
	[DefaultValue(-1)]
	public Sync<int> RenderQueue;

	private static MaterialProperty _Lerp = new MaterialProperty("_Lerp");

	private static MaterialProperty _LerpTex = new MaterialProperty("_LerpTex");

	private static MaterialProperty _LerpTex_ST = new MaterialProperty("_LerpTex_ST");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _MainTex1_ST = new MaterialProperty("_MainTex1_ST");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _Color1 = new MaterialProperty("_Color1");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex1 = new MaterialProperty("_MainTex1");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionColor1 = new MaterialProperty("_EmissionColor1");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _EmissionMap1 = new MaterialProperty("_EmissionMap1");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalMap1 = new MaterialProperty("_NormalMap1");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _NormalScale1 = new MaterialProperty("_NormalScale1");

	private static MaterialProperty _Occlusion = new MaterialProperty("_Occlusion");

	private static MaterialProperty _Occlusion1 = new MaterialProperty("_Occlusion1");

	private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// Names the keywords this shader uses for alpha blending, premultiplied alpha and alpha
	/// testing.
	/// </summary>
	protected override string AlphaBlendFlag => "_ALPHABLEND_ON";

	protected override string AlphaPremultiplyFlag => "_ALPHAPREMULTIPLY_ON";

	protected override string CutoutFlag => "_ALPHATEST_ON";

	protected override void OnAwake()
	{
		base.OnAwake();
		Lerp.Value = 0.5f;
		LerpTextureScale.Value = float2.One;
		Texture0Scale.Value = float2.One;
		Texture1Scale.Value = float2.One;
		AlbedoColor0.Value = colorX.White;
		AlbedoColor1.Value = colorX.White;
		// Emission starts black, so neither set glows until a color is set.
		EmissiveColor0.Value = colorX.Black;
		EmissiveColor1.Value = colorX.Black;
		NormalScale0.Value = 1f;
		NormalScale1.Value = 1f;
		AlphaCutoff.Value = 0.5f;
		// A less-or-equal depth test and back-face culling are the starting state, as for an
		// ordinary opaque surface.
		ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
		Culling.Value = FenrefenEngine.Culling.Back;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// Blend-mode keywords come first, then one keyword per kind of map; passing both sets'
		// maps to one call ties that keyword to both layers.
		SetBlendModeKeywords(keywords, BlendMode);
		keywords.UpdateKeyword("_LERPTEX", LerpTexture);
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture0, AlbedoTexture1);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap0, EmissiveMap1);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap0, NormalMap1);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap0, OcclusionMap1);
		keywords.UpdateKeyword("_MULTI_VALUES", MultiValue);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Blend state, depth writes and the render queue go through the base helper before the
		// per-property writes.
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateFloat(_Lerp, Lerp);
		// The lerp texture is sampled as linear data because its values are weights, not colors.
		writer.UpdateTexture(_LerpTex, LerpTexture, ColorProfile.Linear);
		writer.UpdateST(_LerpTex_ST, LerpTextureScale, LerpTextureOffset);
		writer.UpdateST(_MainTex_ST, Texture0Scale, Texture0Offset);
		writer.UpdateST(_MainTex1_ST, Texture1Scale, Texture1Offset);
		writer.UpdateColor(_Color, AlbedoColor0);
		writer.UpdateColor(_Color1, AlbedoColor1);
		// Albedo and emission maps take the writer's default color profile, while the lerp and
		// occlusion maps are forced to linear.
		writer.UpdateTexture(_MainTex, AlbedoTexture0);
		writer.UpdateTexture(_MainTex1, AlbedoTexture1);
		writer.UpdateColor(_EmissionColor, EmissiveColor0);
		writer.UpdateColor(_EmissionColor1, EmissiveColor1);
		writer.UpdateTexture(_EmissionMap, EmissiveMap0);
		writer.UpdateTexture(_EmissionMap1, EmissiveMap1);
		// Normal maps go through the dedicated normal-map writer rather than the plain texture
		// path.
		writer.UpdateNormalMap(_NormalMap, NormalMap0);
		writer.UpdateNormalMap(_NormalMap1, NormalMap1);
		writer.UpdateFloat(_NormalScale, NormalScale0);
		writer.UpdateFloat(_NormalScale1, NormalScale1);
		writer.UpdateTexture(_Occlusion, OcclusionMap0, ColorProfile.Linear);
		writer.UpdateTexture(_Occlusion1, OcclusionMap1, ColorProfile.Linear);
		writer.UpdateFloat(_Cutoff, AlphaCutoff);
		// Culling and the depth test are written as shader properties here, unlike depth writes,
		// which travel with the blend mode.
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateZTest(_ZTest, ZTest);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
