// Part of the replacement for Elements.Assets' fonts: TrueType / OpenType (CFF) font files, read through StbTrueTypeSharp (character map, metrics, kerning, outlines).
using System;
using System.Collections.Concurrent;
using System.Text;
using Elements.Core;
using StbTrueTypeSharp;
using static StbTrueTypeSharp.StbTrueType;

namespace Elements.Assets
{
	/// <summary>
	/// A TrueType or OpenType font (the first font of a collection). Glyph ids are the font's own
	/// glyph indices.
	/// </summary>
	public sealed unsafe class TrueTypeFontSource : IFontSource
	{
		private stbtt_fontinfo _font;

		private readonly float _unitScale;

		private readonly ConcurrentDictionary<uint, GlyphOutline> _outlines = new ConcurrentDictionary<uint, GlyphOutline>();

		public string Name { get; }

		public float Ascent { get; }

		public float Descent { get; }

		public float LineGap { get; }

		public int GlyphCount => _font.numGlyphs;

		public TrueTypeFontSource(byte[] data, string fallbackName = null)
		{
			int offset;
			fixed (byte* bytes = data)
			{
				offset = stbtt_GetFontOffsetForIndex(bytes, 0);
			}
			if (offset < 0)
			{
				throw new FormatException("The data is not a TrueType or OpenType font");
			}
			_font = CreateFont(data, offset) ?? throw new FormatException("The font data could not be read");
			// Em units: one unit of the font is this fraction of its em square.
			_unitScale = stbtt_ScaleForMappingEmToPixels(_font, 1f);
			int ascent, descent, lineGap;
			stbtt_GetFontVMetrics(_font, &ascent, &descent, &lineGap);
			Ascent = ascent * _unitScale;
			Descent = descent * _unitScale;
			LineGap = lineGap * _unitScale;
			Name = ReadName(4) ?? ReadName(1) ?? fallbackName ?? "Font";
		}

		/// <summary>A name record (4 = full name, 1 = family) in Unicode, or null.</summary>
		private string ReadName(int nameId)
		{
			// Windows Unicode (3, 1, US English) first, then Unicode platform names; both UTF-16BE.
			foreach ((int platform, int encoding, int language) in new[] { (3, 1, 0x409), (0, 3, 0), (0, 4, 0) })
			{
				int length;
				sbyte* name = stbtt_GetFontNameString(_font, &length, platform, encoding, language, nameId);
				if (name != null && length > 0)
				{
					return Encoding.BigEndianUnicode.GetString((byte*)name, length);
				}
			}
			return null;
		}

		public uint GetGlyph(uint codepoint) => (uint)stbtt_FindGlyphIndex(_font, (int)codepoint);

		public bool HasGlyph(uint glyphId) => glyphId < (uint)_font.numGlyphs;

		public GlyphMetrics GetGlyphMetrics(uint glyphId)
		{
			int advance, leftBearing;
			stbtt_GetGlyphHMetrics(_font, (int)glyphId, &advance, &leftBearing);
			int x0 = 0, y0 = 0, x1 = 0, y1 = 0;
			if (stbtt_IsGlyphEmpty(_font, (int)glyphId) != 0 || stbtt_GetGlyphBox(_font, (int)glyphId, &x0, &y0, &x1, &y1) == 0)
			{
				x0 = y0 = x1 = y1 = 0;
			}
			float s = _unitScale;
			float width = (x1 - x0) * s;
			float height = (y1 - y0) * s;
			float lineHeight = Ascent - Descent;
			// No vertical metrics are read: vertical setting centers the glyph on the pen and
			// advances by the line height.
			return new GlyphMetrics(glyphId, width, height, advance * s, x0 * s, y1 * s,
				x0 * s - advance * s * 0.5f, (lineHeight - height) * 0.5f, lineHeight);
		}

		public float GetKerning(uint leftGlyph, uint rightGlyph) => stbtt_GetGlyphKernAdvance(_font, (int)leftGlyph, (int)rightGlyph) * _unitScale;

		public int2? GetDefaultGlyphResolution(uint glyphId) => null;

		public bool IsTintable(uint glyphId) => true;

		/// <summary>The glyph's outline in em units (cached).</summary>
		internal GlyphOutline GetOutline(uint glyphId) => _outlines.GetOrAdd(glyphId, ReadOutline);

		private GlyphOutline ReadOutline(uint glyphId)
		{
			GlyphOutline outline = new GlyphOutline();
			stbtt_vertex* vertices = null;
			int count = stbtt_GetGlyphShape(_font, (int)glyphId, &vertices);
			float s = _unitScale;
			for (int i = 0; i < count; i++)
			{
				stbtt_vertex v = vertices[i];
				float2 point = new float2(v.x * s, v.y * s);
				switch (v.type)
				{
					case STBTT_vmove:
						outline.MoveTo(point);
						break;
					case STBTT_vline:
						outline.LineTo(point);
						break;
					case STBTT_vcurve:
						outline.QuadTo(new float2(v.cx * s, v.cy * s), point);
						break;
					case STBTT_vcubic:
						outline.CubicTo(new float2(v.cx * s, v.cy * s), new float2(v.cx1 * s, v.cy1 * s), point);
						break;
				}
			}
			if (vertices != null)
			{
				stbtt_FreeShape(_font, vertices);
			}
			return outline;
		}

		private GlyphOutline LocalOutline(uint glyphId, in GlyphTarget target)
		{
			float2 scale = target.Scale;
			return GetOutline(glyphId).Transformed(scale, -target.Origin * scale);
		}

		public void RenderRaster(uint glyphId, GlyphTarget target) => LocalOutline(glyphId, target).RenderCoverage(target);

		public void RenderMSDF(uint glyphId, GlyphTarget target, int pixelRange) => LocalOutline(glyphId, target).RenderMSDF(target, pixelRange);

		public void Dispose()
		{
			_font?.Dispose();
			_font = null;
			_outlines.Clear();
		}
	}
}
