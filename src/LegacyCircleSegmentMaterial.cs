/*
 * Material provider for the legacy circle segment shader, hidden from menus, which sets no
 * keywords and writes no material properties. Its properties-initialized flag is static, so every
 * instance shares it.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Data;
using Elements.Core;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.BuiltInMaterial", null)]
[Category(new string[] { "Hidden" })]
public class LegacyCircleSegmentMaterial : SingleShaderMaterialProvider
{
	private static bool _propertyInitializationState;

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

	protected override Uri ShaderURL => OfficialAssets.Shaders.LegacyCircleSegment;

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
	}
}
