using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Performs raymarching on the fog box mesh.
/// </summary>
[Category(new string[] { "Assets/Materials/Volume" })]
public class FogBoxVolumeMaterial : SingleShaderMaterialProvider
{
#pragma warning disable CS1591

	/// <summary>
	/// Mode for accumulating fog radiance over distance.
	/// </summary>
	public enum Accumulation
	{
		/// <summary>
		/// The order and values of these members are stored in synced fields, so reordering changes
		/// saved data.
		/// </summary>
		Linear,
		Exponential,
		ExponentialSquared
	}

	/// <summary>
	/// Mode for computing the accumulation color.
	/// </summary>
	public enum Color
	{
		Constant,
		VerticalGradient
	}

	/// <summary>
	/// Mode for applying saturation to the source color.
	/// </summary>
	public enum Saturation
	{
		Unrestricted,
		SaturateAlpha,
		SaturateColor
	}
#pragma warning restore

	/// <summary>
	/// Base radiance color. Affects final fog color before decay.
	/// </summary>
	public readonly Sync<colorX> BaseColor;

	/// <summary>
	/// Radiance color for linear and exponential decay.
	/// </summary>
	public readonly Sync<colorX> AccumulationColor;

	/// <summary>
	/// Bottom color of base radiance gradient.
	/// </summary>
	public readonly Sync<colorX> AccumulationColorBottom;

	/// <summary>
	/// Top color of base radiance gradient.
	/// </summary>
	public readonly Sync<colorX> AccumulationColorTop;

	/// <summary>
	/// View distance of start of fog for linear accumulation.
	/// </summary>
	public readonly Sync<float> FogStart;

	/// <summary>
	/// View distance of end of fog for linear accumulation.
	/// </summary>
	public readonly Sync<float> FogEnd;

	/// <summary>
	/// Density coefficient for exponential and exponenial squared accumulation.
	/// </summary>
	public readonly Sync<float> FogDensity;

	/// <summary>
	/// Power exponent for color gamma curve between base and accumulation-derived radiance.
	/// </summary>
	public readonly Sync<float> GammaCurve;

	/// <summary>
	/// If true, compute fog depth from world-space distance, otherwise view-space distance.
	/// </summary>
	public readonly Sync<bool> WorldSpace;

	/// <summary>
	/// Mode to update base color.
	/// </summary>
	public readonly Sync<Color> ColorMode;

	/// <summary>
	/// Mode to enforce color saturation.
	/// </summary>
	public readonly Sync<Saturation> SaturationMode;

	/// <summary>
	/// Mode to compute source radiance for final color.
	/// </summary>
	public readonly Sync<Accumulation> AccumulationMode;

	/// <summary>
	/// Accumulation rate. Refer to comments in HLSL for specific function formulation.
	/// </summary>
	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> AccumulationRate;

	/// <summary>
	/// blendmode.
	/// </summary>
	public readonly Sync<BlendMode> BlendMode;

	/// <summary>
	/// Render queue value for this material.<br />
	/// If it's set to -1, it will use the default queue offset (if specified)<br />
	/// Otherwise, it will fallback to the transparency defaults (see: <see cref="P:FenrefenEngine.FogBoxVolumeMaterial.BlendMode" />)
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _BaseColor = new MaterialProperty("_BaseColor");

	private static MaterialProperty _AccumulationRate = new MaterialProperty("_AccumulationRate");

	private static MaterialProperty _AccumulationColor = new MaterialProperty("_AccumulationColor");

	private static MaterialProperty _AccumulationColorBottom = new MaterialProperty("_AccumulationColorBottom");

	private static MaterialProperty _AccumulationColorTop = new MaterialProperty("_AccumulationColorTop");

	private static MaterialProperty _FogStart = new MaterialProperty("_FogStart");

	private static MaterialProperty _FogEnd = new MaterialProperty("_FogEnd");

	private static MaterialProperty _FogDensity = new MaterialProperty("_FogDensity");

	private static MaterialProperty _GammaCurve = new MaterialProperty("_GammaCurve");
	// Bumped to 1 so loading can tell older saves apart and give them their former gamma.
	public override int Version => 1;

	// All three queue overrides are the same, so the blend mode never moves this material to a
	// different queue.
	protected override int? OverrideOpaqueRenderQueue => 2540;

	protected override int? OverrideCutoutRenderQueue => 2540;

	protected override int? OverrideTransparentRenderQueue => 2540;

	// Null turns off the cutout keyword, since this shader has no cutout variant.
	protected override string CutoutFlag => null;

	protected override Uri ShaderURL => OfficialAssets.Shaders.FogBoxVolume;

	protected override void OnAwake()
	{
		base.OnAwake();
		BaseColor.Value = colorX.Black;
		ColorMode.Value = Color.Constant;
		SaturationMode.Value = Saturation.SaturateAlpha;
		AccumulationMode.Value = Accumulation.Linear;
		AccumulationColor.Value = colorX.White;
		AccumulationColorBottom.Value = colorX.Red;
		AccumulationColorTop.Value = colorX.Green;
		// A very large FogEnd effectively makes linear fog never reach full density at the default
		// settings.
		FogEnd.Value = 1000000f;
		GammaCurve.Value = 1f;
		AccumulationRate.Value = 0.5f;
		BlendMode.Value = FenrefenEngine.BlendMode.Additive;
	}

	// Shared by every instance of this type, since property setup is per shader rather than per
	// material.
	private static bool _propertyInitializationState { get; set; } = false;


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
		keywords.UpdateKeyword("WORLD_SPACE", WorldSpace);
		// Each mode enables exactly one of its keywords and disables the rest, and only when the
		// mode changes.
		if (ColorMode.GetWasChangedAndClear())
		{
			keywords.SetKeyword("COLOR_CONSTANT", ColorMode.Value == Color.Constant);
			keywords.SetKeyword("COLOR_VERT_GRADIENT", ColorMode.Value == Color.VerticalGradient);
		}
		if (SaturationMode.GetWasChangedAndClear())
		{
			keywords.SetKeyword("SATURATE_ALPHA", SaturationMode.Value == Saturation.SaturateAlpha);
			keywords.SetKeyword("SATURATE_COLOR", SaturationMode.Value == Saturation.SaturateColor);
		}
		if (AccumulationMode.GetWasChangedAndClear())
		{
			keywords.SetKeyword("FOG_LINEAR", AccumulationMode.Value == Accumulation.Linear);
			keywords.SetKeyword("FOG_EXP", AccumulationMode.Value == Accumulation.Exponential);
			keywords.SetKeyword("FOG_EXP2", AccumulationMode.Value == Accumulation.ExponentialSquared);
		}
		SetBlendModeKeywords(keywords, BlendMode);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// ZWrite is not offered on this material, so none is passed.
		UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
		writer.UpdateColor(_BaseColor, BaseColor);
		writer.UpdateFloat(_AccumulationRate, AccumulationRate);
		// Only the parameters for the active mode are uploaded. Changes to the others stay flagged
		// and are sent once their mode is selected.
		switch (AccumulationMode.Value)
		{
		case Accumulation.Linear:
			writer.UpdateFloat(_FogStart, FogStart);
			writer.UpdateFloat(_FogEnd, FogEnd);
			break;
		case Accumulation.Exponential:
		case Accumulation.ExponentialSquared:
			writer.UpdateFloat(_FogDensity, FogDensity);
			break;
		}
		// Constant mode uses a single colour; the gradient mode uses the bottom and top pair
		// instead.
		if (ColorMode.Value == Color.Constant)
		{
			writer.UpdateColor(_AccumulationColor, AccumulationColor);
		}
		else
		{
			writer.UpdateColor(_AccumulationColorBottom, AccumulationColorBottom);
			writer.UpdateColor(_AccumulationColorTop, AccumulationColorTop);
		}
		writer.UpdateFloat(_GammaCurve, GammaCurve);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Deferred until loading is done so it overrides the value loaded from a version 0 save,
		// which had no stored gamma and rendered with 2.2.
		control.OnLoaded(this, delegate
		{
			if (control.GetTypeVersion(GetType()) < 1)
			{
				GammaCurve.Value = 2.2f;
			}
		});
		// Saves without the ColorManagement flag are reinterpreted as linear only for additive and
		// multiply blending. The profile is changed in place, once loading has finished, rather than
		// converted.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				if (this.BlendMode.Value == FenrefenEngine.BlendMode.Additive || this.BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
				{
					BaseColor.Value = BaseColor.Value.SetProfile(ColorProfile.Linear);
					AccumulationColor.Value = AccumulationColor.Value.SetProfile(ColorProfile.Linear);
					AccumulationColorBottom.Value = AccumulationColorBottom.Value.SetProfile(ColorProfile.Linear);
					AccumulationColorTop.Value = AccumulationColorTop.Value.SetProfile(ColorProfile.Linear);
				}
			});
		}
	}
}
