/*
 * A metallic-workflow variant of the color-mask material that adds a metallic value, smoothness
 * and a metallic map. Each override calls the base first and then appends its own keyword or
 * properties, so the shared blend and mask state is always written before these values. It keeps
 * its own static initialization flag, and it converts Metallic when legacy data is loaded.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_ColorMaskMetallic : PBS_ColorMask
{
	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	private static bool _propertyInitializationState;

	/// <summary>
	/// Metallic is bounded from zero to one and starts at zero, so the surface is fully
	/// non-metallic by default.
	/// </summary>
	[DefaultValue(0f)]
	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Metallic;

	/// <summary>
	/// The value is written to the shader property "_Glossiness", and its default of 0.25 comes
	/// from the attribute.
	/// </summary>
	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Smoothness;

	public readonly AssetRef<ITexture2D> MetallicMap;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparent;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _zwrite;

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSColorMask;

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
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		// An unset metallic map has a null fallback rather than the dark checker.
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB, ColorProfileRequirement.Default, null);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// After a load without the ColorManagement flag, Metallic is passed through
		// LegacyLinearFloatColorFieldAdapter. The base class has already queued its own
		// mask-profile callback.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}
}
