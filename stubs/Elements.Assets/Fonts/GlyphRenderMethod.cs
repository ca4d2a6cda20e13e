// Replacement for Elements.Assets' GlyphRenderMethod: how the glyphs of a font atlas are drawn.
namespace Elements.Assets
{
	public enum GlyphRenderMethod
	{
		/// <summary>Coverage bitmaps of the glyphs.</summary>
		Raster,
		/// <summary>Multi-channel signed distance fields, sharp at any scale.</summary>
		MSDF,
		/// <summary>Color images used as glyphs.</summary>
		Sprite
	}
}
