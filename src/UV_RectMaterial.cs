using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A material that visualizes a rect in UV space, using one color inside the rect and another outside of it.
/// </summary>
[Category(new string[] { "Assets/Materials/Special" })]
public class UV_RectMaterial : SingleShaderMaterialProvider
{
	/// <summary>
	/// The rect to display.
	/// </summary>
	public readonly Sync<Rect> Rect;

	/// <summary>
	/// The color to display for UV space outside the rect.
	/// </summary>
	public readonly Sync<colorX> OuterColor;

	/// <summary>
	/// The color to display for UV space within the rect.
	/// </summary>
	public readonly Sync<colorX> InnerColor;

	/// <summary>
	/// When not null, only UVs within this rect will be displayed.
	/// </summary>
	public readonly Sync<Rect?> ClipRect;

	/// <summary>
	/// Choose between opaque and transparent blending modes.
	/// </summary>
	public readonly Sync<BlendMode> BlendMode;

	/// <summary>
	/// Choose between backface culling, frontface culling or rendering both sides.
	/// </summary>
	public readonly Sync<Sidedness> Sidedness;

	/// <summary>
	/// Choose to either enable, disable or allow opaque objects in this material to write to the depth buffer.<br />
	/// This setting is only relevant for the Opaque <see cref="P:FenrefenEngine.UV_RectMaterial.BlendMode" />;<br />
	/// if <see cref="P:FenrefenEngine.UV_RectMaterial.BlendMode" /> is set to Transparent, this setting is ignored.
	/// </summary>
	public readonly Sync<ZWrite> ZWrite;

	/// <summary>
	/// Controls how the depth test should deal with the current pixel.
	/// </summary>
	public readonly Sync<ZTest> ZTest;

	/// <summary>
	/// Intensity of z-axis slope-scaled depth bias.
	/// </summary>
	public readonly Sync<float> OffsetFactor;

	/// <summary>
	/// Intensity of constant depth bias.
	/// </summary>
	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// Render queue value for this material.<br />
	/// If it's set to -1, it will use the default queue offset (if specified)<br />
	/// Otherwise, it will fallback to the transparency defaults (see: <see cref="P:FenrefenEngine.UV_RectMaterial.BlendMode" />)
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static readonly MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static readonly MaterialProperty _ZTest = new MaterialProperty("_ZTest");

	private static readonly MaterialProperty _Rect = new MaterialProperty("_Rect");

	private static readonly MaterialProperty _OuterColor = new MaterialProperty("_OuterColor");

	private static readonly MaterialProperty _InnerColor = new MaterialProperty("_InnerColor");

	private static readonly MaterialProperty _ClipRect = new MaterialProperty("_ClipRect");

	private static readonly MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static readonly MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	protected override Uri ShaderURL => OfficialAssets.Shaders.UVRect;

	// Shared by every instance of this material type, since property setup is per shader rather
	// than per material.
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

	protected override bool UseLateRenderQueue => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Rect.Value = new Rect(0.25f, 0.25f, 0.5f, 0.5f);
		OuterColor.Value = colorX.Black;
		InnerColor.Value = colorX.White;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword<Rect>("RECTCLIP", ClipRect);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Culling depends on both sidedness and blend mode, so either change recomputes it. Only
		// Sidedness's flag is cleared here; BlendMode's flag stays set for UpdateBlendMode below.
		if (BlendMode.WasChanged || Sidedness.WasChanged)
		{
			Sidedness.WasChanged = false;
			writer.SetFloat(_Cull, (int)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
		}
		// Called after the culling check because it consumes the BlendMode change flag that the
		// check reads.
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		if (Rect.GetWasChangedAndClear())
		{
			// Sent as min and max corners. With the default rect (0.25, 0.25, 0.5, 0.5), that
			// gives (0.25, 0.25, 0.75, 0.75).
			writer.SetFloat4(_Rect, Rect.Value.MinMaxExtents);
		}
		if (ClipRect.GetWasChangedAndClear())
		{
			// A null ClipRect sends zeros; the RECTCLIP keyword is off in that case, so the value
			// is not used.
			writer.SetFloat4(_ClipRect, ClipRect.Value?.MinMaxExtents ?? float4.Zero);
		}
		writer.UpdateZTest(_ZTest, ZTest);
		writer.UpdateColor(_OuterColor, OuterColor);
		writer.UpdateColor(_InnerColor, InnerColor);
		writer.UpdateRenderQueue(RenderQueue);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Saves without the ColorManagement flag stored colours in the older form. Only additive
		// and multiply materials reinterpret their colours as linear, once loading has finished.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				if (this.BlendMode.Value == FenrefenEngine.BlendMode.Additive || this.BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
				{
					control.Convert<LegacyColorAsLinearAdapter, colorX>(OuterColor);
					control.Convert<LegacyColorAsLinearAdapter, colorX>(InnerColor);
				}
			});
		}
	}
}
