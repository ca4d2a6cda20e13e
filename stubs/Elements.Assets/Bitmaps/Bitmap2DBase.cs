// Replacement for Elements.Assets' Bitmap2DBase: bitmaps made of 2D images (a 2D bitmap, the faces of a cubemap) with their mip sizes and byte layout.
using System;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// A bitmap of one or more 2D images of one size. Each mip level holds every image of that
	/// level, one after another.
	/// </summary>
	public abstract class Bitmap2DBase : Bitmap
	{
		/// <summary>The size of the first mip level.</summary>
		public int2 Size { get; private set; }

		/// <summary>How many images each mip level holds.</summary>
		protected virtual int ImageCount => 1;

		protected Bitmap2DBase(int width, int height)
		{
			if (width < 0 || height < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(width), $"Invalid bitmap size {width}x{height}");
			}
			Size = new int2(width, height);
		}

		protected override int LargestSide => Math.Max(Size.x, Size.y);

		public override int FirstLevelPixelCount => Size.x * Size.y * ImageCount;

		/// <summary>The size of a mip level: halved per level, at least one pixel.</summary>
		public int2 MipMapSize(int level)
		{
			if (level == 0)
			{
				return Size;
			}
			return new int2(Math.Max(1, Size.x >> level), Math.Max(1, Size.y >> level));
		}

		public override int MipLevelBytes(int level) => ImageBytes(MipMapSize(level), Format) * ImageCount;

		/// <summary>The bytes of one image of a size; block formats count whole blocks.</summary>
		public static int ImageBytes(int2 size, TextureFormat format)
		{
			if (!format.IsBlockCompressed())
			{
				return size.x * size.y * format.GetBytesPerPixel();
			}
			int2 block = BlockSize(format);
			int blockBytes = format is TextureFormat.BC1 or TextureFormat.BC4 or TextureFormat.ETC2_RGB ? 8 : 16;
			return (size.x + block.x - 1) / block.x * ((size.y + block.y - 1) / block.y) * blockBytes;
		}

		private static int2 BlockSize(TextureFormat format)
		{
			return format switch
			{
				TextureFormat.ASTC_5x5 => new int2(5, 5),
				TextureFormat.ASTC_6x6 => new int2(6, 6),
				TextureFormat.ASTC_8x8 => new int2(8, 8),
				TextureFormat.ASTC_10x10 => new int2(10, 10),
				TextureFormat.ASTC_12x12 => new int2(12, 12),
				_ => new int2(4, 4)
			};
		}

		/// <summary>The byte where a pixel of one image of a mip level starts.</summary>
		protected int PixelOffset(int x, int y, int image, int level)
		{
			int2 size = MipMapSize(level);
			if ((uint)x >= (uint)size.x || (uint)y >= (uint)size.y)
			{
				throw new ArgumentOutOfRangeException(nameof(x), $"Pixel {x}, {y} is outside of {size.x}x{size.y}");
			}
			return MipLevelOrigin(level) + image * ImageBytes(size, Format) + (y * size.x + x) * PixelBytes;
		}

		/// <summary>The colors of one image of a mip level, in linear light when asked.</summary>
		internal ColorImage ReadImage(int image, int level, bool linear)
		{
			int2 size = MipMapSize(level);
			ColorImage result = new ColorImage(size.x, size.y);
			int origin = PixelOffsetUnchecked(image, level);
			int bytes = PixelBytes;
			for (int i = 0; i < result.Pixels.Length; i++)
			{
				color c = ReadPixel(origin + i * bytes);
				result.Pixels[i] = linear ? ConvertColor(c, Profile, ColorProfile.Linear) : c;
			}
			return result;
		}

		/// <summary>Writes the colors of one image of a mip level (of its size), from linear light when asked.</summary>
		internal void WriteImage(ColorImage source, int image, int level, bool linear)
		{
			int origin = PixelOffsetUnchecked(image, level);
			int bytes = PixelBytes;
			for (int i = 0; i < source.Pixels.Length; i++)
			{
				color c = source.Pixels[i];
				WritePixel(origin + i * bytes, linear ? ConvertColor(c, ColorProfile.Linear, Profile) : c);
			}
		}

		private int PixelOffsetUnchecked(int image, int level) => MipLevelOrigin(level) + image * ImageBytes(MipMapSize(level), Format);

		/// <summary>Whether filtering should happen in linear light for this profile.</summary>
		protected bool FiltersInLinear => Profile != ColorProfile.Linear;

		public override void GenerateMipMaps()
		{
			for (int image = 0; image < ImageCount; image++)
			{
				ColorImage previous = ReadImage(image, 0, FiltersInLinear);
				for (int level = 1; level < MipMapLevels; level++)
				{
					int2 size = MipMapSize(level);
					ColorImage next = previous.Downsample(size.x, size.y);
					WriteImage(next, image, level, FiltersInLinear);
					previous = next;
				}
			}
		}
	}
}
