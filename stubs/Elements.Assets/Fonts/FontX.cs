// Replacement for Elements.Assets' FontX: a loaded font (from a TrueType/OpenType file through StbTrueTypeSharp, or sprite images) with its character map, glyph names, metrics and glyph drawing.
using System;
using System.Collections.Concurrent;
using System.IO;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A font: maps characters and glyph names to glyphs, gives their metrics (in em units) and
	/// draws them into atlas bitmaps.
	/// </summary>
	public class FontX : IDisposable
	{
		private readonly ConcurrentDictionary<uint, uint> _charMapping = new ConcurrentDictionary<uint, uint>();

		private readonly ConcurrentDictionary<uint, GlyphMetrics> _metrics = new ConcurrentDictionary<uint, GlyphMetrics>();

		private readonly ConcurrentDictionary<string, uint> _glyphNames = new ConcurrentDictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);

		public IFontSource Source { get; private set; }

		public string Name => Source?.Name;

		/// <summary>From the baseline up to the top of the tallest glyphs, in em.</summary>
		public float Ascent => Source.Ascent;

		/// <summary>From the baseline down to the lowest glyphs, in em (negative).</summary>
		public float Descent => Source.Descent;

		/// <summary>The distance between the baselines of two lines, in em.</summary>
		public float LineHeight => Source.Ascent - Source.Descent + Source.LineGap;

		public FontX(IFontSource source)
		{
			Source = source ?? throw new ArgumentNullException(nameof(source));
		}

		/// <summary>Loads a font file; the extension (without the dot) names its format.</summary>
		public static FontX Load(string path, string extension = null)
		{
			extension = (extension ?? Path.GetExtension(path)).TrimStart('.').ToLowerInvariant();
			switch (extension)
			{
				case "ttf":
				case "otf":
				case "ttc":
				case "otc":
				case "":
					return new FontX(new TrueTypeFontSource(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path)));
				default:
					throw new NotSupportedException("Unsupported font format: " + extension);
			}
		}

		/// <summary>The glyph of a character (a Unicode codepoint), 0 when the font has none.</summary>
		public uint GetGlyph(uint codepoint)
		{
			IFontSource source = Source;
			return _charMapping.GetOrAdd(codepoint, c => source.GetGlyph(c));
		}

		/// <summary>Whether the font has a glyph of its own for the character.</summary>
		public bool HasCharacter(uint codepoint) => GetGlyph(codepoint) != 0;

		/// <summary>Forgets the cached glyph of a character, after the source's mapping changed.</summary>
		public void ClearCachedCharMapping(uint codepoint) => _charMapping.TryRemove(codepoint, out _);

		/// <summary>Gives a glyph a name (as used by sprite tags). An existing name is replaced only when allowed.</summary>
		public bool AssignGlyphName(string name, uint glyphId, bool allowOverride = false)
		{
			if (allowOverride)
			{
				_glyphNames[name] = glyphId;
				return true;
			}
			return _glyphNames.TryAdd(name, glyphId);
		}

		/// <summary>Removes a name, only while it still names that glyph.</summary>
		public bool RemoveGlyphName(string name, uint glyphId) => _glyphNames.TryRemove(new System.Collections.Generic.KeyValuePair<string, uint>(name, glyphId));

		public bool TryGetGlyphByName(string name, out uint glyphId) => _glyphNames.TryGetValue(name, out glyphId);

		/// <summary>The metrics of a glyph, in em units (cached, except for sprite glyphs that can change).</summary>
		public GlyphMetrics GetGlyphMetrics(uint glyphId)
		{
			IFontSource source = Source;
			if (source is DynamicBitmapFileFont)
			{
				return source.GetGlyphMetrics(glyphId);
			}
			return _metrics.GetOrAdd(glyphId, g => source.GetGlyphMetrics(g));
		}

		public float GetKerning(uint leftGlyph, uint rightGlyph) => Source.GetKerning(leftGlyph, rightGlyph);

		/// <summary>The pixel size a glyph has of its own (an image glyph), null for outline glyphs that scale freely.</summary>
		public int2? GetDefaultGlyphResolution(uint glyphId) => Source.GetDefaultGlyphResolution(glyphId);

		public bool IsGlyphTintable(uint glyphId) => Source.IsTintable(glyphId);

		/// <summary>Draws a glyph's coverage (or image) into a region of an atlas bitmap.</summary>
		public void RenderGlyphRaster(uint glyphId, Bitmap2D atlas, Rect region, bool rotated)
		{
			Source.RenderRaster(glyphId, Target(glyphId, atlas, region, rotated, GlyphAtlas.GlyphBorder(GlyphRenderMethod.Raster, 0)));
		}

		/// <summary>Draws a glyph's multi-channel signed distance field into a region of an atlas bitmap.</summary>
		public void RenderGlyphMSDF(uint glyphId, Bitmap2D atlas, Rect region, int pixelRange, bool rotated)
		{
			Source.RenderMSDF(glyphId, Target(glyphId, atlas, region, rotated, GlyphAtlas.GlyphBorder(GlyphRenderMethod.MSDF, pixelRange)), pixelRange);
		}

		private GlyphTarget Target(uint glyphId, Bitmap2D atlas, in Rect region, bool rotated, int border)
		{
			IntRect pixels = new IntRect((int)MathF.Round(region.x), (int)MathF.Round(region.y), (int)MathF.Round(region.width), (int)MathF.Round(region.height));
			return new GlyphTarget(atlas, pixels, rotated, border, GetGlyphMetrics(glyphId));
		}

		public void Dispose()
		{
			Source?.Dispose();
			_charMapping.Clear();
			_metrics.Clear();
		}

		public override string ToString() => $"FontX {Name}";
	}
}
