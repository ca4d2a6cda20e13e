/*
 * Specular-workflow variant of the vertex-color PBS material. It stores smoothness in the alpha
 * channel of SpecularColor, so one synced color carries both values. Shader choice follows the
 * same AlphaHandling and Culling rules as the metallic variant, but uses the specular shaders.
 * Keyword and property updates extend the base versions with the vertex-color target and the
 * specular map.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_VertexColorSpecular : PBS_VertexColor, IPBS_Specular, IPBS_Material
{
	public enum ColorTarget
	{
		Albedo,
		Emissive,
		Specular
	}

	private static MaterialProperty _SpecularColor = "_SpecularColor";

	private static MaterialProperty _SpecularMap = "_SpecularMap";

	public readonly Sync<colorX> SpecularColor;

	public readonly AssetRef<ITexture2D> SpecularMap;

	public readonly Sync<ColorTarget> VertexColorTarget;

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

	/// <summary>
	/// Smoothness lives in SpecularColor's alpha. The setter keeps the rgb, replaces the alpha and
	/// tags the result sRGB; for example, rgb 0.2 with alpha 0.5, set to 0.8, becomes rgb 0.2 with
	/// alpha 0.8.
	/// </summary>
	public float Smoothness
	{
		get
		{
			return SpecularColor.Value.a;
		}
		set
		{
			SpecularColor.Value = new colorX(SpecularColor.Value.rgb, value, ColorProfile.sRGB);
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

	/// <summary>
	/// Routed through the public Smoothness property, so the interface and direct callers both edit
	/// the same alpha channel.
	/// </summary>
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

	/// <summary>
	/// AlphaBlend with Back culling selects PBSVertexColorTransparentSpecular, AlphaBlend with any
	/// other culling selects the dual-sided transparent specular shader, and all other alpha modes
	/// select PBSDualSidedSpecular.
	/// </summary>
	protected override Shader GetShader()
	{
		if (AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaBlend)
		{
			if (Culling.Value == FenrefenEngine.Culling.Back)
			{
				return EnsureSharedShader(_transparentFront, OfficialAssets.Shaders.PBSVertexColorTransparentSpecular).Asset;
			}
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDualSidedTransparentSpecular).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDualSidedSpecular).Asset;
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
		// The change flag is cleared here because only keywords depend on it; exactly one VCOLOR_
		// keyword stays on.
		if (VertexColorTarget.WasChanged || keywords.NeedsInitialization)
		{
			VertexColorTarget.WasChanged = false;
			keywords.SetKeyword("VCOLOR_ALBEDO", VertexColorTarget.Value == ColorTarget.Albedo);
			keywords.SetKeyword("VCOLOR_EMIT", VertexColorTarget.Value == ColorTarget.Emissive);
			keywords.SetKeyword("VCOLOR_SPECULAR", VertexColorTarget.Value == ColorTarget.Specular);
		}
		keywords.UpdateKeyword("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// The whole color is sent, so the shader receives smoothness in the alpha of
		// _SpecularColor.
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}
}
