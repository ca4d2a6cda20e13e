/*
 * Builds the metallic-workflow variant of the multi-UV material on the PBSMultiUV shader. It adds
 * a metallic value, a smoothness value and a metallic map with its own scale, offset and UV index.
 * Each override calls the base first and then handles its own fields, so base properties and
 * keywords are written before the metallic ones. GetSyncMember numbers all fields by a fixed
 * index, the base fields first. OnLoading converts Metallic for saved data that lacks the
 * ColorManagement flag.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_MultiUV_Metallic : PBS_MultiUV_Material, IPBS_Metallic, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// This separate static flag hides the base flag, so this class tracks its property
	// initialization apart from the base and the specular variant.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSMultiUV;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic;

	// Sent to the shader as _Glossiness, not under its own name.
	[Range(0f, 1f, "0.##")]
	[DefaultValue(0.25f)]
	public Sync<float> Smoothness;

	public AssetRef<ITexture2D> MetallicMap;

	public Sync<float2> MetallicMapScale;

	public Sync<float2> MetallicMapOffset;

	public Sync<int> MetallicMapUV;

	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	private static MaterialProperty _MetallicMap_ST = new MaterialProperty("_MetallicMap_ST");

	private static MaterialProperty _MetallicUV = new MaterialProperty("_MetallicUV");

	float IPBS_Metallic.Metallic
	{
		get
		{
			return Metallic;
		}
		set
		{
			Metallic.Value = value;
		}
	}

	float IPBS_Metallic.Smoothness
	{
		get
		{
			return Smoothness;
		}
		set
		{
			Smoothness.Value = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Metallic.MetallicMap
	{
		get
		{
			return MetallicMap.Target;
		}
		set
		{
			MetallicMap.Target = value;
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

	protected override void OnAwake()
	{
		base.OnAwake();
		// Only the new map scale needs a default here; the base defaults were already set by
		// base.OnAwake.
		MetallicMapScale.Value = float2.One;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateST(_MetallicMap_ST, MetallicMapScale, MetallicMapOffset);
		writer.UpdateInt(_MetallicUV, MetallicMapUV);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved without the ColorManagement feature flag has its Metallic value passed
		// through LegacyLinearFloatColorFieldAdapter. The conversion is deferred to the OnLoaded
		// callback, so it runs only after this component's load completes.
		int? featureFlag = control.GetFeatureFlag("ColorManagement");
		if (!featureFlag.HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Metallic = new Sync<float>();
		Smoothness = new Sync<float>();
		MetallicMap = new AssetRef<ITexture2D>();
		MetallicMapScale = new Sync<float2>();
		MetallicMapOffset = new Sync<float2>();
		MetallicMapUV = new Sync<int>();
	}

	// Indices 0 to 4 are the base component's members, 5 to 38 follow the base
	// InitializeSyncMembers order, and 39 to 44 follow this class's order. Any index outside 0 to
	// 44 throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HighPriorityIntegration, 
			4 => _shader, 
			5 => AlbedoScale, 
			6 => AlbedoOffset, 
			7 => AlbedoUV, 
			8 => EmissionMapScale, 
			9 => EmissionMapOffset, 
			10 => EmissionMapUV, 
			11 => NormalMapScale, 
			12 => NormalMapOffset, 
			13 => NormalMapUV, 
			14 => OcclusionMapScale, 
			15 => OcclusionMapOffset, 
			16 => OcclusionMapUV, 
			17 => SecondaryAlbedoScale, 
			18 => SecondaryAlbedoOffset, 
			19 => SecondaryAlbedoUV, 
			20 => SecondaryEmissionMapScale, 
			21 => SecondaryEmissionMapOffset, 
			22 => SecondaryEmissionMapUV, 
			23 => AlbedoColor, 
			24 => AlbedoTexture, 
			25 => EmissiveColor, 
			26 => EmissiveMap, 
			27 => NormalMap, 
			28 => NormalScale, 
			29 => OcclusionMap, 
			30 => SecondaryAlbedoTexture, 
			31 => SecondaryEmissiveColor, 
			32 => SecondaryEmissiveMap, 
			33 => Culling, 
			34 => AlphaHandling, 
			35 => AlphaClip, 
			36 => OffsetFactor, 
			37 => OffsetUnits, 
			38 => RenderQueue, 
			39 => Metallic, 
			40 => Smoothness, 
			41 => MetallicMap, 
			42 => MetallicMapScale, 
			43 => MetallicMapOffset, 
			44 => MetallicMapUV, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	// Parameterless factory returning a new instance.
	public static PBS_MultiUV_Metallic __New()
	{
		return new PBS_MultiUV_Metallic();
	}
}
