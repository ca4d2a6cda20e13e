/*
 * Specular variant of the distance-lerp material: it chooses the opaque or the transparent
 * specular shader from the Transparent toggle. After the base class's keywords and property
 * writes, it adds a specular color, a specular map, and the _SPECULARMAP keyword driven by that
 * map.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_DistanceLerpSpecular : PBS_DistanceLerpMaterial
{
	public readonly Sync<colorX> SpecularColor;

	public readonly AssetRef<ITexture2D> SpecularMap;

	/// <summary>
	/// Cached, non-persistent shader references, one per transparency mode, which GetShader hands
	/// to EnsureSharedShader.
	/// </summary>
	[NonPersistent]
	[NonDrivable]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonPersistent]
	[NonDrivable]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparent;

	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	/// <summary>
	/// A static flag separate from the base class's, shared by every instance of this variant.
	/// </summary>
	private static bool _propertyInitializationState;

	protected override Shader GetShader()
	{
		if ((bool)base.Transparent)
		{
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSDistanceLerpSpecularTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSDistanceLerpSpecular).Asset;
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
		keywords.UpdateKeyword("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor((int)_SpecularColor, SpecularColor);
		writer.UpdateTexture((int)_SpecularMap, SpecularMap, Renderite.Shared.ColorProfile.sRGB);
	}
}
