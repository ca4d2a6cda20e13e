// Replacement for Elements.Assets' FontSet: a main font and its fallbacks, searched in order for each character.
using System;
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>
	/// A main font followed by fallback fonts; a character takes the first font that has it.
	/// </summary>
	public class FontSet
	{
		/// <summary>The fonts in order, the main font first.</summary>
		public readonly List<FontX> Fonts = new List<FontX>();

		public FontX MainFont => Fonts[0];

		public FontSet(FontX mainFont)
		{
			Fonts.Add(mainFont ?? throw new ArgumentNullException(nameof(mainFont)));
		}

		/// <summary>The first font that has the character, and its glyph; false when none has it.</summary>
		public bool TryGetGlyph(uint codepoint, out FontX font, out uint glyphId)
		{
			foreach (FontX candidate in Fonts)
			{
				glyphId = candidate.GetGlyph(codepoint);
				if (glyphId != 0)
				{
					font = candidate;
					return true;
				}
			}
			font = null;
			glyphId = 0;
			return false;
		}

		/// <summary>The first font with a glyph of that name.</summary>
		public bool TryGetNamedGlyph(string name, out FontX font, out uint glyphId)
		{
			foreach (FontX candidate in Fonts)
			{
				if (candidate.TryGetGlyphByName(name, out glyphId))
				{
					font = candidate;
					return true;
				}
			}
			font = null;
			glyphId = 0;
			return false;
		}
	}
}
