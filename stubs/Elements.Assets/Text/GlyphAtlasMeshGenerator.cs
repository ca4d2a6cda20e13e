// Replacement for Elements.Assets' GlyphAtlasMeshGenerator (with AtlasData, AtlasSubmeshMapper and TextEditingVisuals): turns a laid out string render tree into glyph quads in a mesh, one submesh per atlas, plus selection, caret and lines in an auxiliary submesh.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Gives the submesh for an atlas's key (the key an AtlasData carries), or the auxiliary
	/// submesh (untextured shapes: selection, caret, underlines) for a null key.
	/// </summary>
	public delegate TriangleSubmesh AtlasSubmeshMapper(object key);

	/// <summary>A glyph atlas and the caller's key for it.</summary>
	public readonly struct AtlasData
	{
		public readonly GlyphAtlas atlas;

		public readonly object key;

		public AtlasData(GlyphAtlas atlas, object key)
		{
			this.atlas = atlas;
			this.key = key;
		}
	}

	/// <summary>The text editing state drawn over a text: a selection (from selectionStart to the caret) and the caret.</summary>
	public struct TextEditingVisuals
	{
		/// <summary>Where the selection starts (a string index); negative for none.</summary>
		public int selectionStart;

		public colorX selectionColor;

		/// <summary>The caret's string index; negative for none.</summary>
		public int caretPosition;

		public colorX caretColor;
	}

	public static class GlyphAtlasMeshGenerator
	{
		/// <summary>How far italic glyphs lean: x moves this much per unit of height.</summary>
		private const float ITALIC_SLANT = 0.2f;

		/// <summary>
		/// Appends the tree's glyphs (as laid out, moved by offset) to the mesh: a quad per glyph into
		/// the submesh of the atlas holding it (glyphs of no given atlas are left out), faux bold drawn
		/// twice; selection, caret, underline and strikethrough go into the auxiliary submesh, which
		/// usingAuxiliarySubmesh tells was used.
		/// </summary>
		public static void Generate(StringRenderTree tree, in float2 offset, MeshX mesh, AtlasSubmeshMapper submeshMapper, Dictionary<FontSet, List<AtlasData>> atlases, in TextEditingVisuals textEditing, out bool usingAuxiliarySubmesh)
		{
			if (tree.Lines.Count == 0)
			{
				tree.Layout();
			}
			mesh.HasUV0s = true;
			mesh.HasColors = true;
			List<StringRenderTree.ShapedGlyph> glyphs = tree.Glyphs;
			bool hasSelection = textEditing.selectionStart >= 0 && textEditing.caretPosition >= 0 && textEditing.selectionStart != textEditing.caretPosition;
			bool hasLines = false;
			foreach (StringRenderTree.ShapedGlyph glyph in glyphs)
			{
				hasLines |= !glyph.lineBreak && (glyph.style.underline || glyph.style.strikethrough);
			}
			usingAuxiliarySubmesh = hasSelection || hasLines || textEditing.caretPosition >= 0;
			// The auxiliary submesh is asked for first, so the selection lies under the glyphs.
			TriangleSubmesh auxiliary = usingAuxiliarySubmesh ? submeshMapper(null) : null;
			Span<float2> uvs = stackalloc float2[4];
			if (hasSelection)
			{
				int from = Math.Min(textEditing.selectionStart, textEditing.caretPosition);
				int to = Math.Max(textEditing.selectionStart, textEditing.caretPosition);
				foreach (StringRenderTree.ShapedGlyph glyph in glyphs)
				{
					if (glyph.lineBreak || glyph.sourceIndex < from || glyph.sourceIndex >= to)
					{
						continue;
					}
					StringRenderTree.Line line = tree.Lines[glyph.line];
					float right = glyph.x + (glyph.metrics.advance + (glyph.style.bold ? StringRenderTree.BOLD_ADVANCE : 0f)) * glyph.size;
					AddQuad(mesh, auxiliary, new Rect(glyph.x, line.baseline + line.descent, right - glyph.x, line.ascent - line.descent), offset, 0f, 0f, textEditing.selectionColor, null);
				}
			}
			foreach (StringRenderTree.ShapedGlyph glyph in glyphs)
			{
				if (glyph.lineBreak)
				{
					continue;
				}
				colorX color = glyph.style.hasColor ? glyph.style.color : tree.Color;
				if (!glyph.metrics.IsEmpty && TryFindAtlas(atlases, glyph, out AtlasData atlas, out GlyphData data))
				{
					colorX tint = glyph.font.IsGlyphTintable(glyph.glyphId) ? color : new colorX(1f, 1f, 1f, color.a);
					tint = new colorX(tint.r, tint.g, tint.b, tint.a * glyph.style.alpha, tint.profile);
					Rect quad = atlas.atlas.GetGlyphQuad(data, glyph.metrics, uvs);
					Rect placed = new Rect(glyph.x + quad.x * glyph.size, glyph.baseline + quad.y * glyph.size, quad.width * glyph.size, quad.height * glyph.size);
					float slant = glyph.style.italic ? ITALIC_SLANT : 0f;
					TriangleSubmesh submesh = submeshMapper(atlas.key);
					AddQuad(mesh, submesh, placed, offset, slant, glyph.baseline, tint, uvs);
					if (glyph.style.bold)
					{
						AddQuad(mesh, submesh, placed.Translate(new float2(StringRenderTree.BOLD_ADVANCE * 0.5f * glyph.size, 0f)), offset, slant, glyph.baseline, tint, uvs);
					}
				}
				if (glyph.style.underline || glyph.style.strikethrough)
				{
					float advance = (glyph.metrics.advance + (glyph.style.bold ? StringRenderTree.BOLD_ADVANCE : 0f)) * glyph.size;
					float thickness = 0.06f * glyph.size;
					colorX lineColor = new colorX(color.r, color.g, color.b, color.a * glyph.style.alpha, color.profile);
					if (glyph.style.underline)
					{
						AddQuad(mesh, auxiliary, new Rect(glyph.x, glyph.baseline - 0.12f * glyph.size - thickness * 0.5f, advance, thickness), offset, 0f, 0f, lineColor, null);
					}
					if (glyph.style.strikethrough)
					{
						AddQuad(mesh, auxiliary, new Rect(glyph.x, glyph.baseline + 0.28f * glyph.size - thickness * 0.5f, advance, thickness), offset, 0f, 0f, lineColor, null);
					}
				}
			}
			if (textEditing.caretPosition >= 0)
			{
				tree.GetCaret(textEditing.caretPosition, out float x, out StringRenderTree.Line line);
				float height = line.ascent - line.descent;
				float width = height * 0.06f;
				AddQuad(mesh, auxiliary, new Rect(x - width * 0.5f, line.baseline + line.descent, width, height), offset, 0f, 0f, textEditing.caretColor, null);
			}
		}

		private static bool TryFindAtlas(Dictionary<FontSet, List<AtlasData>> atlases, in StringRenderTree.ShapedGlyph glyph, out AtlasData atlas, out GlyphData data)
		{
			if (glyph.set != null && atlases.TryGetValue(glyph.set, out List<AtlasData> list))
			{
				foreach (AtlasData candidate in list)
				{
					if (candidate.atlas != null && candidate.atlas.Font == glyph.font)
					{
						data = candidate.atlas.GetGlyphData(glyph.glyphId);
						if (data != null)
						{
							atlas = candidate;
							return true;
						}
					}
				}
			}
			atlas = default;
			data = null;
			return false;
		}

		/// <summary>
		/// A quad (corners clockwise as seen with y up: bottom left, top left, top right, bottom
		/// right); slant leans it right by its height above the baseline. Without UVs it maps to 0.
		/// </summary>
		private static void AddQuad(MeshX mesh, TriangleSubmesh submesh, in Rect rect, in float2 offset, float slant, float baseline, in colorX color, Span<float2> uvs)
		{
			int first = mesh.AddVertices(4);
			float3[] positions = mesh.RawPositions;
			float2[] uv = mesh.GetRawUVs(0);
			color[] colors = mesh.RawColors;
			color c = color.ToProfile(mesh.Profile).baseColor;
			float bottomShift = (rect.y - baseline) * slant;
			float topShift = (rect.y + rect.height - baseline) * slant;
			float2 bottomLeft = rect.ExtentMin + offset;
			float2 topRight = rect.ExtentMax + offset;
			positions[first] = new float3(bottomLeft.x + bottomShift, bottomLeft.y, 0f);
			positions[first + 1] = new float3(bottomLeft.x + topShift, topRight.y, 0f);
			positions[first + 2] = new float3(topRight.x + topShift, topRight.y, 0f);
			positions[first + 3] = new float3(topRight.x + bottomShift, bottomLeft.y, 0f);
			uv[first] = uvs.IsEmpty ? float2.Zero : uvs[0];
			uv[first + 1] = uvs.IsEmpty ? float2.Zero : uvs[3];
			uv[first + 2] = uvs.IsEmpty ? float2.Zero : uvs[2];
			uv[first + 3] = uvs.IsEmpty ? float2.Zero : uvs[1];
			for (int i = 0; i < 4; i++)
			{
				colors[first + i] = c;
				if (mesh.HasNormals)
				{
					mesh.RawNormals[first + i] = new float3(0f, 0f, -1f);
				}
				if (mesh.HasTangents)
				{
					mesh.RawTangents[first + i] = new float4(1f, 0f, 0f, 1f);
				}
			}
			submesh.AddQuadAsTriangles(first, first + 1, first + 2, first + 3);
		}
	}
}
