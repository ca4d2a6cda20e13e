// Replacement for Elements.Core: Corner, the four corners of a rectangle.
namespace Elements.Core
{
	public enum Corner
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
