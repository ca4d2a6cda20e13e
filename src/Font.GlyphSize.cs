using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class Font
{
	/// <summary>
	/// The atlas pixels a glyph needs at this font's settings (em size, largest image glyph size,
	/// render method and its border).
	/// </summary>
	private int2 ComputeGlyphSize(GlyphMetrics metrics, int2? resolution) =>
		GlyphAtlas.ComputeGlyphSize(metrics, resolution, RenderMethod, PixelRange, GlyphEmSize, MaxFixedSize);
}
