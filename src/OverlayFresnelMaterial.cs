using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A fresnel material drawn over everything: where the surface is in front of what is already
/// drawn it takes the front colors, where it is behind it the behind colors, each blended from the
/// near color (facing the viewer) to the far color (at the edges) by the exponent.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public partial class OverlayFresnelMaterial : SingleShaderMaterialProvider
{
	public readonly Sync<colorX> FrontNearColor;

	public readonly Sync<colorX> FrontFarColor;

	public readonly Sync<colorX> BehindNearColor;

	public readonly Sync<colorX> BehindFarColor;

	[Range(0.1f, 10f, "0.00")]
	public readonly Sync<float> Exponent;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _FrontNearColor = new MaterialProperty("_FrontNearColor");

	private static MaterialProperty _FrontFarColor = new MaterialProperty("_FrontFarColor");

	private static MaterialProperty _BehindNearColor = new MaterialProperty("_BehindNearColor");

	private static MaterialProperty _BehindFarColor = new MaterialProperty("_BehindFarColor");

	private static MaterialProperty _Exp = new MaterialProperty("_Exp");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.OverlayFresnel;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		FrontNearColor.Value = colorX.Black;
		FrontFarColor.Value = colorX.White;
		SetBehindColorFromFront();
		Exponent.Value = 1f;
		BlendMode.Value = FenrefenEngine.BlendMode.Alpha;
		RenderQueue.Value = -1;
	}

	/// <summary>
	/// The behind colors become the front ones at half their alpha.
	/// </summary>
	public void SetBehindColorFromFront(float alphaFactor = 0.5f)
	{
		BehindNearColor.Value = FrontNearColor.Value.MulA(alphaFactor);
		BehindFarColor.Value = FrontFarColor.Value.MulA(alphaFactor);
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
		keywords.UpdateKeyword("_NEARTEX", NearMaterial);
		keywords.UpdateKeyword("_FARTEX", FarMaterial);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
		writer.UpdateColor(_FrontNearColor, FrontNearColor);
		writer.UpdateColor(_FrontFarColor, FrontFarColor);
		writer.UpdateColor(_BehindNearColor, BehindNearColor);
		writer.UpdateColor(_BehindFarColor, BehindFarColor);
		UpdateTextures(ref writer);
		writer.UpdateFloat(_Exp, Exponent);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
