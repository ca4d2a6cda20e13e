/*
 * Metallic-workflow variant of the vertex-color PBS material. It adds Metallic, Smoothness, a
 * metallic map, and VertexColorTarget, which selects where vertex colors are applied. GetShader
 * chooses among three shared shaders from AlphaHandling and Culling. Keyword and property updates
 * extend the base versions. Data saved without the ColorManagement flag has Metallic converted
 * after loading.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_VertexColorMetallic : PBS_VertexColor, IPBS_Metallic, IPBS_Material
{
	/// <summary>
	/// Each value turns on exactly one VCOLOR_ keyword in UpdateKeywords.
	/// </summary>
	public enum ColorTarget
	{
		Albedo,
		Emissive,
		Metallic
	}

	private static MaterialProperty _Metallic = "_Metallic";

	private static MaterialProperty _Glossiness = "_Glossiness";

	private static MaterialProperty _MetallicMap = "_MetallicMap";

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Metallic;

	[Range(0f, 1f, "0.##")]
	[DefaultValue(0.25f)]
	public readonly Sync<float> Smoothness;

	public readonly AssetRef<ITexture2D> MetallicMap;

	public readonly Sync<ColorTarget> VertexColorTarget;

	/// <summary>
	/// Three cached shader references, one for each branch of GetShader; none of them are saved,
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

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparentFront;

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
	/// AlphaBlend with Back culling uses PBSVertexColorTransparent. AlphaBlend with any other
	/// culling uses the dual-sided transparent shader. Opaque and AlphaClip always use
	/// PBSDualSided, whatever the culling.
	/// </summary>
	protected override Shader GetShader()
	{
		if (AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaBlend)
		{
			if (Culling.Value == FenrefenEngine.Culling.Back)
			{
				return EnsureSharedShader(_transparentFront, OfficialAssets.Shaders.PBSVertexColorTransparent).Asset;
			}
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDualSidedTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDualSided).Asset;
	}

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
		base.UpdateKeywords(keywords);
		// Only keywords depend on VertexColorTarget, so its change flag is cleared here. Exactly
		// one of the three keywords ends up set.
		if (VertexColorTarget.WasChanged || keywords.NeedsInitialization)
		{
			VertexColorTarget.WasChanged = false;
			keywords.SetKeyword("VCOLOR_ALBEDO", VertexColorTarget.Value == ColorTarget.Albedo);
			keywords.SetKeyword("VCOLOR_EMIT", VertexColorTarget.Value == ColorTarget.Emissive);
			keywords.SetKeyword("VCOLOR_METALLIC", VertexColorTarget.Value == ColorTarget.Metallic);
		}
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// The base writes all the shared properties and the render queue before the metallic
		// values are added.
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Same legacy step as the other metallic materials: without the ColorManagement flag,
		// Metallic is converted once loading completes.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}
}
