/*
 * Metallic variant of the distance-lerp material: it picks an opaque or a transparent shader from
 * the Transparent toggle. After the base class's keywords and writes, it adds a metallic value, a
 * smoothness written as the shader's glossiness, and a metallic map with its keyword. When loading
 * data saved without the ColorManagement feature flag, it converts the stored Metallic value
 * through a legacy adapter once loading finishes.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_DistanceLerpMetallic : PBS_DistanceLerpMaterial
{
	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Metallic;

	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Smoothness;

	public readonly AssetRef<ITexture2D> MetallicMap;

	/// <summary>
	/// Cached shader references that are not saved, driven or copied; GetShader passes whichever
	/// matches Transparent to EnsureSharedShader.
	/// </summary>
	[NonPersistent]
	[NonDrivable]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonPersistent]
	[NonDrivable]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparent;

	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	/// <summary>
	/// This is its own static flag, separate from the base class's, so this subclass tracks
	/// property initialization on its own.
	/// </summary>
	private static bool _propertyInitializationState;

	protected override Shader GetShader()
	{
		if (base.Transparent.Value)
		{
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDistanceLerpTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDistanceLerp).Asset;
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
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat((int)_Metallic, Metallic);
		writer.UpdateFloat((int)_Glossiness, Smoothness);
		writer.UpdateTexture((int)_MetallicMap, MetallicMap, Renderite.Shared.ColorProfile.sRGB);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only data lacking the ColorManagement flag is converted; the conversion is deferred to
		// OnLoaded so it acts on the loaded Metallic value.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}
}
