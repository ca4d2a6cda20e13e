namespace FenrefenEngine;

public partial class TextRenderer
{
	/// <summary>
	/// The rich text tags the text renderers understand.
	/// </summary>
	public static readonly string[] RichTextTags = new string[] { "b", "i", "u", "s", "color", "size", "alpha", "line-height", "nobr", "br", "sprite", "noparse" };
}
