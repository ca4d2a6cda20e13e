/*
 * Maps the overlay material's synced fields onto shader keywords and properties. OnAwake sets the
 * defaults, and UpdateKeywords toggles the blend, texture and vertex-color keywords.
 * UpdateMaterial writes the blend state, the texture, the two scale-offset pairs and the two
 * tints. Both sides share TextureScale and differ only in their offset.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// An unlit material drawn over everything: the texture times the front tint where the surface is
/// in front of what is already drawn, times the behind tint where it is behind it; each side has its
/// own texture offset.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public class OverlayUnlitMaterial : SingleShaderMaterialProvider
{
	public readonly AssetRef<ITexture2D> Texture;

	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> FrontTextureOffset;

	public readonly Sync<float2> BehindTextureOffset;

	public readonly Sync<colorX> FrontTintColor;

	public readonly Sync<colorX> BehindTintColor;

	public readonly Sync<bool> UseVertexColors;

	public readonly Sync<BlendMode> BlendMode;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _FrontTex_ST = new MaterialProperty("_FrontTex_ST");

	private static MaterialProperty _BehindTex_ST = new MaterialProperty("_BehindTex_ST");

	private static MaterialProperty _FrontColor = new MaterialProperty("_FrontColor");

	private static MaterialProperty _BehindColor = new MaterialProperty("_BehindColor");

	// Static, so every instance of this class shares one property-initialized flag rather than
	// keeping its own.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.OverlayUnlit;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		TextureScale.Value = float2.One;
		FrontTintColor.Value = colorX.White;
		// The behind tint starts at half alpha, so the hidden parts of the surface show fainter
		// than the visible ones.
		BehindTintColor.Value = colorX.White.SetA(0.5f);
		BlendMode.Value = FenrefenEngine.BlendMode.Alpha;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
		keywords.UpdateKeyword("_TEXTURE", Texture);
		keywords.UpdateKeyword("_VERTEXCOLORS", UseVertexColors);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Null is passed for depth writing, so this material has no ZWrite setting of its own.
		UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
		// The texture is written as sRGB color data, unlike the data maps that other materials
		// force to linear.
		writer.UpdateTexture(_MainTex, Texture, ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateST(_FrontTex_ST, TextureScale, FrontTextureOffset);
		writer.UpdateST(_BehindTex_ST, TextureScale, BehindTextureOffset);
		writer.UpdateColor(_FrontColor, FrontTintColor);
		writer.UpdateColor(_BehindColor, BehindTintColor);
	}
}
