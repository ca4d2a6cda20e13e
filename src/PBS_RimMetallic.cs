/*
 * Configures a rim-lit PBS material that adds metallic and smoothness values and an optional
 * metallic texture to the shared rim material settings. GetShader picks one of three shader
 * variants from the Transparent and ForceZWrite flags and caches each in its own non-saved asset
 * reference. UpdateKeywords and UpdateMaterial push this class's values to the renderer after the
 * base class writes its own. GetSyncMember exposes every synced field by a fixed index that
 * continues the base class numbering.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_RimMetallic : PBS_RimMaterial
{
	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic;

	[Range(0f, 1f, "0.##")]
	[DefaultValue(0.25f)]
	public Sync<float> Smoothness;

	public AssetRef<ITexture2D> MetallicMap;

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

	/// <summary>
	/// Property handles are static, so one instance per class serves every material of this type.
	/// </summary>
	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	/// <summary>
	/// Static, so the initialized flag is shared by all PBS_RimMetallic instances rather than kept
	/// per material.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// Transparent with ForceZWrite uses the z-write variant, Transparent alone the transparent
	/// one, and otherwise the regular one; ForceZWrite is ignored when Transparent is false.
	/// </summary>
	protected override Shader GetShader()
	{
		if (Transparent.Value)
		{
			if (ForceZWrite.Value)
			{
				return EnsureSharedShader(_zwrite, OfficialAssets.Shaders.PBSRimTransparentZWrite).Asset;
			}
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSRimTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSRim).Asset;
	}

	/// <summary>
	/// Reads and writes the static flag above, so setting it on one instance affects every instance
	/// of this class.
	/// </summary>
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
		// The _METALLICMAP shader keyword is driven by the MetallicMap reference.
		keywords.UpdateKeyword<ITexture2D>("_METALLICMAP", MetallicMap);
	}

	/// <summary>
	/// The base material properties are written first, then this class's values.
	/// </summary>
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		// Smoothness is written to the shader's _Glossiness property.
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data loaded without a ColorManagement feature flag has its Metallic value converted
		// through the legacy linear adapter once loading completes.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}

	/// <summary>
	/// The three shader references are marked non-persistent and non-drivable at runtime, matching
	/// their attributes.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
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
		_zwrite = new AssetRef<Shader>();
		_zwrite.MarkNonPersistent();
		_zwrite.MarkNonDrivable();
	}

	/// <summary>
	/// Indices 0 to 20 are the base members and 21 to 26 this class's fields. Adding or reordering
	/// a field means renumbering these cases, and any other index throws
	/// ArgumentOutOfRangeException.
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
			return Metallic;
		case 22:
			return Smoothness;
		case 23:
			return MetallicMap;
		case 24:
			return _regular;
		case 25:
			return _transparent;
		case 26:
			return _zwrite;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
