/*
 * Configures a rim-lit PBS material for the specular workflow, adding a specular color and an
 * optional specular texture to the shared rim material settings. GetShader chooses among the
 * regular, transparent and transparent z-write specular shaders and caches each in a non-saved
 * reference. Keywords and material values are written after the base class writes its own.
 * GetSyncMember keeps a fixed index order in which this class's fields follow the base members.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_RimSpecular : PBS_RimMaterial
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

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _zwrite;

	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	/// <summary>
	/// Static flag, shared by every PBS_RimSpecular instance and separate from other material
	/// classes.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// ForceZWrite matters only when Transparent is set; otherwise the regular specular shader is
	/// used.
	/// </summary>
	protected override Shader GetShader()
	{
		if ((bool)Transparent)
		{
			if (ForceZWrite.Value)
			{
				return EnsureSharedShader(_zwrite, OfficialAssets.Shaders.PBSRimTransparentZWriteSpecular).Asset;
			}
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSRimTransparentSpecular).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSRimSpecular).Asset;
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

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		// The _SPECULARMAP keyword is driven by the SpecularMap reference.
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor(_SpecularColor, SpecularColor);
		// The specular texture is sent with the sRGB color profile.
		writer.UpdateTexture(_SpecularMap, SpecularMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	/// <summary>
	/// Shader references are marked non-persistent and non-drivable, like their attributes.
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
		_zwrite = new AssetRef<Shader>();
		_zwrite.MarkNonPersistent();
		_zwrite.MarkNonDrivable();
	}

	/// <summary>
	/// Indices 21 to 25 follow the base members 0 to 20. Any other index throws, so the count here
	/// has to stay in step with the fields.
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
			return RimColor;
		case 14:
			return RimPower;
		case 15:
			return GammaCurve;
		case 16:
			return Transparent;
		case 17:
			return ForceZWrite;
		case 18:
			return OffsetFactor;
		case 19:
			return OffsetUnits;
		case 20:
			return RenderQueue;
		case 21:
			return SpecularColor;
		case 22:
			return SpecularMap;
		case 23:
			return _regular;
		case 24:
			return _transparent;
		case 25:
			return _zwrite;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
