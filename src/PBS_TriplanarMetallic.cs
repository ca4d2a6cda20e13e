/*
 * Defines a triplanar PBS material that uses the metallic workflow, on top of a triplanar base
 * class. It adds Metallic, Smoothness and a metallic map, and exposes them through IPBS_Metallic.
 * GetShader picks a regular or a transparent shared shader from the base Transparent flag. Keyword
 * and property updates call the base first and then add the metallic values. When loading data
 * saved without the ColorManagement feature flag, it schedules a conversion of Metallic.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_TriplanarMetallic : PBS_TriplanarMaterial, IPBS_Metallic, IPBS_Material
{
	/// <summary>
	/// These handles are static, so every instance shares them, and each one names the shader
	/// property it writes.
	/// </summary>
	private static MaterialProperty _Metallic = "_Metallic";

	private static MaterialProperty _Glossiness = "_Glossiness";

	private static MaterialProperty _MetallicMap = "_MetallicMap";

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Metallic;

	[Range(0f, 1f, "0.##")]
	[DefaultValue(0.25f)]
	public readonly Sync<float> Smoothness;

	public readonly AssetRef<ITexture2D> MetallicMap;

	/// <summary>
	/// Cached shader references, one per variant that GetShader can return; they are not saved,
	/// copied or driven.
	/// </summary>
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparent;

	/// <summary>
	/// Each variant keeps its own reference, so switching Transparent back and forth reuses the
	/// cached shared shader instead of resolving it again.
	/// </summary>
	protected override Shader GetShader()
	{
		if (Transparent)
		{
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSTriplanarTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSTriplanar).Asset;
	}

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

	/// <summary>
	/// Because this is static, every PBS_TriplanarMetallic shares one initialization flag, separate
	/// from the flags of other material classes.
	/// </summary>
	private static bool _propertyInitializationState { get; set; }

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
		// The base writes the shared triplanar keywords first; this class only adds the
		// metallic-map keyword.
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The base properties are written first, then the three metallic-specific values.
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Older data has no ColorManagement flag, so Metallic is passed through
		// LegacyLinearFloatColorFieldAdapter in an OnLoaded callback, which acts on the loaded
		// value.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}
}
