// Replacement for Elements.Assets' StringRenderTree: a string (plain or rich text) shaped with a list of font sets and laid out into lines (wrapping, alignment, line heights, auto-sizing).
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A string set in fonts. Shaping picks each character's glyph (the first font set and font that
	/// has it) and its metrics; layout places the glyphs into lines at a size. Coordinates are y up;
	/// the bounds rectangle (BoundsSize) has its BoundsAlignment point at the origin, and a bounds
	/// side of 0 aligns the text around the origin on that axis.
	/// </summary>
	public class StringRenderTree
	{
		/// <summary>The extra advance of faux bold glyphs, in em.</summary>
		internal const float BOLD_ADVANCE = 0.06f;

		internal struct ShapedGlyph
		{
			public int sourceIndex;
			public int sourceLength;
			public bool lineBreak;
			public bool whitespace;
			public FontSet set;
			public FontX font;
			public uint glyphId;
			public GlyphMetrics metrics;
			/// <summary>The kerning with the glyph before, in em.</summary>
			public float kerning;
			public TextStyle style;
			// Set by layout.
			public float x;
			public float baseline;
			public float size;
			public int line;
		}

		internal struct Line
		{
			public int start;
			public int end;
			public float width;
			public float height;
			public float baseline;
			public float ascent;
			public float descent;
			public bool wrapped;
		}

		private readonly List<ShapedGlyph> _glyphs = new List<ShapedGlyph>();

		private readonly List<Line> _lines = new List<Line>();

		private bool _shaped;

		private bool _laidOut;

		public string String { get; }

		public IReadOnlyList<FontSet> FontSets { get; }

		public StringContainerNode Root { get; }

		public bool RichText { get; }

		public colorX Color { get; set; } = colorX.White;

		/// <summary>The size of an em in text units.</summary>
		public float Size { get; set; } = 1f;

		/// <summary>A factor of every line's height.</summary>
		public float LineHeight { get; set; } = 1f;

		public TextHorizontalAlignment HorizontalAlignment { get; set; }

		public TextVerticalAlignment VerticalAlignment { get; set; }

		public AlignmentMode AlignmentMode { get; set; }

		/// <summary>Whether the text wraps at and aligns in its bounds.</summary>
		public bool Bounded { get; set; }

		public float2 BoundsSize { get; set; }

		public Alignment BoundsAlignment { get; set; }

		/// <summary>The scale auto-sizing applies to every size (1 = none).</summary>
		public float AutoSizeRatio { get; set; } = 1f;

		internal List<ShapedGlyph> Glyphs => _glyphs;

		internal List<Line> Lines => _lines;

		/// <param name="processRoot">Gets the root and returns the node the string's nodes go into (one of its descendants, or the root).</param>
		public StringRenderTree(string str, List<FontSet> fontSets, Func<StringContainerNode, StringContainerNode> processRoot, bool richText)
		{
			String = str ?? "";
			if (fontSets == null || fontSets.Count == 0)
			{
				throw new ArgumentException("At least one font set is needed", nameof(fontSets));
			}
			FontSets = fontSets;
			RichText = richText;
			Root = new StringContainerNode(0, null);
			StringContainerNode content = processRoot?.Invoke(Root) ?? Root;
			RichTextParser.Parse(String, content, richText);
		}

		/// <summary>
		/// Picks the glyphs of the string again (fonts may have gained glyphs); with computeAutosize the
		/// unwrapped line and word widths auto-sizing measures are computed as well.
		/// </summary>
		public void ShapeText(bool computeAutosize)
		{
			_glyphs.Clear();
			_lines.Clear();
			_laidOut = false;
			TextShaper shaper = new TextShaper(FontSets, _glyphs);
			Root.Shape(shaper);
			_shaped = true;
			if (computeAutosize)
			{
				MeasureUnwrapped(out _, out _);
			}
		}

		private void EnsureShaped()
		{
			if (!_shaped)
			{
				ShapeText(false);
			}
		}

		/// <summary>The glyphs the text uses (of every font), for pinning them in atlases.</summary>
		public HashSet<uint> ComputeGlyphSet()
		{
			EnsureShaped();
			HashSet<uint> set = new HashSet<uint>();
			foreach (ShapedGlyph glyph in _glyphs)
			{
				if (!glyph.lineBreak)
				{
					set.Add(glyph.glyphId);
				}
			}
			return set;
		}

		internal float GlyphSize(in ShapedGlyph glyph) => (glyph.style.absoluteSize ? glyph.style.size : Size * glyph.style.size) * AutoSizeRatio;

		private static float Advance(in ShapedGlyph glyph, float size) => glyph.lineBreak ? 0f : (glyph.metrics.advance + (glyph.style.bold ? BOLD_ADVANCE : 0f)) * size;

		/// <summary>The widest line when lines break only where the string breaks them.</summary>
		public float ComputeMaxLineWidth()
		{
			MeasureUnwrapped(out float line, out _);
			return line;
		}

		/// <summary>The widest run of characters between spaces and breaks.</summary>
		public float ComputeMaxWordWidth()
		{
			MeasureUnwrapped(out _, out float word);
			return word;
		}

		private void MeasureUnwrapped(out float maxLine, out float maxWord)
		{
			EnsureShaped();
			maxLine = 0f;
			maxWord = 0f;
			float pen = 0f;
			float lineWidth = 0f;
			float wordStart = 0f;
			bool lineStart = true;
			foreach (ShapedGlyph glyph in _glyphs)
			{
				if (glyph.lineBreak)
				{
					maxLine = MathF.Max(maxLine, lineWidth);
					pen = lineWidth = 0f;
					wordStart = 0f;
					lineStart = true;
					continue;
				}
				float size = GlyphSize(glyph);
				pen += lineStart ? 0f : glyph.kerning * size;
				lineStart = false;
				if (glyph.whitespace && !glyph.style.noBreak)
				{
					pen += Advance(glyph, size);
					wordStart = pen;
					continue;
				}
				pen += Advance(glyph, size);
				lineWidth = pen;
				maxWord = MathF.Max(maxWord, pen - wordStart);
			}
			maxLine = MathF.Max(maxLine, lineWidth);
		}

		/// <summary>Scales the text down (never up) so its widest unwrapped line fits the bounds' width.</summary>
		public void HorizontalAutoSize()
		{
			if (!Bounded || BoundsSize.x <= 0f)
			{
				return;
			}
			float width = ComputeMaxLineWidth();
			if (width > BoundsSize.x)
			{
				AutoSizeRatio *= BoundsSize.x / width;
			}
		}

		/// <summary>
		/// Lays out at the largest size between min and max (and no larger than now) whose lines fit
		/// the bounds' height; true when the text had to be made smaller than it is.
		/// </summary>
		public bool AutoSizeLayout(float min, float max)
		{
			Layout();
			float limit = BoundsSize.y;
			if (!Bounded || limit <= 0f || Size <= 0f || ComputeTotalLineHeight(AlignmentMode.LineHeight) <= limit + 1e-4f)
			{
				return false;
			}
			float high = MathF.Min(AutoSizeRatio, max / Size);
			float low = MathF.Min(high, min / Size);
			AutoSizeRatio = low;
			Layout();
			if (ComputeTotalLineHeight(AlignmentMode.LineHeight) > limit)
			{
				return true;
			}
			for (int i = 0; i < 12; i++)
			{
				float middle = (low + high) * 0.5f;
				AutoSizeRatio = middle;
				Layout();
				if (ComputeTotalLineHeight(AlignmentMode.LineHeight) <= limit)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			AutoSizeRatio = low;
			Layout();
			return true;
		}

		/// <summary>The height of the laid out text: of its lines, or of its drawn glyphs.</summary>
		public float ComputeTotalLineHeight(AlignmentMode mode)
		{
			if (!_laidOut)
			{
				Layout();
			}
			if (mode == AlignmentMode.Geometric && TryGetGeometricBounds(out float top, out float bottom))
			{
				return top - bottom;
			}
			float height = 0f;
			foreach (Line line in _lines)
			{
				height += line.height;
			}
			return height;
		}

		private bool TryGetGeometricBounds(out float top, out float bottom)
		{
			top = float.MinValue;
			bottom = float.MaxValue;
			foreach (ShapedGlyph glyph in _glyphs)
			{
				if (glyph.lineBreak || glyph.metrics.IsEmpty)
				{
					continue;
				}
				top = MathF.Max(top, glyph.baseline + glyph.metrics.bearingY * glyph.size);
				bottom = MathF.Min(bottom, glyph.baseline + (glyph.metrics.bearingY - glyph.metrics.height) * glyph.size);
			}
			return top >= bottom;
		}

		/// <summary>Breaks the glyphs into lines and places them.</summary>
		public void Layout()
		{
			EnsureShaped();
			_lines.Clear();
			float wrapWidth = Bounded && BoundsSize.x > 0f ? BoundsSize.x : float.PositiveInfinity;
			int lineStart = 0;
			int lastBreak = -1;
			float pen = 0f;
			for (int i = 0; i < _glyphs.Count; i++)
			{
				ShapedGlyph glyph = _glyphs[i];
				if (glyph.lineBreak)
				{
					AddLine(lineStart, i + 1, false);
					lineStart = i + 1;
					lastBreak = -1;
					pen = 0f;
					continue;
				}
				float size = GlyphSize(glyph);
				float kerning = i > lineStart ? glyph.kerning * size : 0f;
				float right = pen + kerning + MathF.Max(Advance(glyph, size), (glyph.metrics.bearingX + glyph.metrics.width) * size);
				if (!glyph.whitespace && right > wrapWidth && i > lineStart)
				{
					int breakAt = -1;
					if (lastBreak >= lineStart)
					{
						breakAt = lastBreak + 1;
					}
					else if (!glyph.style.noBreak)
					{
						breakAt = i;
					}
					if (breakAt > lineStart)
					{
						AddLine(lineStart, breakAt, true);
						lineStart = breakAt;
						lastBreak = -1;
						pen = 0f;
						for (int j = lineStart; j < i; j++)
						{
							float s = GlyphSize(_glyphs[j]);
							pen += (j > lineStart ? _glyphs[j].kerning * s : 0f) + Advance(_glyphs[j], s);
						}
						kerning = i > lineStart ? glyph.kerning * size : 0f;
					}
				}
				pen += kerning + Advance(glyph, size);
				if (glyph.whitespace && !glyph.style.noBreak)
				{
					lastBreak = i;
				}
			}
			if (lineStart < _glyphs.Count || _lines.Count == 0 || _glyphs[_glyphs.Count - 1].lineBreak)
			{
				AddLine(lineStart, _glyphs.Count, false);
			}
			Align();
			_laidOut = true;
		}

		private void AddLine(int start, int end, bool wrapped)
		{
			Line line = new Line { start = start, end = end, wrapped = wrapped };
			float pen = 0f;
			float lineHeight = 0f;
			float ascent = 0f;
			float descent = 0f;
			bool measured = false;
			for (int i = start; i < end; i++)
			{
				ShapedGlyph glyph = _glyphs[i];
				float size = GlyphSize(glyph);
				pen += i > start ? glyph.kerning * size : 0f;
				glyph.x = pen;
				glyph.size = size;
				glyph.line = _lines.Count;
				_glyphs[i] = glyph;
				pen += Advance(glyph, size);
				if (!glyph.whitespace && !glyph.lineBreak)
				{
					line.width = pen;
				}
				FontX font = glyph.font ?? FontSets[0].MainFont;
				lineHeight = MathF.Max(lineHeight, font.LineHeight * size * glyph.style.lineHeight);
				ascent = MathF.Max(ascent, font.Ascent * size);
				descent = MathF.Min(descent, font.Descent * size);
				measured = true;
			}
			if (!measured)
			{
				// An empty line (an empty string, or after a final break) is as tall as the main font.
				FontX font = FontSets[0].MainFont;
				float size = Size * AutoSizeRatio;
				lineHeight = font.LineHeight * size;
				ascent = font.Ascent * size;
				descent = font.Descent * size;
			}
			line.height = lineHeight * LineHeight;
			line.ascent = ascent;
			line.descent = descent;
			_lines.Add(line);
		}

		private void Align()
		{
			float boundsWidth = Bounded && BoundsSize.x > 0f ? BoundsSize.x : 0f;
			float boundsHeight = Bounded && BoundsSize.y > 0f ? BoundsSize.y : 0f;
			float2 anchor = TextRenderHelper.GetAnchor(BoundsAlignment);
			Rect bounds = new Rect(-boundsWidth * anchor.x, -boundsHeight * anchor.y, boundsWidth, boundsHeight);
			// Lines stack down from 0; each baseline sits in its line as the font's ascent does in its height.
			float top = 0f;
			for (int l = 0; l < _lines.Count; l++)
			{
				Line line = _lines[l];
				float fontHeight = line.ascent - line.descent;
				line.baseline = top - (fontHeight > 0f ? line.height * line.ascent / fontHeight : line.height);
				top -= line.height;
				float extra = boundsWidth - line.width;
				float offset = bounds.x;
				float spacing = 0f;
				switch (HorizontalAlignment)
				{
					case TextHorizontalAlignment.Center:
						offset += extra * 0.5f;
						break;
					case TextHorizontalAlignment.Right:
						offset += extra;
						break;
					case TextHorizontalAlignment.Justify:
						int spaces = 0;
						for (int i = line.start; i < line.end; i++)
						{
							if (_glyphs[i].whitespace && i < LastVisible(line))
							{
								spaces++;
							}
						}
						if (line.wrapped && spaces > 0 && extra > 0f)
						{
							spacing = extra / spaces;
						}
						break;
				}
				float shift = offset;
				int last = LastVisible(line);
				for (int i = line.start; i < line.end; i++)
				{
					ShapedGlyph glyph = _glyphs[i];
					glyph.x += shift;
					glyph.baseline = line.baseline;
					_glyphs[i] = glyph;
					if (glyph.whitespace && i < last)
					{
						shift += spacing;
					}
				}
				_lines[l] = line;
			}
			float blockTop = 0f;
			float blockBottom = top;
			if (AlignmentMode == AlignmentMode.Geometric && TryGetGeometricBounds(out float glyphTop, out float glyphBottom))
			{
				blockTop = glyphTop;
				blockBottom = glyphBottom;
			}
			float vertical = VerticalAlignment switch
			{
				TextVerticalAlignment.Middle => bounds.Center.y - (blockTop + blockBottom) * 0.5f,
				TextVerticalAlignment.Bottom => bounds.y - blockBottom,
				_ => bounds.y + bounds.height - blockTop
			};
			for (int l = 0; l < _lines.Count; l++)
			{
				Line line = _lines[l];
				line.baseline += vertical;
				_lines[l] = line;
			}
			for (int i = 0; i < _glyphs.Count; i++)
			{
				ShapedGlyph glyph = _glyphs[i];
				glyph.baseline += vertical;
				_glyphs[i] = glyph;
			}
		}

		private int LastVisible(in Line line)
		{
			for (int i = line.end - 1; i >= line.start; i--)
			{
				if (!_glyphs[i].whitespace && !_glyphs[i].lineBreak)
				{
					return i;
				}
			}
			return line.start - 1;
		}

		/// <summary>
		/// Where the caret stands before the character at a string index: its x, and the line's
		/// baseline, ascent and descent.
		/// </summary>
		internal void GetCaret(int index, out float x, out Line line)
		{
			if (!_laidOut)
			{
				Layout();
			}
			for (int i = 0; i < _glyphs.Count; i++)
			{
				ShapedGlyph glyph = _glyphs[i];
				if (glyph.sourceIndex >= index)
				{
					x = glyph.x;
					line = _lines[glyph.line];
					return;
				}
			}
			line = _lines[_lines.Count - 1];
			if (line.end > line.start && !_glyphs[line.end - 1].lineBreak)
			{
				ShapedGlyph lastGlyph = _glyphs[line.end - 1];
				x = lastGlyph.x + Advance(lastGlyph, lastGlyph.size);
				return;
			}
			// After a final break, or with no glyphs: the start of the last line, as it is aligned.
			float boundsWidth = Bounded && BoundsSize.x > 0f ? BoundsSize.x : 0f;
			float left = -boundsWidth * TextRenderHelper.GetAnchor(BoundsAlignment).x;
			x = HorizontalAlignment switch
			{
				TextHorizontalAlignment.Center => left + boundsWidth * 0.5f,
				TextHorizontalAlignment.Right => left + boundsWidth,
				_ => left
			};
		}

		public override string ToString() => $"StringRenderTree: \"{String}\", Size {Size}, Lines {_lines.Count}";
	}

	/// <summary>Collects the glyphs of a string render tree's nodes as they are walked.</summary>
	internal sealed class TextShaper
	{
		public TextStyle Style = TextStyle.Default;

		private readonly IReadOnlyList<FontSet> _sets;

		private readonly List<StringRenderTree.ShapedGlyph> _glyphs;

		public TextShaper(IReadOnlyList<FontSet> sets, List<StringRenderTree.ShapedGlyph> glyphs)
		{
			_sets = sets;
			_glyphs = glyphs;
		}

		public void AddCharacter(uint codepoint, int sourceIndex, int sourceLength)
		{
			if (Style.substitute != 0)
			{
				codepoint = Style.substitute;
			}
			bool tab = codepoint == '\t';
			uint lookup = tab ? ' ' : codepoint;
			FontSet set = null;
			FontX font = null;
			uint glyphId = 0;
			foreach (FontSet candidate in _sets)
			{
				if (candidate.TryGetGlyph(lookup, out font, out glyphId))
				{
					set = candidate;
					break;
				}
			}
			if (set == null)
			{
				// No font has it: the main font's missing glyph stands in.
				set = _sets[0];
				font = set.MainFont;
				glyphId = 0;
			}
			GlyphMetrics metrics = font.GetGlyphMetrics(glyphId);
			if (tab)
			{
				metrics = new GlyphMetrics(glyphId, 0f, 0f, metrics.advance * 4f, 0f, 0f, 0f, 0f, metrics.vertAdvance);
			}
			bool whitespace = codepoint < 0x10000 && char.IsWhiteSpace((char)codepoint);
			Add(sourceIndex, sourceLength, set, font, glyphId, metrics, whitespace);
		}

		public void AddNamedGlyph(string name, int sourceIndex)
		{
			foreach (FontSet set in _sets)
			{
				if (set.TryGetNamedGlyph(name, out FontX font, out uint glyphId))
				{
					Add(sourceIndex, 0, set, font, glyphId, font.GetGlyphMetrics(glyphId), false);
					return;
				}
			}
		}

		private void Add(int sourceIndex, int sourceLength, FontSet set, FontX font, uint glyphId, in GlyphMetrics metrics, bool whitespace)
		{
			float kerning = 0f;
			if (_glyphs.Count > 0)
			{
				StringRenderTree.ShapedGlyph previous = _glyphs[_glyphs.Count - 1];
				if (!previous.lineBreak && previous.font == font)
				{
					kerning = font.GetKerning(previous.glyphId, glyphId);
				}
			}
			_glyphs.Add(new StringRenderTree.ShapedGlyph
			{
				sourceIndex = sourceIndex,
				sourceLength = sourceLength,
				set = set,
				font = font,
				glyphId = glyphId,
				metrics = metrics,
				kerning = kerning,
				whitespace = whitespace,
				style = Style
			});
		}

		public void AddLineBreak(int sourceIndex)
		{
			_glyphs.Add(new StringRenderTree.ShapedGlyph
			{
				sourceIndex = sourceIndex,
				sourceLength = 1,
				lineBreak = true,
				whitespace = true,
				set = _sets[0],
				font = _sets[0].MainFont,
				style = Style
			});
		}
	}
}
