using System;

namespace FenrefenEngine;

/// <summary>
/// A material that draws nothing: for renderers whose mesh is shown another way, or not at all.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class NullMaterial : SingleShaderMaterialProvider
{
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders._06_23_2024.Null;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
	}
}
