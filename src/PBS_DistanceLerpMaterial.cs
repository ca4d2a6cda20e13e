/*
 * Turns synced material settings into shader keywords and property writes for an abstract PBS
 * material that also carries distance ranges, a grid offset and size, and a list of tinted points.
 * UpdateKeywords sets keywords from the normal map, the optional displacement direction, the
 * Transparent toggle and the LocalSpace toggle. UpdateMaterial writes every field through the
 * MaterialUpdateWriter and packs the points into fixed-size arrays. The Transparent and
 * RenderQueue change flags are read by both methods but cleared only in UpdateMaterial, after the
 * blend mode is reapplied.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Subclasses supply GetShader and extend UpdateKeywords and UpdateMaterial by calling the base
/// version first, as the metallic and specular variants do.
/// </summary>
public abstract class PBS_DistanceLerpMaterial : MaterialProvider, ICullingMaterial, IComponent, IComponentBase, IWorldElement, IDestroyable, IWorker, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// One entry in the shader's point list: a position and a tint, and the tint starts as white
	/// when the point is created.
	/// </summary>
	public class Point : SyncObject
	{
		public readonly Sync<float3> Position;

		public readonly Sync<colorX> Tint;

		protected override void OnAwake()
		{
			base.OnAwake();
			Tint.Value = colorX.White;
		}
	}

	/// <summary>
	/// Fixed length of the point and tint arrays written to the shader; list entries beyond this
	/// index are not sent.
	/// </summary>
	public const int MAX_POINT_COUNT = 16;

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

	public readonly Sync<float3> GridSize;

	public readonly Sync<float3> GridOffset;

	public readonly Sync<float> DisplaceFrom;

	public readonly Sync<float> DisplaceTo;

	public readonly Sync<float> DisplaceMagnitudeFrom;

	public readonly Sync<float> DisplaceMagnitudeTo;

	public readonly Sync<float> EmissionFrom;

	public readonly Sync<float> EmissionTo;

	public readonly Sync<colorX> EmissionColorFrom;

	public readonly Sync<colorX> EmissionColorTo;

	/// <summary>
	/// Nullable override; it drives both the OVERRIDE_DISPLACE_DIRECTION keyword and the
	/// _DisplacementDirection property.
	/// </summary>
	public readonly Sync<float3?> OverrideDisplacementDirection;

	/// <summary>
	/// True selects OBJECT_SPACE and false selects WORLD_SPACE; the two keywords are always set as
	/// opposites.
	/// </summary>
	public readonly Sync<bool> LocalSpace;

	public readonly SyncList<Point> Points;

	public readonly Sync<Culling> Culling;

	public readonly Sync<bool> Transparent;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// The -1 default is passed to both SetBlendMode and UpdateRenderQueue.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// Shader property handles are static, so all instances share them; each is cast to int when
	/// handed to the writer.
	/// </summary>
	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _DistanceGridSize = new MaterialProperty("_DistanceGridSize");

	private static MaterialProperty _DistanceGridOffset = new MaterialProperty("_DistanceGridOffset");

	private static MaterialProperty _DisplaceDistanceFrom = new MaterialProperty("_DisplaceDistanceFrom");

	private static MaterialProperty _DisplaceDistanceTo = new MaterialProperty("_DisplaceDistanceTo");

	private static MaterialProperty _DisplaceMagnitudeFrom = new MaterialProperty("_DisplaceMagnitudeFrom");

	private static MaterialProperty _DisplaceMagnitudeTo = new MaterialProperty("_DisplaceMagnitudeTo");

	private static MaterialProperty _EmissionDistanceFrom = new MaterialProperty("_EmissionDistanceFrom");

	private static MaterialProperty _EmissionDistanceTo = new MaterialProperty("_EmissionDistanceTo");

	private static MaterialProperty _EmissionColorFrom = new MaterialProperty("_EmissionColorFrom");

	private static MaterialProperty _EmissionColorTo = new MaterialProperty("_EmissionColorTo");

	private static MaterialProperty _DisplacementDirection = new MaterialProperty("_DisplacementDirection");

	private static MaterialProperty _PointCount = new MaterialProperty("_PointCount");

	private static MaterialProperty _Points = new MaterialProperty("_Points");

	private static MaterialProperty _TintColors = new MaterialProperty("_TintColors");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// Static, so the initialized flag is shared by every instance of this class; each subclass
	/// overrides PropertiesInitialized with its own static flag.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// There are no keyword names for cutout, alpha blend or premultiplied modes; this material
	/// only switches between opaque and transparent through TargetBlendMode.
	/// </summary>
	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	Culling ICullingMaterial.Culling
	{
		get
		{
			return Culling.Value;
		}
		set
		{
			Culling.Value = value;
		}
	}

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
	/// Maps the Transparent toggle onto the only two blend modes this class uses.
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
	/// Defaults for new instances: white albedo, black emission, unit tiling and normal scale,
	/// back-face culling, and starting values for the displacement and emission ranges.
	/// EmissionColorTo gets channel values of 1.5 with zero alpha, in sRGB.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		NormalScale.Value = 1f;
		DisplaceFrom.Value = 1f;
		EmissionFrom.Value = 1f;
		DisplaceMagnitudeTo.Value = 0.25f;
		EmissionColorTo.Value = new colorX(1.5f, 1.5f, 1.5f, 0f, Renderite.Shared.ColorProfile.sRGB);
		Culling.Value = global::FenrefenEngine.Culling.Back;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// Transparent.WasChanged is left set here; UpdateMaterial clears it after reapplying the
		// blend mode.
		if (Transparent.WasChanged)
		{
			SetBlendModeKeywords(keywords, TargetBlendMode);
		}
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("OVERRIDE_DISPLACE_DIRECTION", OverrideDisplacementDirection);
		// NeedsInitialization forces the first pass to set one of the two space keywords even if
		// LocalSpace never changed; the flag is cleared here because UpdateMaterial does not read
		// it.
		if (LocalSpace.WasChanged || keywords.NeedsInitialization)
		{
			LocalSpace.WasChanged = false;
			keywords.SetKeyword("WORLD_SPACE", !LocalSpace.Value);
			keywords.SetKeyword("OBJECT_SPACE", LocalSpace.Value);
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Instancing is always enabled; _lastInstancing is passed by reference so the writer can
		// track the last applied state.
		writer.UpdateInstancing(enabled: true, ref _lastInstancing);
		// Blend mode and render queue are reapplied only when either flag is set; clearing both
		// flags means later updates skip this step until one of them changes again.
		if (Transparent.WasChanged || RenderQueue.WasChanged)
		{
			Transparent.WasChanged = false;
			RenderQueue.WasChanged = false;
			SetBlendMode(ref writer, TargetBlendMode, ZWrite.Auto, RenderQueue);
		}
		writer.UpdateCulling((int)_Cull, Culling);
		writer.UpdateColor((int)_Color, AlbedoColor);
		// The albedo and emission textures are sent in sRGB with AssetManager.DarkCheckerTexture
		// as an extra argument, unlike the occlusion map.
		writer.UpdateTexture((int)_MainTex, AlbedoTexture, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST((int)_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor((int)_EmissionColor, EmissiveColor);
		writer.UpdateTexture((int)_EmissionMap, EmissiveMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateFloat((int)_NormalScale, NormalScale);
		writer.UpdateNormalMap((int)_NormalMap, NormalMap);
		writer.UpdateTexture((int)_OcclusionMap, OcclusionMap, Renderite.Shared.ColorProfile.sRGB);
		writer.UpdateFloat3((int)_DistanceGridSize, GridSize);
		writer.UpdateFloat3((int)_DistanceGridOffset, GridOffset);
		writer.UpdateFloat((int)_DisplaceDistanceFrom, DisplaceFrom);
		writer.UpdateFloat((int)_DisplaceDistanceTo, DisplaceTo);
		writer.UpdateFloat((int)_DisplaceMagnitudeFrom, DisplaceMagnitudeFrom);
		writer.UpdateFloat((int)_DisplaceMagnitudeTo, DisplaceMagnitudeTo);
		writer.UpdateFloat((int)_EmissionDistanceFrom, EmissionFrom);
		writer.UpdateFloat((int)_EmissionDistanceTo, EmissionTo);
		writer.UpdateColor((int)_EmissionColorFrom, EmissionColorFrom);
		writer.UpdateColor((int)_EmissionColorTo, EmissionColorTo);
		writer.UpdateFloat3((int)_DisplacementDirection, OverrideDisplacementDirection);
		// Caps the count at MAX_POINT_COUNT: with 20 points only the first 16 are sent and
		// _PointCount becomes 16; with 3 points the count is 3.
		int pointCount = MathX.Min(MAX_POINT_COUNT, Points.Count);
		// With no points, neither array is allocated and only a count of 0 is written.
		if (pointCount > 0)
		{
			// Both arrays always take the full length of 16, whatever the point count.
			Span<float4> positions = writer.AllocateFloat4Array((int)_Points, MAX_POINT_COUNT);
			Span<float4> tints = writer.AllocateFloat4Array((int)_TintColors, MAX_POINT_COUNT);
			for (int i = 0; i < pointCount; i++)
			{
				Point point = Points[i];
				positions[i] = point.Position.Value;
				// Tints are converted to the render system's material color profile before being
				// cast to float4.
				tints[i] = (float4)point.Tint.Value.ToProfile(base.Engine.RenderSystem.MaterialColorProfile);
			}
			// Every slot past the count is written as well; with 3 points, slots 3 to 15 become
			// zero.
			for (int j = pointCount; j < MAX_POINT_COUNT; j++)
			{
				positions[j] = default(float4);
				tints[j] = default(float4);
			}
		}
		// SetFloat is used here rather than UpdateFloat, so the count is written on every update,
		// and the shader receives it as a float.
		writer.SetFloat((int)_PointCount, pointCount);
		writer.UpdateFloat((int)_OffsetFactor, OffsetFactor);
		writer.UpdateFloat((int)_OffsetUnits, OffsetUnits);
		writer.UpdateRenderQueue(RenderQueue);
	}
}
