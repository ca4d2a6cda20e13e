// Replacement for Elements.Assets' DynamicBitmapFileFont: a font whose glyphs are images (sprites) added and removed at run time.
using System;
using System.Collections.Concurrent;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A font made of image glyphs, each with metrics of its own and optionally a codepoint.
	/// </summary>
	public sealed class DynamicBitmapFileFont : IFontSource
	{
		/// <summary>One image glyph.</summary>
		public sealed class SpriteGlyph
		{
			public readonly string File;

			public readonly GlyphMetrics Metrics;

			public readonly bool Tintable;

			public readonly Bitmap2D Bitmap;

			public SpriteGlyph(string file, GlyphMetrics metrics, bool tintable, Bitmap2D bitmap)
			{
				File = file;
				Metrics = metrics;
				Tintable = tintable;
				Bitmap = bitmap;
			}
		}

		private readonly ConcurrentDictionary<uint, SpriteGlyph> _glyphs = new ConcurrentDictionary<uint, SpriteGlyph>();

		private readonly ConcurrentDictionary<uint, uint> _codepoints = new ConcurrentDictionary<uint, uint>();

		public string Name => "Sprite Font";

		/// <summary>The highest top of the glyphs (0.8 em without glyphs).</summary>
		public float Ascent
		{
			get
			{
				float ascent = float.MinValue;
				foreach (SpriteGlyph glyph in _glyphs.Values)
				{
					ascent = MathF.Max(ascent, glyph.Metrics.bearingY);
				}
				return ascent == float.MinValue ? 0.8f : ascent;
			}
		}

		/// <summary>The lowest bottom of the glyphs, at most 0 (-0.2 em without glyphs).</summary>
		public float Descent
		{
			get
			{
				float descent = float.MaxValue;
				foreach (SpriteGlyph glyph in _glyphs.Values)
				{
					descent = MathF.Min(descent, glyph.Metrics.bearingY - glyph.Metrics.height);
				}
				return descent == float.MaxValue ? -0.2f : MathF.Min(0f, descent);
			}
		}

		public float LineGap => 0f;

		public void AddSpriteGlyph(uint glyphId, uint unicodeCodepoint, SpriteGlyph glyph)
		{
			_glyphs[glyphId] = glyph ?? throw new ArgumentNullException(nameof(glyph));
			if (unicodeCodepoint != 0)
			{
				_codepoints[unicodeCodepoint] = glyphId;
			}
		}

		public void RemoveSpriteGlyph(uint glyphId)
		{
			_glyphs.TryRemove(glyphId, out _);
			foreach (var mapping in _codepoints)
			{
				if (mapping.Value == glyphId)
				{
					_codepoints.TryRemove(mapping.Key, out _);
				}
			}
		}

		public uint GetGlyph(uint codepoint) => _codepoints.TryGetValue(codepoint, out uint glyph) ? glyph : 0u;

		public bool HasGlyph(uint glyphId) => _glyphs.ContainsKey(glyphId);

		public GlyphMetrics GetGlyphMetrics(uint glyphId) => _glyphs.TryGetValue(glyphId, out SpriteGlyph glyph) ? glyph.Metrics : default;

		public float GetKerning(uint leftGlyph, uint rightGlyph) => 0f;

		public int2? GetDefaultGlyphResolution(uint glyphId) => _glyphs.TryGetValue(glyphId, out SpriteGlyph glyph) ? glyph.Bitmap?.Size : null;

		public bool IsTintable(uint glyphId) => !_glyphs.TryGetValue(glyphId, out SpriteGlyph glyph) || glyph.Tintable;

		/// <summary>The glyph's image scaled into the target.</summary>
		public void RenderRaster(uint glyphId, GlyphTarget target)
		{
			if (!_glyphs.TryGetValue(glyphId, out SpriteGlyph glyph) || glyph.Bitmap == null)
			{
				return;
			}
			int2 size = target.LocalSize;
			int2 inner = new int2(Math.Max(1, size.x - 2 * target.border), Math.Max(1, size.y - 2 * target.border));
			Bitmap2D image = glyph.Bitmap.Size == inner ? glyph.Bitmap : glyph.Bitmap.GetRescaled(inner);
			for (int y = 0; y < size.y; y++)
			{
				for (int x = 0; x < size.x; x++)
				{
					int ix = x - target.border;
					int iy = y - target.border;
					bool inside = ix >= 0 && iy >= 0 && ix < inner.x && iy < inner.y;
					target.Write(x, y, inside ? image.GetPixel(ix, image.FlipY ? iy : inner.y - 1 - iy) : new color(0f, 0f, 0f, 0f));
				}
			}
		}

		/// <summary>Images have no outline to measure distances to, so they are drawn as they are.</summary>
		public void RenderMSDF(uint glyphId, GlyphTarget target, int pixelRange) => RenderRaster(glyphId, target);

		public void Dispose()
		{
			_glyphs.Clear();
			_codepoints.Clear();
		}
	}
}
