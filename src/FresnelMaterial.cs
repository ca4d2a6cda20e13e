/*
 * Material for the Fresnel shader, with near and far colors, optional textures, an exponent, and
 * blend, culling, depth-write and queue settings. Each texture has its own keyword. Each update
 * writes culling when the blend mode or sidedness changed, then passes the other fields to the
 * writer's update helpers.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Colors a surface by how much it faces the viewer: the near color where it faces it, the far
/// color at its edges, blended by the exponent; each color times its texture when one is set.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class FresnelMaterial : SingleShaderMaterialProvider
{
	public readonly Sync<colorX> NearColor;

	public readonly Sync<colorX> FarColor;

	public readonly AssetRef<ITexture2D> NearTexture;

	public readonly AssetRef<ITexture2D> FarTexture;

	[Range(0.1f, 10f, "0.00")]
	public readonly Sync<float> Exponent;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<Sidedness> Sidedness;

	public readonly Sync<ZWrite> ZWrite;

	// The attribute and awake both give -1.
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _NearColor = new MaterialProperty("_NearColor");

	private static MaterialProperty _FarColor = new MaterialProperty("_FarColor");

	private static MaterialProperty _NearTex = new MaterialProperty("_NearTex");

	private static MaterialProperty _FarTex = new MaterialProperty("_FarTex");

	private static MaterialProperty _Exp = new MaterialProperty("_Exp");

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	// Static, so one initialization state is shared by every instance of this material.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.Fresnel;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		NearColor.Value = colorX.Black;
		FarColor.Value = colorX.White;
		Exponent.Value = 1f;
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
		Sidedness.Value = FenrefenEngine.Sidedness.Front;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
		keywords.UpdateKeyword("_NEARTEX", NearTexture);
		keywords.UpdateKeyword("_FARTEX", FarTexture);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Culling depends on both fields because GetCulling takes the blend mode. Only Sidedness's
		// flag is cleared here; BlendMode's flag stays set for the blend update that follows.
		if (BlendMode.WasChanged || Sidedness.WasChanged)
		{
			Sidedness.WasChanged = false;
			writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
		}
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateColor(_NearColor, NearColor);
		writer.UpdateColor(_FarColor, FarColor);
		// Both textures are requested with the sRGB profile.
		writer.UpdateTexture(_NearTex, NearTexture, ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateTexture(_FarTex, FarTexture, ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateFloat(_Exp, Exponent);
	}
}
