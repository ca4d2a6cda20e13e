/*
 * Unlit matcap material. OnAwake defaults the blend mode to opaque. UpdateKeywords sets the blend
 * keywords and drives _NORMALMAP from the NormalMap reference. UpdateMaterial writes the blend
 * state and render queue, then binds Matcap to _MainTex and the normal map.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Unlit" })]
public class MatcapMaterial : SingleShaderMaterialProvider
{
	public readonly AssetRef<ITexture2D> Matcap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<BlendMode> BlendMode;

	// A negative value keeps the blend mode's own queue. With the late queue enabled, an opaque
	// matcap therefore renders at 2550.
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	// Static, so the initialization state is shared by every MatcapMaterial rather than kept per
	// instance.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.Matcap;

	// Moves the default opaque and cutout queues later: 2550 and 2750 instead of 2000 and 2450.
	protected override bool UseLateRenderQueue => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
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
		SetBlendModeKeywords(keywords, BlendMode);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
		writer.UpdateTexture(_MainTex, Matcap);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
	}
}
