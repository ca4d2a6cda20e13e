/*
 * Defines the shared base for a multi-UV physically based material, holding synced settings and
 * sending them to a shader. The layers are albedo, emission, normal and occlusion maps plus a
 * secondary albedo and a secondary emission map, and each map has its own scale, offset and UV
 * index. InitializeSyncMembers creates every sync field, and OnAwake then fills in defaults, so it
 * depends on those fields already existing. On each update, UpdateKeywords switches shader
 * keywords on or off from the assigned textures and the alpha handling. UpdateMaterial then writes
 * every field to its named shader property and recomputes the render queue. Subclasses add their
 * own workflow fields and call these overrides first.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

public abstract class PBS_MultiUV_Material : SingleShaderMaterialProvider, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICullingMaterial, IComponent
{
	/// <summary>
	/// Static, so one flag is shared by every instance; both subclasses below declare their own
	/// flag and override PropertiesInitialized, so this one serves only the base override.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// Each map has a Scale, Offset and UV triple. UpdateMaterial packs Scale and Offset into the
	/// map's _ST property through UpdateST, and sends the UV int unchanged to an integer property.
	/// </summary>
	public Sync<float2> AlbedoScale;

	public Sync<float2> AlbedoOffset;

	public Sync<int> AlbedoUV;

	public Sync<float2> EmissionMapScale;

	public Sync<float2> EmissionMapOffset;

	public Sync<int> EmissionMapUV;

	public Sync<float2> NormalMapScale;

	public Sync<float2> NormalMapOffset;

	public Sync<int> NormalMapUV;

	public Sync<float2> OcclusionMapScale;

	public Sync<float2> OcclusionMapOffset;

	public Sync<int> OcclusionMapUV;

	public Sync<float2> SecondaryAlbedoScale;

	public Sync<float2> SecondaryAlbedoOffset;

	public Sync<int> SecondaryAlbedoUV;

	public Sync<float2> SecondaryEmissionMapScale;

	public Sync<float2> SecondaryEmissionMapOffset;

	public Sync<int> SecondaryEmissionMapUV;

	public Sync<colorX> AlbedoColor;

	public AssetRef<ITexture2D> AlbedoTexture;

	public Sync<colorX> EmissiveColor;

	public AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public AssetRef<ITexture2D> NormalMap;

	public Sync<float> NormalScale;

	public AssetRef<ITexture2D> OcclusionMap;

	public AssetRef<ITexture2D> SecondaryAlbedoTexture;

	public Sync<colorX> SecondaryEmissiveColor;

	public AssetRef<ITexture2D> SecondaryEmissiveMap;

	public Sync<Culling> Culling;

	public Sync<AlphaHandling> AlphaHandling;

	/// <summary>
	/// This cutoff is written to the shader on every update. The _ALPHACLIP keyword that uses it is
	/// on only when AlphaHandling is AlphaClip.
	/// </summary>
	[Range(0f, 1f, "0.00")]
	public Sync<float> AlphaClip;

	public Sync<float> OffsetFactor;

	public Sync<float> OffsetUnits;

	/// <summary>
	/// A negative value means no explicit queue: UpdateMaterial then derives the queue from
	/// AlphaHandling.
	/// </summary>
	[DefaultValue(-1)]
	public Sync<int> RenderQueue;

	/// <summary>
	/// These name the shader properties that UpdateMaterial writes. They are static, so all
	/// instances reuse the same property objects.
	/// </summary>
	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _AlbedoUV = new MaterialProperty("_AlbedoUV");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _EmissionMap_ST = new MaterialProperty("_EmissionMap_ST");

	private static MaterialProperty _EmissionUV = new MaterialProperty("_EmissionUV");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _NormalMap_ST = new MaterialProperty("_NormalMap_ST");

	private static MaterialProperty _NormalUV = new MaterialProperty("_NormalUV");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _OcclusionMap_ST = new MaterialProperty("_OcclusionMap_ST");

	private static MaterialProperty _OcclusionUV = new MaterialProperty("_OcclusionUV");

	private static MaterialProperty _SecondaryEmissionColor = new MaterialProperty("_SecondaryEmissionColor");

	private static MaterialProperty _SecondaryEmissionMap = new MaterialProperty("_SecondaryEmissionMap");

	private static MaterialProperty _SecondaryEmissionMap_ST = new MaterialProperty("_SecondaryEmissionMap_ST");

	private static MaterialProperty _SecondaryEmissionUV = new MaterialProperty("_SecondaryEmissionUV");

	private static MaterialProperty _SecondaryAlbedo = new MaterialProperty("_SecondaryAlbedo");

	private static MaterialProperty _SecondaryAlbedo_ST = new MaterialProperty("_SecondaryAlbedo_ST");

	private static MaterialProperty _SecondaryAlbedoUV = new MaterialProperty("_SecondaryAlbedoUV");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// Holds the emission mode last written to the keywords, so they are rewritten only on change;
	/// null forces the next UpdateKeywords to write them.
	/// </summary>
	private EmissionMode? _lastEmissionMode;

	/// <summary>
	/// Only the albedo scale is exposed here; the scales of the other maps are not touched through
	/// the interface.
	/// </summary>
	float2 IPBS_Material.TextureScale
	{
		get
		{
			return AlbedoScale;
		}
		set
		{
			AlbedoScale.Value = value;
		}
	}

	float2 IPBS_Material.TextureOffset
	{
		get
		{
			return AlbedoOffset;
		}
		set
		{
			AlbedoOffset.Value = value;
		}
	}

	colorX IPBS_Material.AlbedoColor
	{
		get
		{
			return AlbedoColor;
		}
		set
		{
			AlbedoColor.Value = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Material.AlbedoTexture
	{
		get
		{
			return AlbedoTexture.Target;
		}
		set
		{
			AlbedoTexture.Target = value;
		}
	}

	colorX IPBS_Material.EmissiveColor
	{
		get
		{
			return EmissiveColor;
		}
		set
		{
			EmissiveColor.Value = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Material.EmissiveMap
	{
		get
		{
			return EmissiveMap.Target;
		}
		set
		{
			EmissiveMap.Target = value;
		}
	}

	float IPBS_Material.NormalScale
	{
		get
		{
			return NormalScale;
		}
		set
		{
			NormalScale.Value = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Material.NormalMap
	{
		get
		{
			return NormalMap.Target;
		}
		set
		{
			NormalMap.Target = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Material.OcclusionMap
	{
		get
		{
			return OcclusionMap.Target;
		}
		set
		{
			OcclusionMap.Target = value;
		}
	}

	float IPBS_Material.AlphaCutoff
	{
		get
		{
			return AlphaClip;
		}
		set
		{
			AlphaClip.Value = value;
		}
	}

	/// <summary>
	/// Unknown AlphaHandling values read back as Opaque.
	/// </summary>
	BlendMode IPBS_Material.BlendMode
	{
		get
		{
			return AlphaHandling.Value switch
			{
				global::FenrefenEngine.AlphaHandling.Opaque => BlendMode.Opaque, 
				global::FenrefenEngine.AlphaHandling.AlphaClip => BlendMode.Cutout, 
				global::FenrefenEngine.AlphaHandling.AlphaBlend => BlendMode.Transparent, 
				_ => BlendMode.Opaque, 
			};
		}
		// Alpha and Transparent both become AlphaBlend, so setting Alpha and reading it back gives
		// Transparent. Any value without a case becomes Opaque.
		set
		{
			AlphaHandling.Value = value switch
			{
				BlendMode.Cutout => global::FenrefenEngine.AlphaHandling.AlphaClip, 
				BlendMode.Alpha => global::FenrefenEngine.AlphaHandling.AlphaBlend, 
				BlendMode.Transparent => global::FenrefenEngine.AlphaHandling.AlphaBlend, 
				_ => global::FenrefenEngine.AlphaHandling.Opaque, 
			};
		}
	}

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
	/// Unit scales keep every map untiled. Offsets, UV indices, AlphaClip, OffsetFactor and
	/// OffsetUnits are not set here and keep whatever value the sync field holds.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		AlbedoScale.Value = float2.One;
		EmissionMapScale.Value = float2.One;
		NormalMapScale.Value = float2.One;
		OcclusionMapScale.Value = float2.One;
		SecondaryAlbedoScale.Value = float2.One;
		SecondaryEmissionMapScale.Value = float2.One;
		NormalScale.Value = 1f;
		Culling.Value = global::FenrefenEngine.Culling.Off;
		AlphaHandling.Value = global::FenrefenEngine.AlphaHandling.Opaque;
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		// Clearing the cache makes the next UpdateKeywords rewrite both emission keywords even if
		// the mode has not changed.
		_lastEmissionMode = null;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// The secondary emissive map decides first. Both maps set gives Dual, and a secondary map
		// alone also gives Dual. Only the primary map set gives Single, and neither set gives
		// None.
		EmissionMode emissionMode = EmissionMode.None;
		if (SecondaryEmissiveMap.Target != null)
		{
			emissionMode = EmissionMode.Dual;
		}
		else if (EmissiveMap.Target != null)
		{
			emissionMode = EmissionMode.Single;
		}
		// While the cache is null after reinitialization, the comparison is always true, so the
		// first pass always writes the keywords. At most one of the two emission keywords ends up
		// on.
		if (emissionMode != _lastEmissionMode || keywords.NeedsInitialization)
		{
			keywords.SetKeyword("_EMISSIONTEX", emissionMode == EmissionMode.Single);
			keywords.SetKeyword("_DUAL_EMISSIONTEX", emissionMode == EmissionMode.Dual);
			_lastEmissionMode = emissionMode;
		}
		// Unlike the emission pair, these three keywords are handled by UpdateKeyword straight
		// from each texture reference.
		keywords.UpdateKeyword<ITexture2D>("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword<ITexture2D>("_OCCLUSION", OcclusionMap);
		keywords.UpdateKeyword<ITexture2D>("_DUAL_ALBEDO", SecondaryAlbedoTexture);
		// AlphaHandling.WasChanged is cleared in UpdateMaterial, not here, so this check sees a
		// change only if it runs before UpdateMaterial clears the flag.
		if (AlphaHandling.WasChanged || keywords.NeedsInitialization)
		{
			bool value = AlphaHandling.Value == global::FenrefenEngine.AlphaHandling.AlphaClip;
			keywords.SetKeyword("_ALPHACLIP", value);
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The base's _lastInstancing is passed by ref so the writer can record the instancing
		// state it last sent.
		writer.UpdateInstancing(enabled: true, ref _lastInstancing);
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateColor(_Color, AlbedoColor);
		// A missing albedo texture falls back to the dark checker texture. The occlusion map has
		// no fallback, and the normal map goes through UpdateNormalMap instead.
		writer.UpdateTexture(_MainTex, AlbedoTexture, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, AlbedoScale, AlbedoOffset);
		writer.UpdateInt(_AlbedoUV, AlbedoUV);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_EmissionMap_ST, EmissionMapScale, EmissionMapOffset);
		writer.UpdateInt(_EmissionUV, EmissionMapUV);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateST(_NormalMap_ST, NormalMapScale, NormalMapOffset);
		writer.UpdateInt(_NormalUV, NormalMapUV);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateST(_OcclusionMap_ST, OcclusionMapScale, OcclusionMapOffset);
		writer.UpdateInt(_OcclusionUV, OcclusionMapUV);
		writer.UpdateTexture(_SecondaryAlbedo, SecondaryAlbedoTexture, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_SecondaryAlbedo_ST, SecondaryAlbedoScale, SecondaryAlbedoOffset);
		writer.UpdateInt(_SecondaryAlbedoUV, SecondaryAlbedoUV);
		writer.UpdateColor(_SecondaryEmissionColor, SecondaryEmissiveColor);
		writer.UpdateTexture(_SecondaryEmissionMap, SecondaryEmissiveMap, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateST(_SecondaryEmissionMap_ST, SecondaryEmissionMapScale, SecondaryEmissionMapOffset);
		writer.UpdateInt(_SecondaryEmissionUV, SecondaryEmissionMapUV);
		writer.UpdateFloat(_AlphaClip, AlphaClip);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// The queue is recomputed only when one of its two inputs changed. Both flags are cleared
		// together so the next update does not repeat the work.
		if (AlphaHandling.WasChanged || RenderQueue.WasChanged)
		{
			AlphaHandling.WasChanged = false;
			RenderQueue.WasChanged = false;
			int renderQueue = RenderQueue;
			// Example: RenderQueue -1 with AlphaClip gives 2450, and with AlphaBlend gives 3000.
			// RenderQueue 2500 is sent as 2500 whatever the alpha handling. A negative value with
			// an alpha mode that has no case stays negative.
			if (renderQueue < 0)
			{
				renderQueue = AlphaHandling.Value switch
				{
					global::FenrefenEngine.AlphaHandling.Opaque => 2000, 
					global::FenrefenEngine.AlphaHandling.AlphaClip => 2450, 
					global::FenrefenEngine.AlphaHandling.AlphaBlend => 3000, 
					_ => renderQueue, 
				};
			}
			writer.SetRenderQueue(renderQueue);
		}
	}

	/// <summary>
	/// The subclasses' GetSyncMember tables number these fields 5 to 38 in this exact order.
	/// Adding, removing or reordering a field here means renumbering both tables.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		AlbedoScale = new Sync<float2>();
		AlbedoOffset = new Sync<float2>();
		AlbedoUV = new Sync<int>();
		EmissionMapScale = new Sync<float2>();
		EmissionMapOffset = new Sync<float2>();
		EmissionMapUV = new Sync<int>();
		NormalMapScale = new Sync<float2>();
		NormalMapOffset = new Sync<float2>();
		NormalMapUV = new Sync<int>();
		OcclusionMapScale = new Sync<float2>();
		OcclusionMapOffset = new Sync<float2>();
		OcclusionMapUV = new Sync<int>();
		SecondaryAlbedoScale = new Sync<float2>();
		SecondaryAlbedoOffset = new Sync<float2>();
		SecondaryAlbedoUV = new Sync<int>();
		SecondaryEmissionMapScale = new Sync<float2>();
		SecondaryEmissionMapOffset = new Sync<float2>();
		SecondaryEmissionMapUV = new Sync<int>();
		AlbedoColor = new Sync<colorX>();
		AlbedoTexture = new AssetRef<ITexture2D>();
		EmissiveColor = new Sync<colorX>();
		EmissiveMap = new AssetRef<ITexture2D>();
		NormalMap = new AssetRef<ITexture2D>();
		NormalScale = new Sync<float>();
		OcclusionMap = new AssetRef<ITexture2D>();
		SecondaryAlbedoTexture = new AssetRef<ITexture2D>();
		SecondaryEmissiveColor = new Sync<colorX>();
		SecondaryEmissiveMap = new AssetRef<ITexture2D>();
		Culling = new Sync<Culling>();
		AlphaHandling = new Sync<AlphaHandling>();
		AlphaClip = new Sync<float>();
		OffsetFactor = new Sync<float>();
		OffsetUnits = new Sync<float>();
		RenderQueue = new Sync<int>();
	}

	/// <summary>
	/// Tracks which emission keyword combination was last written: no emissive map, primary only,
	/// or dual.
	/// </summary>
	private enum EmissionMode
	{
		None,
		Single,
		Dual
	}
}
