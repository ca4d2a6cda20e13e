// Part of the replacement for Elements.Assets' fonts: where a FontX takes its glyphs from (a font file, or sprite images).
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// The glyphs of one font. Glyph ids are the source's own; 0 is the missing glyph. Lengths are
	/// in em units.
	/// </summary>
	public interface IFontSource : IDisposable
	{
		string Name { get; }

		/// <summary>From the baseline up to the top of the tallest glyphs.</summary>
		float Ascent { get; }

		/// <summary>From the baseline down to the bottom of the lowest glyphs (a negative number).</summary>
		float Descent { get; }

		/// <summary>The extra gap between one line's descent and the next line's ascent.</summary>
		float LineGap { get; }

		/// <summary>The glyph of a codepoint, 0 when the font has none.</summary>
		uint GetGlyph(uint codepoint);

		/// <summary>Whether a glyph id stands for a glyph of this font.</summary>
		bool HasGlyph(uint glyphId);

		GlyphMetrics GetGlyphMetrics(uint glyphId);

		/// <summary>The extra advance between two glyphs set side by side.</summary>
		float GetKerning(uint leftGlyph, uint rightGlyph);

		/// <summary>The pixel size of a glyph that has one of its own (an image), null for outlines.</summary>
		int2? GetDefaultGlyphResolution(uint glyphId);

		/// <summary>Whether the glyph takes the text's color (outlines) or keeps its own (color images).</summary>
		bool IsTintable(uint glyphId);

		/// <summary>Draws the glyph's coverage (or image) into a region of a bitmap.</summary>
		void RenderRaster(uint glyphId, GlyphTarget target);

		/// <summary>Draws the glyph's multi-channel distance field into a region of a bitmap.</summary>
		void RenderMSDF(uint glyphId, GlyphTarget target, int pixelRange);
	}
}
