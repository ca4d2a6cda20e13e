// Replacement for Elements.Assets' Bitmap: the base of 2D, 3D and cube bitmaps (format, profile, mip levels, buffer, whole-bitmap pixel operations).
using System;
using System.Buffers.Binary;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// Pixels of one format in one buffer. Every mip level is stored after the previous one, the
	/// first level first, so the operations that treat all pixels alike run over the whole buffer.
	/// </summary>
	public abstract class Bitmap
	{
		/// <summary>The layout of the pixels.</summary>
		public TextureFormat Format { get; protected set; }

		/// <summary>How the numbers of the pixels encode colors.</summary>
		public ColorProfile Profile { get; protected set; }

		/// <summary>How many mip levels are stored (1 without mip maps).</summary>
		public int MipMapLevels { get; protected set; }

		public bool HasMipMaps => MipMapLevels > 1;

		/// <summary>The kind of file the bitmap was decoded from (its MIME type), if any.</summary>
		public string OriginalFormat { get; set; }

		/// <summary>The memory the pixels are stored in.</summary>
		public IBackingMemoryBuffer Buffer { get; protected set; }

		/// <summary>Whether the bitmap still has its buffer (it is dropped when disposed).</summary>
		public bool BufferExists => Buffer != null;

		/// <summary>The bytes of every mip level.</summary>
		public Span<byte> RawData => Buffer.RawData.Slice(0, TotalBytes);

		public double BitsPerPixel => Format.GetBitsPerPixel();

		/// <summary>The size of the data of every mip level in bytes.</summary>
		public int TotalBytes { get; private set; }

		/// <summary>How many pixels the first mip level has (of all faces for a cubemap).</summary>
		public abstract int FirstLevelPixelCount { get; }

		/// <summary>The bytes of one mip level (of all faces for a cubemap).</summary>
		public abstract int MipLevelBytes(int level);

		/// <summary>The size of the largest side, which decides how many mip levels there can be.</summary>
		protected abstract int LargestSide { get; }

		/// <summary>A bitmap of the same kind and size, without data of its own yet.</summary>
		protected abstract Bitmap CreateEmpty(TextureFormat format, IBackingBufferAllocator allocator);

		/// <summary>
		/// Sets the format and mip levels and allocates the buffer (when none is given) once the
		/// subclass knows its size.
		/// </summary>
		protected void Initialize(TextureFormat format, bool mipMaps, ColorProfile profile, string originalFormat, IBackingMemoryBuffer buffer, IBackingBufferAllocator allocator)
		{
			Format = format;
			Profile = profile;
			OriginalFormat = originalFormat;
			MipMapLevels = mipMaps ? MipLevelCount(LargestSide) : 1;
			TotalBytes = 0;
			for (int i = 0; i < MipMapLevels; i++)
			{
				TotalBytes += MipLevelBytes(i);
			}
			if (buffer != null && buffer.SizeBytes < TotalBytes)
			{
				throw new ArgumentException($"Buffer has {buffer.SizeBytes} bytes, the bitmap needs {TotalBytes}");
			}
			Buffer = buffer ?? ManagedMemoryBuffer.Allocate(TotalBytes, allocator);
		}

		/// <summary>How many mip levels a side of this size has, down to one pixel.</summary>
		public static int MipLevelCount(int size)
		{
			int levels = 1;
			while (size > 1)
			{
				size >>= 1;
				levels++;
			}
			return levels;
		}

		/// <summary>The byte where a mip level starts.</summary>
		public int MipLevelOrigin(int level)
		{
			if (level < 0 || level >= MipMapLevels)
			{
				throw new ArgumentOutOfRangeException(nameof(level));
			}
			int origin = 0;
			for (int i = 0; i < level; i++)
			{
				origin += MipLevelBytes(i);
			}
			return origin;
		}

		/// <summary>Bytes of one raw pixel; block-compressed formats have no pixels to address.</summary>
		protected int PixelBytes => Format.GetBytesPerPixel();

		private int TotalPixels => TotalBytes / PixelBytes;

		/// <summary>Reads the pixel that starts at a byte of the buffer.</summary>
		protected color ReadPixel(int byteOffset) => DecodePixel(Buffer.RawData.Slice(byteOffset), Format);

		/// <summary>Writes the pixel that starts at a byte of the buffer.</summary>
		protected void WritePixel(int byteOffset, in color c) => EncodePixel(Buffer.RawData.Slice(byteOffset), Format, c);

		public color GetPixelByIndex(int index) => ReadPixel(index * PixelBytes);

		public void SetPixelByIndex(int index, in color c) => WritePixel(index * PixelBytes, c);

		/// <summary>Reads one pixel of a raw format.</summary>
		public static color DecodePixel(ReadOnlySpan<byte> d, TextureFormat format)
		{
			switch (format)
			{
				case TextureFormat.Alpha8:
					return new color(1f, 1f, 1f, d[0] / 255f);
				case TextureFormat.R8:
					return new color(d[0] / 255f, d[0] / 255f, d[0] / 255f, 1f);
				case TextureFormat.RGB24:
					return new color(d[0] / 255f, d[1] / 255f, d[2] / 255f, 1f);
				case TextureFormat.RGBA32:
					return new color(d[0] / 255f, d[1] / 255f, d[2] / 255f, d[3] / 255f);
				case TextureFormat.ARGB32:
					return new color(d[1] / 255f, d[2] / 255f, d[3] / 255f, d[0] / 255f);
				case TextureFormat.BGRA32:
					return new color(d[2] / 255f, d[1] / 255f, d[0] / 255f, d[3] / 255f);
				case TextureFormat.RGBA64:
					return new color(U16(d, 0), U16(d, 2), U16(d, 4), U16(d, 6));
				case TextureFormat.RGBAHalf:
					return new color(F16(d, 0), F16(d, 2), F16(d, 4), F16(d, 6));
				case TextureFormat.ARGBHalf:
					return new color(F16(d, 2), F16(d, 4), F16(d, 6), F16(d, 0));
				case TextureFormat.RGBAFloat:
					return new color(F32(d, 0), F32(d, 4), F32(d, 8), F32(d, 12));
				case TextureFormat.ARGBFloat:
					return new color(F32(d, 4), F32(d, 8), F32(d, 12), F32(d, 0));
				default:
					throw new NotSupportedException($"Pixels of {format} can't be read");
			}
		}

		/// <summary>Writes one pixel of a raw format; 8 and 16 bit formats clamp to 0..1.</summary>
		public static void EncodePixel(Span<byte> d, TextureFormat format, in color c)
		{
			switch (format)
			{
				case TextureFormat.Alpha8:
					d[0] = B8(c.a);
					break;
				case TextureFormat.R8:
					d[0] = B8(c.r);
					break;
				case TextureFormat.RGB24:
					d[0] = B8(c.r);
					d[1] = B8(c.g);
					d[2] = B8(c.b);
					break;
				case TextureFormat.RGBA32:
					d[0] = B8(c.r);
					d[1] = B8(c.g);
					d[2] = B8(c.b);
					d[3] = B8(c.a);
					break;
				case TextureFormat.ARGB32:
					d[0] = B8(c.a);
					d[1] = B8(c.r);
					d[2] = B8(c.g);
					d[3] = B8(c.b);
					break;
				case TextureFormat.BGRA32:
					d[0] = B8(c.b);
					d[1] = B8(c.g);
					d[2] = B8(c.r);
					d[3] = B8(c.a);
					break;
				case TextureFormat.RGBA64:
					W16(d, 0, c.r);
					W16(d, 2, c.g);
					W16(d, 4, c.b);
					W16(d, 6, c.a);
					break;
				case TextureFormat.RGBAHalf:
					WF16(d, 0, c.r);
					WF16(d, 2, c.g);
					WF16(d, 4, c.b);
					WF16(d, 6, c.a);
					break;
				case TextureFormat.ARGBHalf:
					WF16(d, 0, c.a);
					WF16(d, 2, c.r);
					WF16(d, 4, c.g);
					WF16(d, 6, c.b);
					break;
				case TextureFormat.RGBAFloat:
					WF32(d, 0, c.r);
					WF32(d, 4, c.g);
					WF32(d, 8, c.b);
					WF32(d, 12, c.a);
					break;
				case TextureFormat.ARGBFloat:
					WF32(d, 0, c.a);
					WF32(d, 4, c.r);
					WF32(d, 8, c.g);
					WF32(d, 12, c.b);
					break;
				default:
					throw new NotSupportedException($"Pixels of {format} can't be written");
			}
		}

		private static float U16(ReadOnlySpan<byte> d, int i) => BinaryPrimitives.ReadUInt16LittleEndian(d.Slice(i)) / 65535f;

		private static float F16(ReadOnlySpan<byte> d, int i) => (float)BinaryPrimitives.ReadHalfLittleEndian(d.Slice(i));

		private static float F32(ReadOnlySpan<byte> d, int i) => BinaryPrimitives.ReadSingleLittleEndian(d.Slice(i));

		private static byte B8(float v) => (byte)MathF.Round(Math.Clamp(float.IsNaN(v) ? 0f : v, 0f, 1f) * 255f);

		private static void W16(Span<byte> d, int i, float v) => BinaryPrimitives.WriteUInt16LittleEndian(d.Slice(i), (ushort)MathF.Round(Math.Clamp(float.IsNaN(v) ? 0f : v, 0f, 1f) * 65535f));

		private static void WF16(Span<byte> d, int i, float v) => BinaryPrimitives.WriteHalfLittleEndian(d.Slice(i), (Half)v);

		private static void WF32(Span<byte> d, int i, float v) => BinaryPrimitives.WriteSingleLittleEndian(d.Slice(i), v);

		/// <summary>Applies a function to every pixel of every mip level.</summary>
		public void TransformPixels(Func<color, color> transform)
		{
			int bytes = PixelBytes;
			for (int offset = 0; offset < TotalBytes; offset += bytes)
			{
				WritePixel(offset, transform(ReadPixel(offset)));
			}
		}

		/// <summary>The average of the first mip level, optionally of the pixels a filter accepts.</summary>
		public colorX AverageColor(Predicate<color> filter = null)
		{
			double r = 0, g = 0, b = 0, a = 0;
			int count = 0;
			int bytes = PixelBytes;
			int pixels = FirstLevelPixelCount;
			for (int i = 0; i < pixels; i++)
			{
				color c = ReadPixel(i * bytes);
				if (filter != null && !filter(c))
				{
					continue;
				}
				r += c.r;
				g += c.g;
				b += c.b;
				a += c.a;
				count++;
			}
			if (count == 0)
			{
				return new colorX(color.Clear, Profile);
			}
			return new colorX(new color((float)(r / count), (float)(g / count), (float)(b / count), (float)(a / count)), Profile);
		}

		/// <summary>Whether any pixel of the first mip level is not fully opaque.</summary>
		public bool HasTransparentPixels()
		{
			if (!Format.SupportsAlpha())
			{
				return false;
			}
			int bytes = PixelBytes;
			int pixels = FirstLevelPixelCount;
			for (int i = 0; i < pixels; i++)
			{
				if (ReadPixel(i * bytes).a < 1f)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the pixels of a bitmap of the same layout, converting between formats and
		/// color profiles.
		/// </summary>
		public void FillFrom(Bitmap source)
		{
			if (source.TotalPixels != TotalPixels || source.MipMapLevels != MipMapLevels)
			{
				throw new ArgumentException("Source bitmap has a different size or mip levels");
			}
			int count = TotalPixels;
			bool convert = source.Profile != Profile;
			for (int i = 0; i < count; i++)
			{
				color c = source.GetPixelByIndex(i);
				if (convert)
				{
					c = ConvertColor(c, source.Profile, Profile);
				}
				SetPixelByIndex(i, c);
			}
		}

		/// <summary>Copies one channel into the color channels (a grayscale image of it), with full alpha.</summary>
		public void IsolateChannel(ColorChannel channel)
		{
			TransformPixels(c =>
			{
				float v = channel switch
				{
					ColorChannel.R => c.r,
					ColorChannel.G => c.g,
					ColorChannel.B => c.b,
					_ => c.a
				};
				return new color(v, v, v, 1f);
			});
		}

		/// <summary>Fills every pixel of every mip level with one color.</summary>
		public void Clear(in color c)
		{
			color value = c;
			TransformPixels(_ => value);
		}

		/// <summary>Converts the colors from one profile to another; alpha follows only sRGBAlpha.</summary>
		public static color ConvertColor(in color c, ColorProfile from, ColorProfile to)
		{
			if (from == to)
			{
				return c;
			}
			return colorX.FromLinear(colorX.ToLinear(c, from), to);
		}

		/// <summary>Changes the profile, converting the numbers so the colors stay the same.</summary>
		public void ConvertToProfile(ColorProfile profile)
		{
			ColorProfile from = Profile;
			if (from != profile)
			{
				TransformPixels(c => ConvertColor(c, from, profile));
				Profile = profile;
			}
		}

		/// <summary>Changes the profile without touching the numbers.</summary>
		public void ReinterpretProfile(ColorProfile profile)
		{
			Profile = profile;
		}

		public void ConvertTosRGB() => ConvertToProfile(ColorProfile.sRGB);

		/// <summary>Encodes the colors with the sRGB curve carried on past 1 (kept for HDR formats).</summary>
		public void ConvertHDRToHDRsRGB() => ConvertToProfile(ColorProfile.HDRsRGB);

		/// <summary>Encodes alpha with a gamma curve: a becomes a^(1/gamma).</summary>
		public void AdjustAlphaGamma(float gamma)
		{
			float exponent = 1f / gamma;
			TransformPixels(c => c.SetA(MathF.Pow(Math.Max(c.a, 0f), exponent)));
		}

		/// <summary>
		/// Recomputes every mip level after the first from the one above it (the average of each
		/// 2x2 block, or 2x2x2 in 3D), in linear light.
		/// </summary>
		public abstract void GenerateMipMaps();

		/// <summary>A copy in another format (same size, mip levels and profile).</summary>
		public Bitmap ConvertToBitmap(TextureFormat format, IBackingBufferAllocator allocator = null)
		{
			Bitmap result = CreateEmpty(format, allocator);
			result.OriginalFormat = OriginalFormat;
			if (format == Format)
			{
				RawData.CopyTo(result.RawData);
			}
			else
			{
				result.FillFrom(this);
			}
			return result;
		}

		/// <summary>
		/// Moves the pixels into managed memory when they are in another kind of buffer (a shared
		/// block), releasing that buffer.
		/// </summary>
		public void EnsureManagedMemoryBuffer()
		{
			if (Buffer is ManagedMemoryBuffer)
			{
				return;
			}
			byte[] data = RawData.ToArray();
			Buffer.Dispose();
			Buffer = new ManagedMemoryBuffer(data);
		}

		public override string ToString() => $"{GetType().Name} {Format} {Profile}, MipMaps: {MipMapLevels}";
	}
}
