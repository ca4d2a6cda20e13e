using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Projects a color and depth image (as from a depth camera) into space: each point of the
/// projection grid over the field of view is pushed along its view ray by the depth decoded from
/// the depth texture, between DepthFrom and DepthTo, and colored from the color texture. Scale and
/// offset pick each image's region of its texture (both may be one frame); the discard threshold
/// and offset tell the shader where to drop points at depth edges.
/// </summary>
[Category(new string[] { "Assets/Materials/Unlit" })]
public class DepthProjectionMaterial : SingleShaderMaterialProvider
{
	public readonly AssetRef<ITexture2D> ColorTexture;

	public readonly AssetRef<ITexture2D> DepthTexture;

	public readonly Sync<float2> ColorTextureScale;

	public readonly Sync<float2> ColorTextureOffset;

	public readonly Sync<float2> DepthTextureScale;

	public readonly Sync<float2> DepthTextureOffset;

	/// <summary>Degrees the image spans across and up.</summary>
	public readonly Sync<float2> FieldOfView;

	public readonly Sync<float> DepthFrom;

	public readonly Sync<float> DepthTo;

	public readonly Sync<DepthEncoding> DepthEncoding;

	public readonly Sync<float> DiscardThreshold;

	public readonly Sync<float> DiscardOffset;

	private static MaterialProperty _ColorTex = new MaterialProperty("_ColorTex");

	private static MaterialProperty _ColorTex_ST = new MaterialProperty("_ColorTex_ST");

	private static MaterialProperty _DepthTex = new MaterialProperty("_DepthTex");

	private static MaterialProperty _DepthTex_ST = new MaterialProperty("_DepthTex_ST");

	private static MaterialProperty _DepthFrom = new MaterialProperty("_DepthFrom");

	private static MaterialProperty _DepthTo = new MaterialProperty("_DepthTo");

	private static MaterialProperty _DiscardThreshold = new MaterialProperty("_DiscardThreshold");

	private static MaterialProperty _DiscardOffset = new MaterialProperty("_DiscardOffset");

	private static bool _propertyInitializationState;

	private bool? _rgbSpectrum;

	protected override Uri ShaderURL => OfficialAssets.Shaders._06_23_2024.DepthProjection;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ColorTextureScale.Value = float2.One;
		DepthTextureScale.Value = float2.One;
		FieldOfView.Value = new float2(60f, 45f);
		DepthTo.Value = 1f;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("DEPTH_RGB_SPECTRUM", DepthEncoding.Value == FenrefenEngine.DepthEncoding.RGBSpectrum, ref _rgbSpectrum);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateTexture(_ColorTex, ColorTexture);
		writer.UpdateST(_ColorTex_ST, ColorTextureScale, ColorTextureOffset);
		writer.UpdateTexture(_DepthTex, DepthTexture, ColorProfile.Linear);
		writer.UpdateST(_DepthTex_ST, DepthTextureScale, DepthTextureOffset);
		writer.UpdateFloat(_DepthFrom, DepthFrom);
		writer.UpdateFloat(_DepthTo, DepthTo);
		writer.UpdateFloat(_DiscardThreshold, DiscardThreshold);
		writer.UpdateFloat(_DiscardOffset, DiscardOffset);
	}
}
