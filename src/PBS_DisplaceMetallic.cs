/*
 * Defines the metallic variant of the displacement PBS material, adding Metallic, Smoothness and
 * MetallicMap to the fields it inherits. The explicit IPBS_Metallic members pass reads and writes
 * straight to those fields. GetShader picks an opaque or transparent shader from AlphaHandling.
 * UpdateKeywords and UpdateMaterial run the base steps first and then send this class's values to
 * the shader. GetSyncMember exposes every member at a fixed index, inherited ones first.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_DisplaceMetallic : PBS_DisplaceMaterial, IPBS_Metallic, IPBS_Material
{
	[Range(0f, 1f)]
	public Sync<float> Metallic;

	[Range(0f, 1f)]
	[DefaultValue(0.25f)]
	public Sync<float> Smoothness;

	public AssetRef<ITexture2D> MetallicMap;

	/// <summary>
	/// GetShader passes this field to EnsureSharedShader, and its attributes keep it out of saving,
	/// driving and copying.
	/// </summary>
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _transparent;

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

	protected override Shader GetShader()
	{
		// Every mode except AlphaBlend uses the regular shader through _regular, and only
		// AlphaBlend uses the transparent one through _transparent.
		if (AlphaHandling.Value != FenrefenEngine.AlphaHandling.AlphaBlend)
		{
			return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDisplace).Asset;
		}
		return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDisplaceTransparent).Asset;
	}

	/// <summary>
	/// This field is static, so one flag serves every PBS_DisplaceMetallic instance, and once it is
	/// set through PropertiesInitialized it reads the same for all of them.
	/// </summary>
	private static bool _propertyInitializationState = false;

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
	/// These shader property handles are static and shared by all instances; Smoothness is written
	/// to _Glossiness, not to a property of its own name.
	/// </summary>
	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");
	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");
	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The base values are written first, then this class's float, glossiness and texture
		// properties.
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Metallic is converted through LegacyLinearFloatColorFieldAdapter only for data loaded
		// without a ColorManagement flag, and the conversion is queued with control.OnLoaded
		// instead of being run here.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}

	protected override void InitializeSyncMembers()
	{
		// The base members are created first; the two shader references are then marked
		// non-persistent and non-drivable in code as well as by attribute.
		base.InitializeSyncMembers();
		Metallic = new Sync<float>();
		Smoothness = new Sync<float>();
		MetallicMap = new AssetRef<ITexture2D>();
		_regular = new AssetRef<Shader>();
		_regular.MarkNonPersistent();
		_regular.MarkNonDrivable();
		_transparent = new AssetRef<Shader>();
		_transparent.MarkNonPersistent();
		_transparent.MarkNonDrivable();
	}

	/// <summary>
	/// Indices 0 to 33 return inherited members and 34 to 38 the five declared here, and any other
	/// index throws ArgumentOutOfRangeException. Reordering the cases changes which member an index
	/// names.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return HighPriorityIntegration;
		case 4:
			return TextureScale;
		case 5:
			return TextureOffset;
		case 6:
			return AlbedoColor;
		case 7:
			return AlbedoTexture;
		case 8:
			return EmissiveColor;
		case 9:
			return EmissiveMap;
		case 10:
			return NormalMap;
		case 11:
			return NormalScale;
		case 12:
			return OcclusionMap;
		case 13:
			return VertexDisplaceMap;
		case 14:
			return VertexDisplaceMagnitude;
		case 15:
			return VertexDisplaceBias;
		case 16:
			return VertexDisplaceMapScale;
		case 17:
			return VertexDisplaceMapOffset;
		case 18:
			return UVDisplaceMap;
		case 19:
			return UVDisplaceMagnitude;
		case 20:
			return UVDisplaceBias;
		case 21:
			return UVDisplaceMapScale;
		case 22:
			return UVDisplaceMapOffset;
		case 23:
			return WorldspaceVertexOffsetMap;
		case 24:
			return WorldspaceOffsetMagnitude;
		case 25:
			return WorldspaceVertexOffsetMapScale;
		case 26:
			return WorldspaceVertexOffsetMapOffset;
		case 27:
			return WorldspaceOffsetPerVertex;
		case 28:
			return Culling;
		case 29:
			return AlphaHandling;
		case 30:
			return AlphaClip;
		case 31:
			return OffsetFactor;
		case 32:
			return OffsetUnits;
		case 33:
			return RenderQueue;
		case 34:
			return Metallic;
		case 35:
			return Smoothness;
		case 36:
			return MetallicMap;
		case 37:
			return _regular;
		case 38:
			return _transparent;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static PBS_DisplaceMetallic __New()
	{
		return new PBS_DisplaceMetallic();
	}
}
