/*
 * A specular-workflow variant of the color-mask material that uses a specular color and a specular
 * map in place of the metallic inputs. It follows the same base-first order in OnAwake,
 * UpdateKeywords and UpdateMaterial. It keeps its own static initialization flag, separate from
 * the base class and from the Metallic variant.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/PBS")]
public class PBS_ColorMaskSpecular : PBS_ColorMask
{
	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	private static bool _propertyInitializationState;

	public readonly Sync<colorX> SpecularColor;

	public readonly AssetRef<ITexture2D> SpecularMap;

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

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSColorMaskSpecular;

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

	protected override void OnAwake()
	{
		base.OnAwake();
		// This runs after base.OnAwake, so the mask and emission defaults are set first. The
		// specular default is grey with RGB 0.2 and alpha 0.25.
		SpecularColor.Value = new colorX(0.2f, 0.2f, 0.2f, 0.25f);
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor(_SpecularColor, SpecularColor);
		// The specular map is read as sRGB, and an unset map has a null fallback.
		writer.UpdateTexture(_SpecularMap, SpecularMap, ColorProfile.sRGB, ColorProfileRequirement.Default, null);
	}
}
