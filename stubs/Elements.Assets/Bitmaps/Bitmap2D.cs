// Replacement for Elements.Assets' Bitmap2D: a 2D image with mip maps; pixel access, sampling, cropping, rescaling, format conversion, and loading/saving image files (through StbImageSharp / StbImageWriteSharp, see TextureDecoder and TextureEncoder).
using System;
using System.IO;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// A 2D image. Row 0 is the first row in memory; when <see cref="FlipY"/> is set the rows are
	/// stored bottom row first (the renderer's order), so files are flipped when read and written.
	/// </summary>
	public class Bitmap2D : Bitmap2DBase
	{
		/// <summary>Whether rows are stored bottom row first.</summary>
		public bool FlipY { get; private set; }

		public Bitmap2D(int width, int height, TextureFormat format, bool mipMaps = false, ColorProfile profile = ColorProfile.sRGB, bool flipY = true, string originalFormat = null, IBackingBufferAllocator allocator = null)
			: base(width, height)
		{
			FlipY = flipY;
			Initialize(format, mipMaps, profile, originalFormat, null, allocator);
		}

		/// <summary>A bitmap over pixels already in a buffer.</summary>
		public Bitmap2D(IBackingMemoryBuffer buffer, int width, int height, TextureFormat format, bool mipMaps, ColorProfile profile, bool flipY = true, string originalFormat = null)
			: base(width, height)
		{
			FlipY = flipY;
			Initialize(format, mipMaps, profile, originalFormat, buffer ?? throw new ArgumentNullException(nameof(buffer)), null);
		}

		protected override Bitmap CreateEmpty(TextureFormat format, IBackingBufferAllocator allocator) => new Bitmap2D(Size.x, Size.y, format, HasMipMaps, Profile, FlipY, OriginalFormat, allocator);

		public color GetPixel(int x, int y, int mipLevel = 0) => ReadPixel(PixelOffset(x, y, 0, mipLevel));

		public void SetPixel(int x, int y, in color c, int mipLevel = 0) => WritePixel(PixelOffset(x, y, 0, mipLevel), c);

		public color32 GetPixel32(int x, int y, int mipLevel = 0) => (color32)GetPixel(x, y, mipLevel);

		/// <summary>The pixel at x, y of the top mip level.</summary>
		public color this[int x, int y]
		{
			get => GetPixel(x, y);
			set => SetPixel(x, y, value);
		}

		public void SetPixel32(int x, int y, in color32 c, int mipLevel = 0) => SetPixel(x, y, (color)c, mipLevel);

		/// <summary>The bilinear blend of the first mip level at a point in 0..1 (clamped at the edges).</summary>
		public color SampleUV(in float2 uv)
		{
			int2 size = Size;
			float fx = uv.x * size.x - 0.5f;
			float fy = uv.y * size.y - 0.5f;
			int x0 = (int)MathF.Floor(fx);
			int y0 = (int)MathF.Floor(fy);
			float tx = fx - x0;
			float ty = fy - y0;
			int x1 = Math.Clamp(x0 + 1, 0, size.x - 1);
			int y1 = Math.Clamp(y0 + 1, 0, size.y - 1);
			x0 = Math.Clamp(x0, 0, size.x - 1);
			y0 = Math.Clamp(y0, 0, size.y - 1);
			color top = Lerp(GetPixel(x0, y0), GetPixel(x1, y0), tx);
			color bottom = Lerp(GetPixel(x0, y1), GetPixel(x1, y1), tx);
			return Lerp(top, bottom, ty);
		}

		private static color Lerp(in color a, in color b, float t) => a + (b - a) * t;

		/// <summary>
		/// Sets every pixel of the first mip level to a function of its center (in 0..1), then
		/// rebuilds the mip maps.
		/// </summary>
		public void ForEachPixelUV(Func<float2, color> function)
		{
			int2 size = Size;
			for (int y = 0; y < size.y; y++)
			{
				for (int x = 0; x < size.x; x++)
				{
					SetPixel(x, y, function(new float2((x + 0.5f) / size.x, (y + 0.5f) / size.y)));
				}
			}
			if (HasMipMaps)
			{
				GenerateMipMaps();
			}
		}

		/// <summary>A copy in another format.</summary>
		public Bitmap2D ConvertTo(TextureFormat format, IBackingBufferAllocator allocator = null) => (Bitmap2D)ConvertToBitmap(format, allocator);

		/// <summary>A copy in another format; this bitmap's buffer is released.</summary>
		public Bitmap2D ConvertToAndDispose(TextureFormat format, IBackingBufferAllocator allocator = null)
		{
			Bitmap2D result = ConvertTo(format, allocator);
			Buffer.Dispose();
			return result;
		}

		/// <summary>A copy of a rectangle of the first mip level (clamped to the image).</summary>
		public Bitmap2D Crop(int x, int y, int width, int height, IBackingBufferAllocator allocator = null)
		{
			int x0 = Math.Clamp(x, 0, Size.x);
			int y0 = Math.Clamp(y, 0, Size.y);
			int x1 = Math.Clamp(x + width, x0, Size.x);
			int y1 = Math.Clamp(y + height, y0, Size.y);
			Bitmap2D result = new Bitmap2D(x1 - x0, y1 - y0, Format, HasMipMaps, Profile, FlipY, OriginalFormat, allocator);
			int bytes = PixelBytes;
			int rowBytes = (x1 - x0) * bytes;
			for (int row = y0; row < y1; row++)
			{
				RawData.Slice(PixelOffset(x0, row, 0, 0), rowBytes).CopyTo(result.RawData.Slice((row - y0) * rowBytes, rowBytes));
			}
			if (result.HasMipMaps)
			{
				result.GenerateMipMaps();
			}
			return result;
		}

		/// <summary>
		/// A copy turned a quarter turn clockwise (toRight) or counter-clockwise, rows counted
		/// upwards; width and height swap.
		/// </summary>
		public Bitmap2D Rotate90(bool toRight, IBackingBufferAllocator allocator = null)
		{
			Bitmap2D result = new Bitmap2D(Size.y, Size.x, Format, HasMipMaps, Profile, FlipY, OriginalFormat, allocator);
			for (int y = 0; y < Size.y; y++)
			{
				for (int x = 0; x < Size.x; x++)
				{
					int2 to = toRight ? new int2(y, Size.x - 1 - x) : new int2(Size.y - 1 - y, x);
					CopyPixelTo(result, x, y, to.x, to.y);
				}
			}
			if (result.HasMipMaps)
			{
				result.GenerateMipMaps();
			}
			return result;
		}

		/// <summary>A copy turned half a turn.</summary>
		public Bitmap2D Rotate180(IBackingBufferAllocator allocator = null)
		{
			Bitmap2D result = new Bitmap2D(Size.x, Size.y, Format, HasMipMaps, Profile, FlipY, OriginalFormat, allocator);
			for (int y = 0; y < Size.y; y++)
			{
				for (int x = 0; x < Size.x; x++)
				{
					CopyPixelTo(result, x, y, Size.x - 1 - x, Size.y - 1 - y);
				}
			}
			if (result.HasMipMaps)
			{
				result.GenerateMipMaps();
			}
			return result;
		}

		private void CopyPixelTo(Bitmap2D target, int x, int y, int toX, int toY)
		{
			RawData.Slice(PixelOffset(x, y, 0, 0), PixelBytes).CopyTo(target.RawData.Slice(target.PixelOffset(toX, toY, 0, 0), PixelBytes));
		}

		/// <summary>A copy of a rectangle given in 0..1 of the image's size.</summary>
		public Bitmap2D Crop(Rect rect, IBackingBufferAllocator allocator = null)
		{
			int x0 = (int)MathF.Round(rect.x * Size.x);
			int y0 = (int)MathF.Round(rect.y * Size.y);
			int x1 = (int)MathF.Round((rect.x + rect.width) * Size.x);
			int y1 = (int)MathF.Round((rect.y + rect.height) * Size.y);
			return Crop(x0, y0, x1 - x0, y1 - y0, allocator);
		}

		/// <summary>
		/// The image scaled down (keeping its aspect) so neither side exceeds the size; this
		/// bitmap itself when it already fits.
		/// </summary>
		public Bitmap2D GetRescaled(int maxSize)
		{
			if (Size.x <= maxSize && Size.y <= maxSize)
			{
				return this;
			}
			float scale = (float)maxSize / Math.Max(Size.x, Size.y);
			return GetRescaled(new int2(Math.Max(1, (int)MathF.Round(Size.x * scale)), Math.Max(1, (int)MathF.Round(Size.y * scale))));
		}

		/// <summary>
		/// A copy at another size. sRGB: whether the numbers are gamma encoded and filtered in
		/// linear light (null: decided by the profile). hasAlpha: colors are weighted by alpha
		/// while filtering, so hidden colors don't bleed. Mip maps are kept and rebuilt.
		/// </summary>
		public Bitmap2D GetRescaled(int2 size, bool? sRGB = null, bool hasAlpha = true, Filtering filtering = Filtering.Trilinear, IBackingBufferAllocator allocator = null)
		{
			bool linear = sRGB ?? FiltersInLinear;
			ColorImage source = ReadImage(0, 0, linear);
			if (hasAlpha)
			{
				source.Premultiply();
			}
			ColorImage target = new ColorImage(size.x, size.y);
			bool shrinking = size.x < Size.x || size.y < Size.y;
			for (int y = 0; y < size.y; y++)
			{
				for (int x = 0; x < size.x; x++)
				{
					float2 uv = new float2((x + 0.5f) / size.x, (y + 0.5f) / size.y);
					target[x, y] = filtering switch
					{
						Filtering.Point => source.SamplePoint(uv),
						Filtering.Trilinear when shrinking => source.SampleArea((float)x / size.x, (float)y / size.y, (float)(x + 1) / size.x, (float)(y + 1) / size.y),
						_ => source.SampleBilinear(uv)
					};
				}
			}
			if (hasAlpha)
			{
				target.Unpremultiply();
			}
			Bitmap2D result = new Bitmap2D(size.x, size.y, Format, HasMipMaps, Profile, FlipY, OriginalFormat, allocator);
			result.WriteImage(target, 0, 0, linear);
			if (result.HasMipMaps)
			{
				result.GenerateMipMaps();
			}
			return result;
		}

		/// <summary>The smallest crop that keeps every pixel that isn't fully transparent (0x0 when there is none).</summary>
		public Bitmap2D TrimTransparent() => TrimWhere(c => c.a > 0f);

		/// <summary>The smallest crop that keeps every pixel that differs from the top left corner's color.</summary>
		public Bitmap2D TrimByCornerColor()
		{
			if (Size.x == 0 || Size.y == 0)
			{
				return Crop(0, 0, 0, 0);
			}
			color corner = GetPixel(0, 0);
			const float tolerance = 1f / 255f;
			return TrimWhere(c => MathF.Abs(c.r - corner.r) > tolerance || MathF.Abs(c.g - corner.g) > tolerance || MathF.Abs(c.b - corner.b) > tolerance || MathF.Abs(c.a - corner.a) > tolerance);
		}

		private Bitmap2D TrimWhere(Predicate<color> keep)
		{
			int minX = int.MaxValue, minY = int.MaxValue, maxX = -1, maxY = -1;
			for (int y = 0; y < Size.y; y++)
			{
				for (int x = 0; x < Size.x; x++)
				{
					if (keep(GetPixel(x, y)))
					{
						minX = Math.Min(minX, x);
						minY = Math.Min(minY, y);
						maxX = Math.Max(maxX, x);
						maxY = Math.Max(maxY, y);
					}
				}
			}
			if (maxX < 0)
			{
				return Crop(0, 0, 0, 0);
			}
			return Crop(minX, minY, maxX - minX + 1, maxY - minY + 1);
		}

		/// <summary>
		/// Blends an image over this one (stretched to this size), by the overlay's alpha, then
		/// rebuilds the mip maps.
		/// </summary>
		public void AlphaBlend(Bitmap2D overlay)
		{
			ColorImage top = overlay.ReadImage(0, 0, false);
			for (int y = 0; y < Size.y; y++)
			{
				for (int x = 0; x < Size.x; x++)
				{
					color o = ConvertColor(top.SampleBilinear(new float2((x + 0.5f) / Size.x, (y + 0.5f) / Size.y)), overlay.Profile, Profile);
					color d = GetPixel(x, y);
					float a = o.a + d.a * (1f - o.a);
					SetPixel(x, y, new color(o.r * o.a + d.r * (1f - o.a), o.g * o.a + d.g * (1f - o.a), o.b * o.a + d.b * (1f - o.a), a));
				}
			}
			if (HasMipMaps)
			{
				GenerateMipMaps();
			}
		}

		/// <summary>
		/// Recomputes the mip levels under a region of the first level only: each pixel from the 2x2
		/// pixels above it (their average, or the first of them with point filtering).
		/// </summary>
		public void GenerateMipMapForRegion(IntRect region, Filtering filtering)
		{
			int x0 = Math.Max(0, region.x);
			int y0 = Math.Max(0, region.y);
			int x1 = Math.Min(Size.x, region.x + region.width);
			int y1 = Math.Min(Size.y, region.y + region.height);
			bool linear = FiltersInLinear && filtering != Filtering.Point;
			for (int level = 1; level < MipMapLevels && x1 > x0 && y1 > y0; level++)
			{
				int2 above = MipMapSize(level - 1);
				int2 size = MipMapSize(level);
				x0 >>= 1;
				y0 >>= 1;
				x1 = Math.Min(size.x, (x1 + 1) >> 1);
				y1 = Math.Min(size.y, (y1 + 1) >> 1);
				for (int y = y0; y < y1; y++)
				{
					for (int x = x0; x < x1; x++)
					{
						int sx = Math.Min(x * 2, above.x - 1);
						int sy = Math.Min(y * 2, above.y - 1);
						if (filtering == Filtering.Point)
						{
							SetPixel(x, y, GetPixel(sx, sy, level - 1), level);
							continue;
						}
						int sx1 = Math.Min(sx + 1, above.x - 1);
						int sy1 = Math.Min(sy + 1, above.y - 1);
						color sum = Read(sx, sy, level - 1, linear) + Read(sx1, sy, level - 1, linear) + Read(sx, sy1, level - 1, linear) + Read(sx1, sy1, level - 1, linear);
						color average = sum * 0.25f;
						SetPixel(x, y, linear ? ConvertColor(average, ColorProfile.Linear, Profile) : average, level);
					}
				}
			}
		}

		private color Read(int x, int y, int level, bool linear)
		{
			color c = GetPixel(x, y, level);
			return linear ? ConvertColor(c, Profile, ColorProfile.Linear) : c;
		}

		/// <summary>Reverses the order of the rows of every mip level.</summary>
		public void FlipVertically()
		{
			for (int level = 0; level < MipMapLevels; level++)
			{
				int2 size = MipMapSize(level);
				int rowBytes = size.x * PixelBytes;
				byte[] temp = new byte[rowBytes];
				Span<byte> data = RawData.Slice(MipLevelOrigin(level));
				for (int y = 0; y < size.y / 2; y++)
				{
					Span<byte> a = data.Slice(y * rowBytes, rowBytes);
					Span<byte> b = data.Slice((size.y - 1 - y) * rowBytes, rowBytes);
					a.CopyTo(temp);
					b.CopyTo(a);
					temp.CopyTo(b);
				}
			}
		}

		/// <summary>Decodes an image file (see <see cref="TextureDecoder.Decode(string, bool?, AlphaHandling, int, float, IBackingBufferAllocator)"/>).</summary>
		public static Bitmap2D Load(string path, bool? generateMipMaps = null, AlphaHandling alphaHandling = AlphaHandling.KeepOriginal, int maxSize = int.MaxValue, float scale = 1f, IBackingBufferAllocator allocator = null)
		{
			return TextureDecoder.Decode(path, generateMipMaps, alphaHandling, maxSize, scale, allocator);
		}

		/// <summary>Decodes an image from a stream; the extension (with or without the dot) names its kind.</summary>
		public static Bitmap2D Load(Stream stream, string extension, bool? generateMipMaps = null, AlphaHandling alphaHandling = AlphaHandling.KeepOriginal, int maxSize = int.MaxValue, float scale = 1f, IBackingBufferAllocator allocator = null)
		{
			return TextureDecoder.Decode(stream, extension, generateMipMaps, alphaHandling, maxSize, scale, allocator);
		}

		private const string RawMagic = "BMP2";

		/// <summary>Writes the bitmap (every mip level, any format) in its raw file form, which the decoder reads back.</summary>
		public void SaveRaw(Stream stream) => TextureEncoder.WriteRaw(stream, RawMagic, this, Size);

		/// <summary>Reads a bitmap written by <see cref="SaveRaw(Stream)"/>.</summary>
		public static Bitmap2D LoadRaw(Stream stream, IBackingBufferAllocator allocator = null)
		{
			TextureEncoder.RawHeader header = TextureEncoder.ReadRawHeader(stream, RawMagic);
			Bitmap2D bitmap = new Bitmap2D(header.size.x, header.size.y, header.format, header.mipMaps, header.profile, true, TextureDecoder.RawMime, allocator);
			TextureEncoder.ReadRawData(stream, bitmap);
			return bitmap;
		}

		/// <summary>
		/// Writes the first mip level as an image file of the kind its extension names (png, jpg,
		/// bmp, tga, webp, exr). quality is for jpg (1..100). With convertToSupported, formats the
		/// file kind can't hold are converted (to 8 bits per channel; exr keeps them); without it they
		/// throw.
		/// </summary>
		public void Save(string path, int quality = 90, bool convertToSupported = true)
		{
			TextureEncoder.Encode(this, path, quality, convertToSupported);
		}
	}
}
