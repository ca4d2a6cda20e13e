/*
 * Builds the specular-workflow variant of the multi-UV material on the PBSMultiUVSpecular shader.
 * It adds a specular color and a specular map with its own scale, offset and UV index. Smoothness
 * has no field of its own and lives in the alpha channel of the specular color. As in the metallic
 * variant, every override calls the base first, and GetSyncMember lists the base fields before
 * this class's own.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_MultiUV_Specular : PBS_MultiUV_Material, IPBS_Specular, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// This separate static flag hides the base flag, so this class tracks its property
	// initialization apart from the other materials.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSMultiUVSpecular;

	public Sync<colorX> SpecularColor;

	public AssetRef<ITexture2D> SpecularMap;

	public Sync<float2> SpecularMapScale;

	public Sync<float2> SpecularMapOffset;

	public Sync<int> SpecularMapUV;

	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	private static MaterialProperty _SpecularMap_ST = new MaterialProperty("_SpecularMap_ST");

	private static MaterialProperty _SpecularUV = new MaterialProperty("_SpecularUV");

	// Smoothness is the specular color's alpha. The setter rebuilds the color, keeping rgb and
	// replacing alpha, and tags the result sRGB whatever profile the old value had. Example: a
	// color of (0.2, 0.3, 0.4, 0.5) with smoothness set to 0.8 becomes (0.2, 0.3, 0.4, 0.8).
	public float Smoothness
	{
		get
		{
			return SpecularColor.Value.a;
		}
		set
		{
			SpecularColor.Value = new colorX(SpecularColor.Value.rgb, value, global::Renderite.Shared.ColorProfile.sRGB);
		}
	}

	colorX IPBS_Specular.SpecularColor
	{
		get
		{
			return SpecularColor;
		}
		set
		{
			SpecularColor.Value = value;
		}
	}

	// Routed through the public property so that writing smoothness through the interface also
	// lands in the color's alpha.
	float IPBS_Specular.Smoothness
	{
		get
		{
			return Smoothness;
		}
		set
		{
			Smoothness = value;
		}
	}

	IAssetProvider<ITexture2D> IPBS_Specular.SpecularMap
	{
		get
		{
			return SpecularMap.Target;
		}
		set
		{
			SpecularMap.Target = value;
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
		// Only the new map scale gets a default; SpecularColor keeps whatever value the sync field
		// holds, which also fixes the starting smoothness.
		SpecularMapScale.Value = float2.One;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Smoothness reaches the shader only through the alpha of this color; no separate property
		// is written.
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, global::Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateST(_SpecularMap_ST, SpecularMapScale, SpecularMapOffset);
		writer.UpdateInt(_SpecularUV, SpecularMapUV);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SpecularColor = new Sync<colorX>();
		SpecularMap = new AssetRef<ITexture2D>();
		SpecularMapScale = new Sync<float2>();
		SpecularMapOffset = new Sync<float2>();
		SpecularMapUV = new Sync<int>();
	}

	// Indices 39 to 43 are this class's own fields, in InitializeSyncMembers order. Smoothness has
	// no index because it is stored inside SpecularColor. Any index outside 0 to 43 throws.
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
			39 => SpecularColor, 
			40 => SpecularMap, 
			41 => SpecularMapScale, 
			42 => SpecularMapOffset, 
			43 => SpecularMapUV, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	// Parameterless factory returning a new instance.
	public static PBS_MultiUV_Specular __New()
	{
		return new PBS_MultiUV_Specular();
	}
}
