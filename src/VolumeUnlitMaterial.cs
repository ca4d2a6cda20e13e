using System;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Additive cloud volume
/// </summary>
[Category(new string[] { "Assets/Materials/Volume" })]
[OldTypeName("FenrefenEngine.VolumeAdditiveMaterial", null)]
public class VolumeUnlitMaterial : SingleShaderMaterialProvider
{
	/// <summary>
	/// Defines a single planar clipping plane within a collection.
	/// </summary>
	public class SlicePlane : SyncObject
	{
		/// <summary>
		/// Local space normal for plane.
		/// </summary>
		public readonly Sync<float3> Normal;

		/// <summary>
		/// Signed distance offset for plane.
		/// </summary>
		public readonly Sync<float> Offset;
	}

	/// <summary>
	/// Defines a plane highlight within a collection.
	/// </summary>
	public class Highlight : SlicePlane
	{
		/// <summary>
		/// Range to apply highlight color about plane.
		/// </summary>
		public readonly Sync<float> Range;

		/// <summary>
		/// Color of highlight.
		/// </summary>
		public readonly Sync<colorX> Color;
	}

	/// <summary>
	/// Compositing behavior for volume rendering.
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>
		/// Additive compositing.
		/// </summary>
		Additive,
		/// <summary>
		/// Compositing using opaque path with accumulation threshold cutoff.
		/// </summary>
		AdditiveCutoff,
		/// <summary>
		/// Render solid surface when sampled value is above threhold (render opaque).
		/// </summary>
		HitThreshold
	}

	/// <summary>
	/// Maximum clipping (or highlighted) planes for a volume in keyword state.
	/// </summary>
	public const int MAX_MODIFIERS = 4;

	/// <summary>
	/// Rendering mode of volume.
	/// </summary>
	public readonly Sync<DisplayMode> Mode;

	/// <summary>
	/// blendmode.
	/// </summary>
	public readonly Sync<BlendMode> BlendMode;

	/// <summary>
	/// Render queue value for this material.<br />
	/// If it's set to -1, it will use the default queue offset (if specified)<br />
	/// Otherwise, it will fallback to the transparency defaults (see: <see cref="P:FenrefenEngine.VolumeUnlitMaterial.BlendMode" />)
	/// </summary>
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// Asset containing volume data.
	/// </summary>
	public readonly AssetRef<Texture3D> Volume;

	/// <summary>
	/// Volume raymarch step size.
	/// </summary>
	[Range(0.001f, 0.1f, "F3")]
	public readonly Sync<float> StepSize;

	/// <summary>
	/// Scale factor for sample data value.
	/// </summary>
	[Range(0.01f, 6f, "F2")]
	public readonly Sync<float> Gain;

	/// <summary>
	/// Exponent factor for sample data value.
	/// </summary>
	[Range(0.01f, 6f, "F2")]
	public readonly Sync<float> Exp;

	/// <summary>
	/// Accumulation cutoff for color compositing (for use with faster rendering).
	/// </summary>
	[Range(0f, 1.5f, "F2")]
	public readonly Sync<float> AccumulationCutoff;

	/// <summary>
	/// Data value threshold for HitThreshold rendering mode.
	/// </summary>
	[Range(0f, 1f, "F2")]
	public readonly Sync<float> HitThreshold;

	/// <summary>
	/// Input remap control for sampled data value (high - low).
	/// </summary>
	[Range(0f, 1f, "F2")]
	public readonly Sync<float> InputRange;

	/// <summary>
	/// Input remap control for sampled data value (former midpoint).
	/// </summary>
	[Range(0f, 1f, "F2")]
	public readonly Sync<float> InputOffset;

	/// <summary>
	/// Enable alpha channel from 3D texture in addition to red channel data.
	/// </summary>
	public readonly Sync<bool> UseAlphaChannel;

	/// <summary>
	/// List of up to <see cref="F:FenrefenEngine.VolumeUnlitMaterial.MAX_MODIFIERS" /> planes, clipping planes.
	/// </summary>
	public readonly SyncList<SlicePlane> Slices;

	/// <summary>
	/// List of up to <see cref="F:FenrefenEngine.VolumeUnlitMaterial.MAX_MODIFIERS" /> planes, highlight planes.
	/// </summary>
	public readonly SyncList<Highlight> Highlights;

	// Keyword counts from the last update; UpdateMaterial uses them so the uploaded arrays match
	// the enabled SLICEn/HIGHLIGHTn keyword.
	private int _lastSliceCount;

	private int _lastHighlightCount;

	private static MaterialProperty _Volume = new MaterialProperty("_Volume");

	private static MaterialProperty _StepSize = new MaterialProperty("_StepSize");

	private static MaterialProperty _Gain = new MaterialProperty("_Gain");

	private static MaterialProperty _Exp = new MaterialProperty("_Exp");

	private static MaterialProperty _LowClip = new MaterialProperty("_LowClip");

	private static MaterialProperty _HighClip = new MaterialProperty("_HighClip");

	private static MaterialProperty _AccumulationCutoff = new MaterialProperty("_AccumulationCutoff");

	private static MaterialProperty _HitThreshold = new MaterialProperty("_HitThreshold");

	private static MaterialProperty _SlicerNormal = new MaterialProperty("_SlicerNormal");

	private static MaterialProperty _SlicerOffset = new MaterialProperty("_SlicerOffset");

	private static MaterialProperty _HighlightNormal = new MaterialProperty("_HighlightNormal");

	private static MaterialProperty _HighlightOffset = new MaterialProperty("_HighlightOffset");

	private static MaterialProperty _HighlightRange = new MaterialProperty("_HighlightRange");

	private static MaterialProperty _HighlightColor = new MaterialProperty("_HighlightColor");

	protected override Uri ShaderURL => OfficialAssets.Shaders.VolumeUnlit;

	protected override void OnAwake()
	{
		base.OnAwake();
		StepSize.Value = 0.01f;
		Gain.Value = 1f;
		Exp.Value = 1f;
		InputRange.Value = 1f;
		InputOffset.Value = 0.5f;
		AccumulationCutoff.Value = 1f;
		HitThreshold.Value = 0.5f;
		BlendMode.Value = FenrefenEngine.BlendMode.Additive;
		RenderQueue.Value = -1;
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

	// Null: this material has no depth-write, cutout or alpha-blend properties for the base class
	// to drive.
	protected override MaterialProperty ZWriteProp => null;

	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	// Every blend mode uses queue 3000.
	protected override int? OverrideOpaqueRenderQueue => 3000;

	protected override int? OverrideCutoutRenderQueue => 3000;

	protected override int? OverrideTransparentRenderQueue => 3000;

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		// -1 matches no real count (0–4), so the next keyword pass rewrites the slice and
		// highlight keywords.
		_lastSliceCount = -1;
		_lastHighlightCount = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
		// On a fresh keyword set, the mode keywords are written even if Mode did not change.
		if (Mode.GetWasChangedAndClear() || keywords.NeedsInitialization)
		{
			keywords.SetKeyword("ADDITIVE", Mode.Value == DisplayMode.Additive);
			keywords.SetKeyword("ADDITIVE_CUTOFF", Mode.Value == DisplayMode.AdditiveCutoff);
			keywords.SetKeyword("HIT_THRESHOLD", Mode.Value == DisplayMode.HitThreshold);
		}
		keywords.UpdateKeyword("ALPHA_CHANNEL", UseAlphaChannel);
		// The list may hold more planes than the shader supports; entries after MAX_MODIFIERS (4)
		// are ignored. For example, 6 slices enable SLICE4 and upload 4 planes.
		int sliceCount = MathX.Min(Slices.Count, 4);
		int highlightCount = MathX.Min(Highlights.Count, 4);
		if (sliceCount != _lastSliceCount || keywords.NeedsInitialization)
		{
			// The previous count's keyword is cleared first so at most one SLICEn is on. With no
			// planes, none is on.
			keywords.SetKeyword("SLICE" + _lastSliceCount, false);
			if (sliceCount > 0)
			{
				keywords.SetKeyword("SLICE" + sliceCount, true);
			}
			_lastSliceCount = sliceCount;
		}
		if (highlightCount != _lastHighlightCount || keywords.NeedsInitialization)
		{
			// Same single-keyword rule as the slices, for HIGHLIGHTn.
			keywords.SetKeyword("HIGHLIGHT" + _lastHighlightCount, false);
			if (highlightCount > 0)
			{
				keywords.SetKeyword("HIGHLIGHT" + highlightCount, true);
			}
			_lastHighlightCount = highlightCount;
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
		writer.UpdateTexture(_Volume, Volume);
		writer.UpdateFloat(_StepSize, StepSize);
		writer.UpdateFloat(_Gain, Gain);
		writer.UpdateFloat(_Exp, Exp);
		// Low and high clip are computed together from both fields, so a change to either one
		// rewrites both. Offset 0.5 and range 1 give 0 to 1. Offset 0.9 and range 0.4 give 0.7 and
		// 1.1, which is clamped to 1.
		if (InputOffset.WasChanged || InputRange.WasChanged)
		{
			InputOffset.WasChanged = false;
			InputRange.WasChanged = false;
			writer.SetFloat(_LowClip, MathX.Clamp01(InputOffset - InputRange * 0.5f));
			writer.SetFloat(_HighClip, MathX.Clamp01(InputOffset + InputRange * 0.5f));
		}
		writer.UpdateFloat(_AccumulationCutoff, AccumulationCutoff);
		writer.UpdateFloat(_HitThreshold, HitThreshold);
		// Arrays are sized from the counts set in UpdateKeywords, so they match the active keyword
		// variant. Slice and highlight data are written every update, not only on change.
		if (_lastSliceCount > 0)
		{
			Span<float4> sliceNormals = writer.AllocateFloat4Array(_SlicerNormal, _lastSliceCount);
			Span<float> sliceOffsets = writer.AllocateFloatArray(_SlicerOffset, _lastSliceCount);
			for (int i = 0; i < _lastSliceCount; i++)
			{
				SlicePlane slicePlane = Slices[i];
				// The float3 normal is widened to float4 for the shader array.
				sliceNormals[i] = slicePlane.Normal.Value;
				sliceOffsets[i] = slicePlane.Offset.Value;
			}
		}
		if (_lastHighlightCount <= 0)
		{
			return;
		}
		Span<float4> highlightNormals = writer.AllocateFloat4Array(_HighlightNormal, _lastHighlightCount);
		Span<float> highlightOffsets = writer.AllocateFloatArray(_HighlightOffset, _lastHighlightCount);
		Span<float> highlightRanges = writer.AllocateFloatArray(_HighlightRange, _lastHighlightCount);
		Span<float4> highlightColors = writer.AllocateFloat4Array(_HighlightColor, _lastHighlightCount);
		for (int j = 0; j < _lastHighlightCount; j++)
		{
			Highlight highlight = Highlights[j];
			highlightNormals[j] = highlight.Normal.Value;
			highlightOffsets[j] = highlight.Offset.Value;
			highlightRanges[j] = highlight.Range.Value;
			// Highlight colours are converted by hand to the render system's profile, because they
			// bypass UpdateColor.
			highlightColors[j] = (float4)highlight.Color.Value.ToProfile(base.Engine.RenderSystem.MaterialColorProfile);
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			// Deferred until loading has finished, so the loaded highlights and blend mode are read.
			control.OnLoaded(this, delegate
			{
				foreach (Highlight highlight in Highlights)
				{
					// The blend-mode test does not depend on the highlight, so either every highlight
					// is reinterpreted as linear or none is.
					if (this.BlendMode.Value == FenrefenEngine.BlendMode.Additive || this.BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
					{
						highlight.Color.Value = highlight.Color.Value.SetProfile(ColorProfile.Linear);
					}
				}
			});
		}
	}
}
