/*
 * Defines the specular variant of the displacement PBS material, adding SpecularColor and
 * SpecularMap to the fields it inherits. Smoothness has no field of its own and is kept in the
 * alpha channel of SpecularColor. The explicit IPBS_Specular members pass reads and writes to
 * these fields. GetShader picks the opaque or transparent specular shader from AlphaHandling.
 * UpdateKeywords and UpdateMaterial add this class's values after the base steps.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_DisplaceSpecular : PBS_DisplaceMaterial, IPBS_Specular, IPBS_Material
{
	public Sync<colorX> SpecularColor;

	public AssetRef<ITexture2D> SpecularMap;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _transparent;

	/// <summary>
	/// Smoothness reads and writes SpecularColor's alpha and keeps its rgb. With SpecularColor
	/// (0.2, 0.3, 0.4, 0.5), Smoothness is 0.5, and setting 0.8 gives (0.2, 0.3, 0.4, 0.8). Each
	/// set replaces the whole color value.
	/// </summary>
	public float Smoothness
	{
		get
		{
			return SpecularColor.Value.a;
		}
		set
		{
			SpecularColor.Value = new colorX(SpecularColor.Value.rgb, value);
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

	protected override Shader GetShader()
	{
		// Any AlphaHandling other than AlphaBlend gets the regular specular shader through
		// _regular, and AlphaBlend gets the transparent one through _transparent.
		if (AlphaHandling.Value != FenrefenEngine.AlphaHandling.AlphaBlend)
		{
			return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDisplaceSpecular).Asset;
		}
		return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDisplaceSpecularTransparent).Asset;
	}

	/// <summary>
	/// This field is static, so it is shared by every PBS_DisplaceSpecular instance and kept apart
	/// from the flag in PBS_DisplaceMetallic.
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

	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");
	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Smoothness reaches the shader only as the alpha of _SpecularColor, since no separate
		// glossiness property is written here.
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	/// <summary>
	/// The base members are created first; the two shader references are then marked non-persistent
	/// and non-drivable to match their attributes.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SpecularColor = new Sync<colorX>();
		SpecularMap = new AssetRef<ITexture2D>();
		_regular = new AssetRef<Shader>();
		_regular.MarkNonPersistent();
		_regular.MarkNonDrivable();
		_transparent = new AssetRef<Shader>();
		_transparent.MarkNonPersistent();
		_transparent.MarkNonDrivable();
	}

	/// <summary>
	/// This follows the metallic variant's layout up to index 33. Indices 34 and 35 are
	/// SpecularColor and SpecularMap, 36 and 37 are the shader references, and any other index
	/// throws ArgumentOutOfRangeException.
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
			return SpecularColor;
		case 35:
			return SpecularMap;
		case 36:
			return _regular;
		case 37:
			return _transparent;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static PBS_DisplaceSpecular __New()
	{
		return new PBS_DisplaceSpecular();
	}
}
