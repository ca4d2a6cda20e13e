// Replacement for Elements.Core: Alignment, the nine anchor points of a rectangle (text and layout alignment).
namespace Elements.Core
{
	/// <summary>
	/// One of the nine points of a rectangle: a corner, the middle of a side, or the center.
	/// </summary>
	public enum Alignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
