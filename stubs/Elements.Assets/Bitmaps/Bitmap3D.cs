// Replacement for Elements.Assets' Bitmap3D: a volume of pixels with mip maps; pixel access, conversions and its file form.
using System;
using System.IO;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// A 3D image: slices of rows, each mip level after the previous one.
	/// </summary>
	public class Bitmap3D : Bitmap
	{
		private const string Magic = "BMP3";

		/// <summary>The size of the first mip level.</summary>
		public int3 Size { get; private set; }

		public Bitmap3D(int width, int height, int depth, TextureFormat format, bool mipMaps, ColorProfile profile, string originalFormat = null, IBackingBufferAllocator allocator = null)
		{
			if (width < 0 || height < 0 || depth < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(width), $"Invalid bitmap size {width}x{height}x{depth}");
			}
			if (format.IsBlockCompressed())
			{
				throw new NotSupportedException("3D bitmaps use raw formats");
			}
			Size = new int3(width, height, depth);
			Initialize(format, mipMaps, profile, originalFormat, null, allocator);
		}

		protected override int LargestSide => Math.Max(Size.x, Math.Max(Size.y, Size.z));

		public override int FirstLevelPixelCount => Size.x * Size.y * Size.z;

		protected override Bitmap CreateEmpty(TextureFormat format, IBackingBufferAllocator allocator) => new Bitmap3D(Size.x, Size.y, Size.z, format, HasMipMaps, Profile, OriginalFormat, allocator);

		public int3 MipMapSize(int level)
		{
			if (level == 0)
			{
				return Size;
			}
			return new int3(Math.Max(1, Size.x >> level), Math.Max(1, Size.y >> level), Math.Max(1, Size.z >> level));
		}

		public override int MipLevelBytes(int level)
		{
			int3 size = MipMapSize(level);
			return size.x * size.y * size.z * Format.GetBytesPerPixel();
		}

		private int PixelOffset(int x, int y, int z, int level)
		{
			int3 size = MipMapSize(level);
			if ((uint)x >= (uint)size.x || (uint)y >= (uint)size.y || (uint)z >= (uint)size.z)
			{
				throw new ArgumentOutOfRangeException(nameof(x), $"Pixel {x}, {y}, {z} is outside of {size.x}x{size.y}x{size.z}");
			}
			return MipLevelOrigin(level) + ((z * size.y + y) * size.x + x) * PixelBytes;
		}

		public color GetPixel(int x, int y, int z, int mipLevel = 0) => ReadPixel(PixelOffset(x, y, z, mipLevel));

		public void SetPixel(int x, int y, int z, in color c, int mipLevel = 0) => WritePixel(PixelOffset(x, y, z, mipLevel), c);

		/// <summary>
		/// Sets every pixel of the first mip level to a function of its center (in 0..1), then
		/// rebuilds the mip maps.
		/// </summary>
		public void ForEachPixelUVW(Func<float3, color> function)
		{
			int3 size = Size;
			for (int z = 0; z < size.z; z++)
			{
				for (int y = 0; y < size.y; y++)
				{
					for (int x = 0; x < size.x; x++)
					{
						SetPixel(x, y, z, function(new float3((x + 0.5f) / size.x, (y + 0.5f) / size.y, (z + 0.5f) / size.z)));
					}
				}
			}
			if (HasMipMaps)
			{
				GenerateMipMaps();
			}
		}

		/// <summary>Each level after the first averages the 2x2x2 blocks of the one above, in linear light.</summary>
		public override void GenerateMipMaps()
		{
			for (int level = 1; level < MipMapLevels; level++)
			{
				int3 src = MipMapSize(level - 1);
				int3 dst = MipMapSize(level);
				for (int z = 0; z < dst.z; z++)
				{
					for (int y = 0; y < dst.y; y++)
					{
						for (int x = 0; x < dst.x; x++)
						{
							color sum = color.Clear;
							int count = 0;
							for (int dz = 0; dz < 2; dz++)
							{
								for (int dy = 0; dy < 2; dy++)
								{
									for (int dx = 0; dx < 2; dx++)
									{
										int sx = Math.Min(x * 2 + dx, src.x - 1), sy = Math.Min(y * 2 + dy, src.y - 1), sz = Math.Min(z * 2 + dz, src.z - 1);
										sum += ConvertColor(GetPixel(sx, sy, sz, level - 1), Profile, ColorProfile.Linear);
										count++;
									}
								}
							}
							SetPixel(x, y, z, ConvertColor(sum / count, ColorProfile.Linear, Profile), level);
						}
					}
				}
			}
		}

		public Bitmap3D ConvertTo(TextureFormat format, IBackingBufferAllocator allocator = null) => (Bitmap3D)ConvertToBitmap(format, allocator);

		public Bitmap3D ConvertToAndDispose(TextureFormat format, IBackingBufferAllocator allocator = null)
		{
			Bitmap3D result = ConvertTo(format, allocator);
			Buffer.Dispose();
			return result;
		}

		/// <summary>Writes the bitmap (every mip level) in its raw file form.</summary>
		public void Save(Stream stream) => TextureEncoder.WriteRaw(stream, Magic, this, Size);

		public void Save(string path)
		{
			using FileStream stream = File.Create(path);
			Save(stream);
		}

		/// <summary>Reads a bitmap written by <see cref="Save(Stream)"/>.</summary>
		public static Bitmap3D Load(Stream stream, IBackingBufferAllocator allocator = null)
		{
			TextureEncoder.RawHeader header = TextureEncoder.ReadRawHeader(stream, Magic);
			Bitmap3D bitmap = new Bitmap3D(header.size.x, header.size.y, header.size.z, header.format, header.mipMaps, header.profile, "application/x-bitmap3d", allocator);
			TextureEncoder.ReadRawData(stream, bitmap);
			return bitmap;
		}

		public static Bitmap3D Load(string path, IBackingBufferAllocator allocator = null)
		{
			using FileStream stream = File.OpenRead(path);
			return Load(stream, allocator);
		}

		public override string ToString() => $"Bitmap3D {Size.x}x{Size.y}x{Size.z} {Format} {Profile}, MipMaps: {MipMapLevels}";
	}
}
