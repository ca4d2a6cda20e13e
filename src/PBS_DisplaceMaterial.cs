/*
 * Exposes a displacement PBS material both through its own synced fields and through the
 * ICullingMaterial and IPBS_Material interfaces, whose explicit properties read and write those
 * same fields. OnAwake sets neutral surface defaults and a magnitude of 0.1 for each kind of
 * displacement. UpdateKeywords turns each displacement feature on according to whether its map is
 * set, and switches alpha clipping. UpdateMaterial writes every field to its shader property and
 * finishes with the render queue. Alpha is controlled by AlphaHandling rather than the base
 * class's blend flags, which are all null here.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base of the PBS materials that move the surface: vertices along their normals by the vertex
/// displace map (times the magnitude, plus the bias), texture coordinates by the UV displace map,
/// and vertices in world space by the offset map (sampled per vertex, or per pixel of the surface).
/// Subclasses add the metallic or specular inputs and pick the shader.
/// </summary>
public abstract class PBS_DisplaceMaterial : MaterialProvider, ICullingMaterial, IPBS_Material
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

	public readonly AssetRef<ITexture2D> VertexDisplaceMap;

	/// <summary>
	/// The magnitude starts at 0.1; the bias is not set in OnAwake.
	/// </summary>
	public readonly Sync<float> VertexDisplaceMagnitude;

	public readonly Sync<float> VertexDisplaceBias;

	public readonly Sync<float2> VertexDisplaceMapScale;

	public readonly Sync<float2> VertexDisplaceMapOffset;

	/// <summary>
	/// UV displacement has its own map transform, magnitude and bias, independent of the vertex
	/// displacement.
	/// </summary>
	public readonly AssetRef<ITexture2D> UVDisplaceMap;

	public readonly Sync<float> UVDisplaceMagnitude;

	public readonly Sync<float> UVDisplaceBias;

	public readonly Sync<float2> UVDisplaceMapScale;

	public readonly Sync<float2> UVDisplaceMapOffset;

	public readonly AssetRef<ITexture2D> WorldspaceVertexOffsetMap;

	public readonly Sync<float> WorldspaceOffsetMagnitude;

	public readonly Sync<float2> WorldspaceVertexOffsetMapScale;

	public readonly Sync<float2> WorldspaceVertexOffsetMapOffset;

	/// <summary>
	/// Selects per-vertex sampling of the offset map and drives the VERTEX_POS_OFFSET keyword,
	/// while OBJECT_POS_OFFSET follows whether the map is set.
	/// </summary>
	public readonly Sync<bool> WorldspaceOffsetPerVertex;

	public readonly Sync<Culling> Culling;

	public readonly Sync<AlphaHandling> AlphaHandling;

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// -1 takes the queue from the alpha handling.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _VertexDisplaceMap = new MaterialProperty("_VertexDisplaceMap");

	private static MaterialProperty _VertexDisplaceMap_ST = new MaterialProperty("_VertexDisplaceMap_ST");

	private static MaterialProperty _VertexDisplaceMagnitude = new MaterialProperty("_VertexDisplaceMagnitude");

	private static MaterialProperty _VertexDisplaceBias = new MaterialProperty("_VertexDisplaceBias");

	private static MaterialProperty _UVDisplaceMap = new MaterialProperty("_UVDisplaceMap");

	private static MaterialProperty _UVDisplaceMap_ST = new MaterialProperty("_UVDisplaceMap_ST");

	private static MaterialProperty _UVDisplaceMagnitude = new MaterialProperty("_UVDisplaceMagnitude");

	private static MaterialProperty _UVDisplaceBias = new MaterialProperty("_UVDisplaceBias");

	private static MaterialProperty _PositionOffsetMap = new MaterialProperty("_PositionOffsetMap");

	private static MaterialProperty _PositionOffsetMap_ST = new MaterialProperty("_PositionOffsetMap_ST");

	private static MaterialProperty _PositionOffsetMagnitude = new MaterialProperty("_PositionOffsetMagnitude");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// No blend-mode flags are used; transparency comes from AlphaHandling through the _ALPHACLIP
	/// keyword and the render queue.
	/// </summary>
	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	/// <summary>
	/// Each explicit interface property reads and writes the synced field of the same name, so
	/// interface users and direct users share one value.
	/// </summary>
	Culling ICullingMaterial.Culling
	{
		get => Culling.Value;
		set => Culling.Value = value;
	}

	float2 IPBS_Material.TextureScale
	{
		get => TextureScale.Value;
		set => TextureScale.Value = value;
	}

	float2 IPBS_Material.TextureOffset
	{
		get => TextureOffset.Value;
		set => TextureOffset.Value = value;
	}

	colorX IPBS_Material.AlbedoColor
	{
		get => AlbedoColor.Value;
		set => AlbedoColor.Value = value;
	}

	IAssetProvider<ITexture2D> IPBS_Material.AlbedoTexture
	{
		get => AlbedoTexture.Target;
		set => AlbedoTexture.Target = value;
	}

	colorX IPBS_Material.EmissiveColor
	{
		get => EmissiveColor.Value;
		set => EmissiveColor.Value = value;
	}

	IAssetProvider<ITexture2D> IPBS_Material.EmissiveMap
	{
		get => EmissiveMap.Target;
		set => EmissiveMap.Target = value;
	}

	float IPBS_Material.NormalScale
	{
		get => NormalScale.Value;
		set => NormalScale.Value = value;
	}

	IAssetProvider<ITexture2D> IPBS_Material.NormalMap
	{
		get => NormalMap.Target;
		set => NormalMap.Target = value;
	}

	IAssetProvider<ITexture2D> IPBS_Material.OcclusionMap
	{
		get => OcclusionMap.Target;
		set => OcclusionMap.Target = value;
	}

	/// <summary>
	/// The interface calls this AlphaCutoff; here it maps to the AlphaClip field.
	/// </summary>
	float IPBS_Material.AlphaCutoff
	{
		get => AlphaClip.Value;
		set => AlphaClip.Value = value;
	}

	/// <summary>
	/// Alpha handling read as a blend mode: clipping as cutout, blending as transparent.
	/// </summary>
	BlendMode IPBS_Material.BlendMode
	{
		// Any other handling, including Opaque, reads back as Opaque.
		get => AlphaHandling.Value switch
		{
			FenrefenEngine.AlphaHandling.AlphaClip => BlendMode.Cutout,
			FenrefenEngine.AlphaHandling.AlphaBlend => BlendMode.Transparent,
			_ => BlendMode.Opaque
		};
		// Alpha and Transparent both become AlphaBlend, which reads back as Transparent. For
		// example, setting Alpha and reading the property returns Transparent, and any mode not
		// listed becomes Opaque.
		set => AlphaHandling.Value = value switch
		{
			BlendMode.Cutout => FenrefenEngine.AlphaHandling.AlphaClip,
			BlendMode.Alpha or BlendMode.Transparent => FenrefenEngine.AlphaHandling.AlphaBlend,
			_ => FenrefenEngine.AlphaHandling.Opaque
		};
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		TextureScale.Value = float2.One;
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		NormalScale.Value = 1f;
		// All three displacement magnitudes start at 0.1, but each effect's keyword is only
		// switched on once its map is assigned.
		VertexDisplaceMagnitude.Value = 0.1f;
		VertexDisplaceMapScale.Value = float2.One;
		UVDisplaceMagnitude.Value = 0.1f;
		UVDisplaceMapScale.Value = float2.One;
		WorldspaceOffsetMagnitude.Value = 0.1f;
		WorldspaceVertexOffsetMapScale.Value = float2.One;
		Culling.Value = FenrefenEngine.Culling.Back;
		AlphaClip.Value = 0.5f;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
		keywords.UpdateKeyword("VERTEX_OFFSET", VertexDisplaceMap);
		keywords.UpdateKeyword("UV_OFFSET", UVDisplaceMap);
		keywords.UpdateKeyword("OBJECT_POS_OFFSET", WorldspaceVertexOffsetMap);
		keywords.UpdateKeyword("VERTEX_POS_OFFSET", WorldspaceOffsetPerVertex);
		// The keyword is only re-sent when AlphaHandling changed or the keyword set is new, so a
		// fresh set still receives the clip state. WasChanged is read here but cleared only in
		// UpdateAlphaRenderQueue, so the two methods share that flag.
		if (AlphaHandling.WasChanged || keywords.NeedsInitialization)
		{
			// Only AlphaClip sets the keyword; AlphaBlend and Opaque both clear it and differ only
			// in their render queue.
			keywords.SetKeyword("_ALPHACLIP", AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaClip);
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateColor(_Color, AlbedoColor);
		// Albedo is written as sRGB color data, and AssetManager.DarkCheckerTexture is passed as
		// an extra argument for this slot only.
		writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.Linear);
		// Displacement and offset maps are written as linear because they hold amounts, not
		// colors.
		writer.UpdateTexture(_VertexDisplaceMap, VertexDisplaceMap, ColorProfile.Linear);
		writer.UpdateST(_VertexDisplaceMap_ST, VertexDisplaceMapScale, VertexDisplaceMapOffset);
		writer.UpdateFloat(_VertexDisplaceMagnitude, VertexDisplaceMagnitude);
		writer.UpdateFloat(_VertexDisplaceBias, VertexDisplaceBias);
		writer.UpdateTexture(_UVDisplaceMap, UVDisplaceMap, ColorProfile.Linear);
		writer.UpdateST(_UVDisplaceMap_ST, UVDisplaceMapScale, UVDisplaceMapOffset);
		writer.UpdateFloat(_UVDisplaceMagnitude, UVDisplaceMagnitude);
		writer.UpdateFloat(_UVDisplaceBias, UVDisplaceBias);
		// The worldspace offset map feeds the shader's _PositionOffsetMap properties, so the field
		// names and property names differ.
		writer.UpdateTexture(_PositionOffsetMap, WorldspaceVertexOffsetMap, ColorProfile.Linear);
		writer.UpdateST(_PositionOffsetMap_ST, WorldspaceVertexOffsetMapScale, WorldspaceVertexOffsetMapOffset);
		writer.UpdateFloat(_PositionOffsetMagnitude, WorldspaceOffsetMagnitude);
		writer.UpdateFloat(_AlphaClip, AlphaClip);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// The queue is written last, and only when AlphaHandling or RenderQueue has changed.
		UpdateAlphaRenderQueue(ref writer, AlphaHandling, RenderQueue);
	}

	/// <summary>
	/// Sends the queue when the alpha handling or the queue changed. A negative queue is taken from
	/// the alpha handling: 2000 opaque, 2450 clipped, 3000 blended.
	/// </summary>
	internal static void UpdateAlphaRenderQueue(ref MaterialUpdateWriter writer, Sync<AlphaHandling> alphaHandling, Sync<int> renderQueue)
	{
		// Both flags are cleared before the write, so a single change sends the queue only once.
		if (!alphaHandling.WasChanged && !renderQueue.WasChanged)
		{
			return;
		}
		alphaHandling.WasChanged = false;
		renderQueue.WasChanged = false;
		int queue = renderQueue.Value;
		// Any negative value, not only -1, selects the automatic queue. For example, -1 with
		// AlphaClip gives 2450, while 2500 is sent unchanged whatever the handling.
		if (queue < 0)
		{
			queue = alphaHandling.Value switch
			{
				FenrefenEngine.AlphaHandling.AlphaClip => 2450,
				FenrefenEngine.AlphaHandling.AlphaBlend => 3000,
				_ => 2000
			};
		}
		writer.SetRenderQueue(queue);
	}
}
