// Replacement for Elements.Assets' text alignment enums (TextHorizontalAlignment, TextVerticalAlignment, AlignmentMode) and TextRenderHelper's alignment conversions.
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>Where the lines of a text sit across its bounds.</summary>
	public enum TextHorizontalAlignment
	{
		Left,
		Center,
		Right,
		/// <summary>Wrapped lines are stretched to the full width at their spaces; the last line stays left.</summary>
		Justify
	}

	/// <summary>Where the block of lines sits up and down its bounds.</summary>
	public enum TextVerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}

	/// <summary>What a text's height is measured by when it is aligned vertically.</summary>
	public enum AlignmentMode
	{
		/// <summary>The drawn glyphs: from the top of the highest to the bottom of the lowest.</summary>
		Geometric,
		/// <summary>The lines: each as tall as its line height.</summary>
		LineHeight
	}

	public static class TextRenderHelper
	{
		public static TextHorizontalAlignment GetHorizontalText(Alignment alignment)
		{
			switch (alignment)
			{
				case Alignment.TopCenter:
				case Alignment.MiddleCenter:
				case Alignment.BottomCenter:
					return TextHorizontalAlignment.Center;
				case Alignment.TopRight:
				case Alignment.MiddleRight:
				case Alignment.BottomRight:
					return TextHorizontalAlignment.Right;
				default:
					return TextHorizontalAlignment.Left;
			}
		}

		public static TextVerticalAlignment GetVerticalText(Alignment alignment)
		{
			switch (alignment)
			{
				case Alignment.MiddleLeft:
				case Alignment.MiddleCenter:
				case Alignment.MiddleRight:
					return TextVerticalAlignment.Middle;
				case Alignment.BottomLeft:
				case Alignment.BottomCenter:
				case Alignment.BottomRight:
					return TextVerticalAlignment.Bottom;
				default:
					return TextVerticalAlignment.Top;
			}
		}

		/// <summary>The alignment's point of a rectangle as 0..1 fractions of its size (y up: top is 1).</summary>
		public static float2 GetAnchor(Alignment alignment)
		{
			int index = (int)alignment;
			return new float2(index % 3 * 0.5f, 1f - index / 3 * 0.5f);
		}
	}
}
