// Replacement for Elements.Assets' GlyphAtlas, GlyphData and GlyphPackData: glyphs of one font packed (skyline, bottom-left) into a bitmap that grows until it is first allocated.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>A glyph to pack and the pixel size its image needs.</summary>
	public readonly struct GlyphPackData
	{
		public readonly uint glyphId;

		public readonly int2 size;

		public GlyphPackData(uint glyphId, int2 size)
		{
			this.glyphId = glyphId;
			this.size = size;
		}
	}

	/// <summary>Where a glyph's image lies in an atlas.</summary>
	public class GlyphData
	{
		public readonly uint glyphId;

		/// <summary>The glyph's pixels in the atlas (y up, as the bitmap's rows are stored).</summary>
		public readonly Rect region;

		/// <summary>Whether the image lies turned a quarter counterclockwise.</summary>
		public readonly bool rotated;

		public GlyphData(uint glyphId, Rect region, bool rotated)
		{
			this.glyphId = glyphId;
			this.region = region;
			this.rotated = rotated;
		}
	}

	/// <summary>
	/// An atlas of glyph images of one font. Glyphs are packed first (the atlas grows while it has
	/// no bitmap, up to its largest size), then the bitmap is allocated and the glyphs drawn into
	/// their regions.
	/// </summary>
	public class GlyphAtlas : IDisposable
	{
		private readonly ConcurrentDictionary<uint, GlyphData> _glyphs = new ConcurrentDictionary<uint, GlyphData>();

		/// <summary>The free space's upper outline: segments (x, top y, width) left to right.</summary>
		private List<int3> _skyline = new List<int3>();

		private readonly IBackingBufferAllocator _allocator;

		public FontX Font { get; }

		public GlyphRenderMethod RenderMethod { get; }

		/// <summary>Empty pixels kept around each glyph image.</summary>
		public int Padding { get; }

		public int PixelRange { get; }

		public int MaxSize { get; }

		/// <summary>The size the glyphs are packed into (the bitmap's size once allocated).</summary>
		public int2 CurrentPackSize { get; private set; }

		public Bitmap2D Atlas { get; private set; }

		public bool BitmapAllocated => Atlas != null;

		public int GlyphCount => _glyphs.Count;

		public GlyphAtlas(FontX font, GlyphRenderMethod renderMethod, IBackingBufferAllocator allocator, int padding, int pixelRange, int initialSize, int maxSize)
		{
			Font = font;
			RenderMethod = renderMethod;
			_allocator = allocator;
			Padding = Math.Max(0, padding);
			PixelRange = pixelRange;
			MaxSize = Math.Max(1, maxSize);
			int size = Math.Clamp(initialSize, 1, MaxSize);
			CurrentPackSize = new int2(size, size);
			_skyline.Add(new int3(0, 0, size));
		}

		/// <summary>
		/// Pixels kept between a glyph's box and the edge of its image: a distance field needs half
		/// its range to fall off; coverage and images need none.
		/// </summary>
		public static int GlyphBorder(GlyphRenderMethod renderMethod, int pixelRange)
		{
			return renderMethod == GlyphRenderMethod.MSDF ? Math.Max(1, (pixelRange + 1) / 2) : 0;
		}

		/// <summary>
		/// The atlas pixels a glyph needs: an outline glyph's box at glyphEmSize pixels per em, or an
		/// image glyph at its own resolution (its longer side at most maxFixedSize), plus on each side
		/// the border the render method keeps.
		/// </summary>
		public static int2 ComputeGlyphSize(in GlyphMetrics metrics, int2? resolution, GlyphRenderMethod renderMethod, int pixelRange, int glyphEmSize, int maxFixedSize)
		{
			float2 pixels;
			if (resolution.HasValue)
			{
				int2 res = resolution.Value;
				float scale = MathF.Min(1f, maxFixedSize / (float)Math.Max(1, Math.Max(res.x, res.y)));
				pixels = new float2(res.x * scale, res.y * scale);
			}
			else
			{
				pixels = new float2(metrics.width, metrics.height) * glyphEmSize;
			}
			int border = GlyphBorder(renderMethod, pixelRange);
			return new int2((int)MathF.Ceiling(pixels.x) + border * 2, (int)MathF.Ceiling(pixels.y) + border * 2);
		}

		public bool HasGlyphData(uint glyphId) => _glyphs.ContainsKey(glyphId);

		/// <summary>The glyph's place, null when it is not in this atlas.</summary>
		public GlyphData GetGlyphData(uint glyphId) => _glyphs.TryGetValue(glyphId, out GlyphData data) ? data : null;

		/// <summary>
		/// Packs the glyphs from startIndex on, in order, and returns the index of the first that
		/// did not fit (the count when all did). Glyphs already in the atlas are skipped. Without
		/// allowPartial the atlas is left as it was unless every glyph fit, and startIndex is returned.
		/// </summary>
		public int Pack(List<GlyphPackData> glyphs, int startIndex, bool allowPartial)
		{
			List<int3> skyline = new List<int3>(_skyline);
			int2 packSize = CurrentPackSize;
			List<uint> added = new List<uint>();
			for (int i = startIndex; i < glyphs.Count; i++)
			{
				GlyphPackData glyph = glyphs[i];
				if (_glyphs.ContainsKey(glyph.glyphId))
				{
					continue;
				}
				int2 size = MathX.Max(glyph.size, int2.Zero);
				if (size.x == 0 || size.y == 0)
				{
					_glyphs[glyph.glyphId] = new GlyphData(glyph.glyphId, new Rect(0f, 0f, size.x, size.y), false);
					added.Add(glyph.glyphId);
					continue;
				}
				int2 padded = size + Padding * 2;
				int2 position;
				while (!TryPlace(padded, out position))
				{
					if (BitmapAllocated || !Grow())
					{
						if (allowPartial)
						{
							return i;
						}
						foreach (uint id in added)
						{
							_glyphs.TryRemove(id, out _);
						}
						_skyline = skyline;
						CurrentPackSize = packSize;
						return startIndex;
					}
				}
				_glyphs[glyph.glyphId] = new GlyphData(glyph.glyphId, new Rect(position.x + Padding, position.y + Padding, size.x, size.y), false);
				added.Add(glyph.glyphId);
			}
			return glyphs.Count;
		}

		/// <summary>Doubles the shorter side (up to the largest size), extending the free space.</summary>
		private bool Grow()
		{
			int2 size = CurrentPackSize;
			if (size.x >= MaxSize && size.y >= MaxSize)
			{
				return false;
			}
			if (size.x <= size.y && size.x < MaxSize || size.y >= MaxSize)
			{
				int width = Math.Min(MaxSize, size.x * 2);
				_skyline.Add(new int3(size.x, 0, width - size.x));
				CurrentPackSize = new int2(width, size.y);
			}
			else
			{
				CurrentPackSize = new int2(size.x, Math.Min(MaxSize, size.y * 2));
			}
			return true;
		}

		/// <summary>The lowest (then leftmost) place for a rectangle on the skyline, which it then raises.</summary>
		private bool TryPlace(in int2 size, out int2 position)
		{
			int bestIndex = -1;
			int bestTop = int.MaxValue;
			int bestX = 0;
			int bestY = 0;
			for (int i = 0; i < _skyline.Count; i++)
			{
				int x = _skyline[i].x;
				if (x + size.x > CurrentPackSize.x)
				{
					break;
				}
				int y = 0;
				int remaining = size.x;
				for (int j = i; remaining > 0 && j < _skyline.Count; j++)
				{
					y = Math.Max(y, _skyline[j].y);
					remaining -= _skyline[j].z;
				}
				if (remaining > 0 || y + size.y > CurrentPackSize.y)
				{
					continue;
				}
				if (y + size.y < bestTop)
				{
					bestTop = y + size.y;
					bestIndex = i;
					bestX = x;
					bestY = y;
				}
			}
			position = new int2(bestX, bestY);
			if (bestIndex < 0)
			{
				return false;
			}
			// The new segment covers the rectangle's width; the segments under it shrink or go.
			_skyline.Insert(bestIndex, new int3(bestX, bestTop, size.x));
			int end = bestX + size.x;
			int k = bestIndex + 1;
			while (k < _skyline.Count && _skyline[k].x < end)
			{
				int3 segment = _skyline[k];
				int segmentEnd = segment.x + segment.z;
				if (segmentEnd <= end)
				{
					_skyline.RemoveAt(k);
					continue;
				}
				_skyline[k] = new int3(end, segment.y, segmentEnd - end);
				break;
			}
			// Neighbours of the same height merge, so the skyline stays short.
			for (int m = _skyline.Count - 1; m > 0; m--)
			{
				if (_skyline[m - 1].y == _skyline[m].y)
				{
					_skyline[m - 1] = new int3(_skyline[m - 1].x, _skyline[m - 1].y, _skyline[m - 1].z + _skyline[m].z);
					_skyline.RemoveAt(m);
				}
			}
			return true;
		}

		/// <summary>
		/// Allocates the bitmap at the pack size, all transparent. Distance fields are linear data;
		/// coverage and images are sRGB colors.
		/// </summary>
		public void AllocateBitmap(bool mipMaps)
		{
			ColorProfile profile = RenderMethod == GlyphRenderMethod.MSDF ? ColorProfile.Linear : ColorProfile.sRGB;
			Bitmap2D atlas = new Bitmap2D(CurrentPackSize.x, CurrentPackSize.y, TextureFormat.RGBA32, mipMaps, profile, flipY: true, allocator: _allocator);
			atlas.RawData.Clear();
			Atlas = atlas;
		}

		/// <summary>Copies a glyph's image from another atlas (scaled by nearest pixel when the sizes differ).</summary>
		public void CopyGlyphBitmapFrom(GlyphData target, GlyphAtlas source, GlyphData sourceData)
		{
			GlyphTarget to = ToTarget(Atlas, target);
			GlyphTarget from = ToTarget(source.Atlas, sourceData);
			int2 toSize = to.LocalSize;
			int2 fromSize = from.LocalSize;
			if (fromSize.x == 0 || fromSize.y == 0)
			{
				return;
			}
			for (int y = 0; y < toSize.y; y++)
			{
				int sy = Math.Min(fromSize.y - 1, y * fromSize.y / Math.Max(1, toSize.y));
				for (int x = 0; x < toSize.x; x++)
				{
					int sx = Math.Min(fromSize.x - 1, x * fromSize.x / Math.Max(1, toSize.x));
					to.Write(x, y, from.Read(sx, sy));
				}
			}
		}

		private static GlyphTarget ToTarget(Bitmap2D bitmap, GlyphData data)
		{
			IntRect region = new IntRect((int)MathF.Round(data.region.x), (int)MathF.Round(data.region.y), (int)MathF.Round(data.region.width), (int)MathF.Round(data.region.height));
			return new GlyphTarget(bitmap, region, data.rotated, 0, default);
		}

		/// <summary>
		/// The glyph's quad in em units (its box widened by the border the image keeps) and the atlas
		/// UVs of the quad's corners: bottom left, bottom right, top right, top left.
		/// </summary>
		public Rect GetGlyphQuad(GlyphData data, in GlyphMetrics metrics, Span<float2> uvs)
		{
			int border = GlyphBorder(RenderMethod, PixelRange);
			int2 local = data.rotated ? new int2((int)data.region.height, (int)data.region.width) : new int2((int)data.region.width, (int)data.region.height);
			float2 scale = new float2(metrics.width > 0f ? MathF.Max(0f, local.x - 2 * border) / metrics.width : 1f,
				metrics.height > 0f ? MathF.Max(0f, local.y - 2 * border) / metrics.height : 1f);
			scale = new float2(scale.x > 0f ? scale.x : 1f, scale.y > 0f ? scale.y : 1f);
			Rect quad = new Rect(metrics.bearingX - border / scale.x, metrics.bearingY - metrics.height - border / scale.y, local.x / scale.x, local.y / scale.y);
			float2 size = (float2)CurrentPackSize;
			float2 min = data.region.ExtentMin / size;
			float2 max = data.region.ExtentMax / size;
			if (data.rotated)
			{
				uvs[0] = new float2(max.x, min.y);
				uvs[1] = max;
				uvs[2] = new float2(min.x, max.y);
				uvs[3] = min;
			}
			else
			{
				uvs[0] = min;
				uvs[1] = new float2(max.x, min.y);
				uvs[2] = max;
				uvs[3] = new float2(min.x, max.y);
			}
			return quad;
		}

		public void Dispose()
		{
			Atlas?.Buffer?.Dispose();
			Atlas = null;
			_glyphs.Clear();
		}
	}
}
