/*
 * Bundles layout sizes, text, button, color, sprite and font settings into one mutable object. The
 * size fields start at -1, and Width and Height read or set the min and preferred values together.
 * Clone lets a caller vary a copy without changing the original.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

public class UIStyle
{
	public float MinWidth = -1f;

	public float MinHeight = -1f;

	public float PreferredWidth = -1f;

	public float PreferredHeight = -1f;

	public float FlexibleWidth = -1f;

	public float FlexibleHeight = -1f;

	public bool ForceExpandHeight = true;

	public bool ForceExpandWidth = true;

	public float TextAutoSizeMin = 8f;

	public float TextAutoSizeMax = 40f;

	public float TextLineHeight = 0.8f;

	public Alignment ChildAlignment = Alignment.MiddleCenter;

	public Alignment TextAlignment = Alignment.MiddleCenter;

	public Alignment ButtonTextAlignment = Alignment.MiddleCenter;

	public bool SupressLayoutElement;

	public bool UseZeroMetrics;

	public colorX TextColor = colorX.Black;

	public colorX HighlightColor = colorX.Green;

	public float ButtonTextPadding;

	public IAssetProvider<Sprite> ButtonSprite;

	public colorX ButtonColor = colorX.White;

	public colorX ButtonSpriteColor = colorX.Black;

	public float ButtonIconPadding = 2f;

	public IAssetProvider<Sprite> TextFieldSprite;

	public colorX SliderFillColor = colorX.Cyan;

	public NineSliceSizing NineSliceSizing;

	public bool ButtonZWrite;

	public colorX? DisabledColor;

	public float? DisabledAlpha;

	public bool RequireLockInToPress;

	public bool PassThroughHorizontalMovement = true;

	public bool PassThroughVerticalMovement = true;

	public IAssetProvider<FontSet> Font;

	public float Width
	{
		get
		{
			// Returns the larger of the two values; for example, MinWidth 20 and PreferredWidth -1
			// give 20.
			return MathX.Max(MinWidth, PreferredWidth);
		}
		set
		{
			MinWidth = value;
			PreferredWidth = value;
		}
	}

	public float Height
	{
		get
		{
			return MathX.Max(MinHeight, PreferredHeight);
		}
		set
		{
			MinHeight = value;
			PreferredHeight = value;
		}
	}

	/// <summary>
	/// MemberwiseClone is shallow, so the copy shares the original's sprite and font provider
	/// references.
	/// </summary>
	public UIStyle Clone()
	{
		return (UIStyle)MemberwiseClone();
	}

	/// <summary>
	/// Scales both height values as they stand; a -1 default multiplied by 2 becomes -2.
	/// </summary>
	public void MultiplyHeight(float mul)
	{
		MinHeight *= mul;
		PreferredHeight *= mul;
	}

	public void MultiplyWidth(float mul)
	{
		MinWidth *= mul;
		PreferredWidth *= mul;
	}
}
