/*
 * Turns the synced settings of a plane-sliced PBS material into shader keywords and material
 * properties. OnAwake fills in defaults. UpdateKeywords switches the texture keywords by which
 * maps are assigned, and rewrites the space and clipping keywords only when their source fields
 * changed or the keyword set is new. UpdateMaterial writes the colors, maps, scale-offset pairs
 * and edge band. It then writes up to eight planes, each packed as a unit normal plus a distance.
 * Nested Slicer objects hold the planes, and the explicit interface members let generic PBS and
 * culling code read and write the same synced fields.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base of the PBS materials cut by planes: the surface on the normal's side of every slicer's
/// plane is removed, and near the cut (from the edge transition start to its end) it takes the edge
/// colors. Planes are in the object's space with LocalSpace, else in world space. Subclasses add
/// the metallic or specular inputs and pick the shader.
/// </summary>
public abstract class PBS_Slice : MaterialProvider, ICullingMaterial, IPBS_Material
{
	/// <summary>
	/// One cutting plane, through the position with the normal.
	/// </summary>
	public class Slicer : SyncObject
	{
		/// <summary>
		/// A point the plane passes through. OnAwake leaves it at its default, so a new slicer's
		/// plane goes through the origin of its space.
		/// </summary>
		public readonly Sync<float3> Position;

		/// <summary>
		/// The side whose surface is removed. It need not be unit length, because UpdateMaterial
		/// normalizes it before packing.
		/// </summary>
		public readonly Sync<float3> Normal;

		protected override void OnAwake()
		{
			base.OnAwake();
			// Up gives a fresh slicer a nonzero normal. Together with the default Position, it
			// removes everything above y = 0 in the plane's space.
			Normal.Value = float3.Up;
		}
	}

	/// <summary>
	/// The shader takes this many planes; further slicers are left out.
	/// </summary>
	public const int MAX_SLICERS = 8;

	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	public readonly Sync<colorX> AlbedoColor;

	public readonly Sync<colorX> EdgeColor;

	public readonly AssetRef<ITexture2D> AlbedoTexture;

	public readonly Sync<colorX> EmissiveColor;

	public readonly Sync<colorX> EdgeEmissiveColor;

	public readonly AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalScale;

	public readonly AssetRef<ITexture2D> OcclusionMap;

	public readonly Sync<float2> DetailTextureScale;

	public readonly Sync<float2> DetailTextureOffset;

	public readonly AssetRef<ITexture2D> DetailAlbedoTexture;

	[NormalMap]
	public readonly AssetRef<ITexture2D> DetailNormalMap;

	public readonly Sync<float> DetailNormalScale;

	public readonly Sync<Culling> Culling;

	/// <summary>
	/// Tells the slicing tools not to show their planes for this material.
	/// </summary>
	public readonly Sync<bool> HideSlicers;

	/// <summary>
	/// Only the first MAX_SLICERS entries reach the shader, in list order, so reordering the list
	/// changes which planes are dropped.
	/// </summary>
	public readonly SyncList<Slicer> Slicers;

	public readonly Sync<bool> LocalSpace;

	/// <summary>
	/// The distance from the plane at which the edge colors begin. OnAwake leaves this unset and
	/// sets the end to 0.01, which gives a narrow band by default.
	/// </summary>
	public readonly Sync<float> EdgeTransitionStart;

	public readonly Sync<float> EdgeTransitionEnd;

	public readonly Sync<AlphaHandling> AlphaHandling;

	/// <summary>
	/// Old saves' switch for alpha clipping; clipping is on while it or the alpha handling says so.
	/// </summary>
	protected readonly Sync<bool> _useAlphaClip;

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _EdgeColor = new MaterialProperty("_EdgeColor");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EdgeEmissionColor = new MaterialProperty("_EdgeEmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _DetailAlbedoMap = new MaterialProperty("_DetailAlbedoMap");

	private static MaterialProperty _DetailAlbedoMap_ST = new MaterialProperty("_DetailAlbedoMap_ST");

	private static MaterialProperty _DetailNormalMap = new MaterialProperty("_DetailNormalMap");

	private static MaterialProperty _DetailNormalMapScale = new MaterialProperty("_DetailNormalMapScale");

	private static MaterialProperty _Slicers = new MaterialProperty("_Slicers");

	private static MaterialProperty _SlicerCount = new MaterialProperty("_SlicerCount");

	private static MaterialProperty _EdgeTransitionStart = new MaterialProperty("_EdgeTransitionStart");

	private static MaterialProperty _EdgeTransitionEnd = new MaterialProperty("_EdgeTransitionEnd");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	/// <summary>
	/// These explicit interface members only forward to the synced fields, so values set through
	/// the interfaces and through the fields are always the same.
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
		get => AlphaHandling.Value switch
		{
			FenrefenEngine.AlphaHandling.AlphaClip => BlendMode.Cutout,
			FenrefenEngine.AlphaHandling.AlphaBlend => BlendMode.Transparent,
			_ => BlendMode.Opaque
		};
		// The round trip loses information: setting BlendMode.Alpha stores AlphaBlend, which reads
		// back as Transparent. The setter never touches _useAlphaClip, so while that is true,
		// clipping stays on even after the mode is set to Opaque.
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
		DetailTextureScale.Value = float2.One;
		AlbedoColor.Value = colorX.White;
		EdgeColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		EdgeEmissiveColor.Value = colorX.Black;
		NormalScale.Value = 1f;
		DetailNormalScale.Value = 1f;
		EdgeTransitionEnd.Value = 0.01f;
		// With culling off, back faces are drawn as well as front faces.
		Culling.Value = FenrefenEngine.Culling.Off;
		AlphaClip.Value = 0.5f;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
		keywords.UpdateKeyword("_DETAIL_ALBEDOTEX", DetailAlbedoTexture);
		keywords.UpdateKeyword("_DETAIL_NORMALMAP", DetailNormalMap);
		// WasChanged is cleared right after it is read, so the two space keywords are rewritten
		// only on the next change or on initialization. They are always set as opposites.
		if (LocalSpace.WasChanged || keywords.NeedsInitialization)
		{
			LocalSpace.WasChanged = false;
			keywords.SetKeyword("WORLD_SPACE", !LocalSpace.Value);
			keywords.SetKeyword("OBJECT_SPACE", LocalSpace.Value);
		}
		// Clipping is on when either source asks for it. For example, AlphaHandling set to Opaque
		// with _useAlphaClip true still enables _ALPHACLIP.
		if (AlphaHandling.WasChanged || _useAlphaClip.WasChanged || keywords.NeedsInitialization)
		{
			_useAlphaClip.WasChanged = false;
			keywords.SetKeyword("_ALPHACLIP", AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaClip || _useAlphaClip.Value);
		}
	}

	/// <summary>
	/// The Update calls take the synced fields. The slicer count is worked out here and written
	/// with SetFloat on every call.
	/// </summary>
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateColor(_Color, AlbedoColor);
		writer.UpdateColor(_EdgeColor, EdgeColor);
		// The albedo map is marked sRGB and the occlusion map further down is marked Linear. The
		// other texture calls pass no color profile.
		writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateColor(_EdgeEmissionColor, EdgeEmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.Linear);
		writer.UpdateTexture(_DetailAlbedoMap, DetailAlbedoTexture);
		writer.UpdateST(_DetailAlbedoMap_ST, DetailTextureScale, DetailTextureOffset);
		writer.UpdateNormalMap(_DetailNormalMap, DetailNormalMap);
		writer.UpdateFloat(_DetailNormalMapScale, DetailNormalScale);
		writer.UpdateFloat(_EdgeTransitionStart, EdgeTransitionStart);
		writer.UpdateFloat(_EdgeTransitionEnd, EdgeTransitionEnd);
		// Worked example: 10 slicers give a count of 8, so slicers 8 and 9 are ignored. 3 slicers
		// give a count of 3.
		int count = MathX.Min(MAX_SLICERS, Slicers.Count);
		// With no slicers the plane array is not allocated, and only a count of 0 is written.
		if (count > 0)
		{
			// Each plane as its normal and its distance from the origin along it.
			Span<float4> planes = writer.AllocateFloat4Array(_Slicers, MAX_SLICERS);
			// The loop always writes all MAX_SLICERS entries. Slots from count upward become zero
			// vectors, so all eight values are defined on every update.
			for (int i = 0; i < MAX_SLICERS; i++)
			{
				if (i >= count)
				{
					planes[i] = default(float4);
					continue;
				}
				float3 normal = Slicers[i].Normal.Value.Normalized;
				// Example: Position (0, 2, 0) and Normal (0, 4, 0) give the unit normal (0, 1, 0)
				// and distance 2, which packs as (0, 1, 0, 2).
				planes[i] = new float4(normal, MathX.Dot(normal, Slicers[i].Position.Value));
			}
		}
		// The count is written even when it is zero, so after every slicer is removed the shader
		// receives 0.
		writer.SetFloat(_SlicerCount, count);
		writer.UpdateFloat(_AlphaClip, AlphaClip);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// The render queue is chosen by PBS_DisplaceMaterial from the same AlphaHandling and
		// RenderQueue fields.
		PBS_DisplaceMaterial.UpdateAlphaRenderQueue(ref writer, AlphaHandling, RenderQueue);
	}
}
