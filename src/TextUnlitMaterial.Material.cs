/*
 * Writes the text material's properties into the renderer's update writer, sending mostly only
 * those marked as changed.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class TextUnlitMaterial
{
	/// <summary>
	/// With AutoBackgroundColor the background is the tint made transparent, so glyph edges blend
	/// into the text's own color.
	/// </summary>
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		if (BlendMode.WasChanged || Sidedness.WasChanged)
		{
			Sidedness.WasChanged = false;
			// Culling depends on both sidedness and blend mode, so a change to either recomputes
			// it.
			writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
		}
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateTexture(_FontAtlas, FontAtlas, ColorProfile.Linear);
		if (BackgroundColor.WasChanged || AutoBackgroundColor.WasChanged || TintColor.WasChanged)
		{
			BackgroundColor.WasChanged = false;
			// TintColor's flag is left set here, so UpdateColor below still sends the tint itself.
			AutoBackgroundColor.WasChanged = false;
			// Example: a tint of opaque red with AutoBackgroundColor gives red at zero alpha.
			colorX background = AutoBackgroundColor.Value ? TintColor.Value.SetA(0f) : BackgroundColor.Value;
			writer.SetColor(_BackgroundColor, background);
		}
		writer.UpdateColor(_TintColor, TintColor);
		writer.UpdateColor(_OutlineColor, OutlineColor);
		if (PixelRange.GetWasChangedAndClear())
		{
			// The range is sent scaled by RANGE_COMPENSATION, not as entered.
			writer.SetFloat(_Range, PixelRange.Value * RANGE_COMPENSATION);
		}
		writer.UpdateFloat(_FaceDilate, FaceDilate);
		writer.UpdateFloat(_OutlineSize, OutlineThickness);
		writer.UpdateFloat(_FaceSoftness, FaceSoftness);
		writer.UpdateZTest(_ZTest, ZTest);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}
}
