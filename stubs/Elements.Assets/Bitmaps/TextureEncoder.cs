// Replacement for Elements.Assets' texture encoding: writes bitmaps as image files (handing on to StbImageWriteSharp for PNG, JPEG, BMP and TGA, to SkiaSharp for WebP, and to OpenExr.cs for EXR) and 3D / cube bitmaps in a raw LZ4 container.
using System;
using System.IO;
using SkiaSharp;
using Elements.Core;
using K4os.Compression.LZ4.Streams;
using Renderite.Shared;
using StbImageWriteSharp;

namespace Elements.Assets
{
	public static partial class TextureEncoder
	{
		/// <summary>Writes the first mip level of a 2D bitmap as the image file its extension names.</summary>
		public static void Encode(Bitmap2D bitmap, string path, int quality, bool convertToSupported)
		{
			string extension = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
			using FileStream stream = File.Create(path);
			Encode(bitmap, stream, extension, quality, convertToSupported);
		}

		public static void Encode(Bitmap2D bitmap, Stream stream, string extension, int quality, bool convertToSupported)
		{
			if (extension == "exr")
			{
				// EXR keeps the linear HDR values, so it takes the bitmap as it is.
				OpenExr.Write(bitmap, stream);
				return;
			}
			bool alpha = extension != "jpg" && extension != "jpeg" && bitmap.Format.SupportsAlpha();
			TextureFormat target = alpha ? TextureFormat.RGBA32 : TextureFormat.RGB24;
			Bitmap2D source = bitmap;
			if (bitmap.Format != target || bitmap.HasMipMaps || bitmap.Profile != ColorProfile.sRGB)
			{
				if (!convertToSupported && bitmap.Format != target)
				{
					throw new NotSupportedException($"Can't write {bitmap.Format} to a {extension} file");
				}
				source = new Bitmap2D(bitmap.Size.x, bitmap.Size.y, target, false, ColorProfile.sRGB, bitmap.FlipY);
				for (int y = 0; y < bitmap.Size.y; y++)
				{
					for (int x = 0; x < bitmap.Size.x; x++)
					{
						source.SetPixel(x, y, Bitmap.ConvertColor(bitmap.GetPixel(x, y), bitmap.Profile, ColorProfile.sRGB));
					}
				}
			}
			byte[] data = source.RawData.ToArray();
			if (source.FlipY)
			{
				int rowBytes = source.Size.x * target.GetBytesPerPixel();
				byte[] flipped = new byte[data.Length];
				for (int y = 0; y < source.Size.y; y++)
				{
					Array.Copy(data, y * rowBytes, flipped, (source.Size.y - 1 - y) * rowBytes, rowBytes);
				}
				data = flipped;
			}
			ColorComponents components = alpha ? ColorComponents.RedGreenBlueAlpha : ColorComponents.RedGreenBlue;
			ImageWriter writer = new ImageWriter();
			switch (extension)
			{
				case "png":
					writer.WritePng(data, source.Size.x, source.Size.y, components, stream);
					break;
				case "jpg":
				case "jpeg":
					writer.WriteJpg(data, source.Size.x, source.Size.y, components, stream, Math.Clamp(quality, 1, 100));
					break;
				case "bmp":
					writer.WriteBmp(data, source.Size.x, source.Size.y, components, stream);
					break;
				case "tga":
					writer.WriteTga(data, source.Size.x, source.Size.y, components, stream);
					break;
				case "webp":
					WriteWebP(data, source.Size.x, source.Size.y, alpha, stream, quality);
					break;
				default:
					throw new NotSupportedException("Unsupported image file type: " + extension);
			}
		}

		/// <summary>
		/// Writes WebP through SkiaSharp: lossless at quality 100 and above, else lossy at the quality.
		/// </summary>
		private static void WriteWebP(byte[] data, int width, int height, bool alpha, Stream stream, int quality)
		{
			SKImageInfo info = new SKImageInfo(width, height, alpha ? SKColorType.Rgba8888 : SKColorType.Rgb888x, alpha ? SKAlphaType.Unpremul : SKAlphaType.Opaque);
			byte[] pixels = data;
			if (!alpha)
			{
				// Skia has no packed 24-bit layout, so each pixel gets a fourth (ignored) byte.
				pixels = new byte[width * height * 4];
				for (int i = 0; i < width * height; i++)
				{
					pixels[i * 4] = data[i * 3];
					pixels[i * 4 + 1] = data[i * 3 + 1];
					pixels[i * 4 + 2] = data[i * 3 + 2];
					pixels[i * 4 + 3] = 255;
				}
			}
			unsafe
			{
				fixed (byte* p = pixels)
				{
					using SKPixmap pixmap = new SKPixmap(info, (IntPtr)p, width * 4);
					SKWebpEncoderOptions options = new SKWebpEncoderOptions(quality >= 100 ? SKWebpEncoderCompression.Lossless : SKWebpEncoderCompression.Lossy, Math.Clamp(quality, 1, 100));
					using SKData encoded = pixmap.Encode(options) ?? throw new InvalidOperationException("WebP encoding failed");
					encoded.SaveTo(stream);
				}
			}
		}

		private const int RawVersion = 1;

		/// <summary>
		/// Writes a bitmap's whole buffer (every mip level) with a header of its kind, format,
		/// profile and size, LZ4 compressed.
		/// </summary>
		internal static void WriteRaw(Stream stream, string magic, Bitmap bitmap, int3 size)
		{
			using BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true);
			writer.Write(System.Text.Encoding.ASCII.GetBytes(magic));
			writer.Write(RawVersion);
			writer.Write((int)bitmap.Format);
			writer.Write((int)bitmap.Profile);
			writer.Write(size.x);
			writer.Write(size.y);
			writer.Write(size.z);
			writer.Write(bitmap.HasMipMaps);
			writer.Flush();
			using (Stream lz4 = LZ4Stream.Encode(stream, leaveOpen: true))
			{
				lz4.Write(bitmap.RawData);
			}
		}

		internal struct RawHeader
		{
			public TextureFormat format;
			public ColorProfile profile;
			public int3 size;
			public bool mipMaps;
		}

		internal static RawHeader ReadRawHeader(Stream stream, string magic)
		{
			BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
			string found = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(magic.Length));
			if (found != magic)
			{
				throw new InvalidDataException($"Not a {magic} file");
			}
			int version = reader.ReadInt32();
			if (version > RawVersion)
			{
				throw new InvalidDataException($"Unsupported {magic} version {version}");
			}
			RawHeader header = default;
			header.format = (TextureFormat)reader.ReadInt32();
			header.profile = (ColorProfile)reader.ReadInt32();
			header.size = new int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
			header.mipMaps = reader.ReadBoolean();
			return header;
		}

		internal static void ReadRawData(Stream stream, Bitmap bitmap)
		{
			using Stream lz4 = LZ4Stream.Decode(stream, leaveOpen: true);
			lz4.ReadExactly(bitmap.RawData);
		}
	}
}
