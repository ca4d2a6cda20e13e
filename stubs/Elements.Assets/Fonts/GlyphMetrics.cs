// Replacement for Elements.Assets' GlyphMetrics: the size, bearings and advances of one glyph, in em units.
namespace Elements.Assets
{
	/// <summary>
	/// The metrics of one glyph in em units (1 = the font's em size), y up from the baseline.
	/// The glyph's box spans bearingX .. bearingX + width and bearingY - height .. bearingY.
	/// </summary>
	public readonly struct GlyphMetrics
	{
		public readonly uint glyphId;

		public readonly float width;

		public readonly float height;

		/// <summary>How far the pen moves right after the glyph.</summary>
		public readonly float advance;

		/// <summary>From the pen to the left edge of the glyph's box.</summary>
		public readonly float bearingX;

		/// <summary>From the baseline up to the top edge of the glyph's box.</summary>
		public readonly float bearingY;

		/// <summary>From the pen's center line to the left edge, when set vertically.</summary>
		public readonly float vertBearingX;

		/// <summary>From the pen down to the top edge, when set vertically.</summary>
		public readonly float vertBearingY;

		/// <summary>How far the pen moves down after the glyph, when set vertically.</summary>
		public readonly float vertAdvance;

		public GlyphMetrics(uint glyphId, float width, float height, float advance, float bearingX, float bearingY, float vertBearingX, float vertBearingY, float vertAdvance)
		{
			this.glyphId = glyphId;
			this.width = width;
			this.height = height;
			this.advance = advance;
			this.bearingX = bearingX;
			this.bearingY = bearingY;
			this.vertBearingX = vertBearingX;
			this.vertBearingY = vertBearingY;
			this.vertAdvance = vertAdvance;
		}

		/// <summary>Whether the glyph has no area to draw (a space, a missing glyph).</summary>
		public bool IsEmpty => width <= 0f || height <= 0f;

		public override string ToString() => $"Glyph {glyphId}: {width}x{height}, Advance {advance}, Bearing ({bearingX}; {bearingY})";
	}
}
