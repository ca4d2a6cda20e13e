// Part of the Elements.Assets replacement: converting image files from one format to another (decoding through TextureDecoder, encoding through TextureEncoder.Encode).
using System.IO;

namespace Elements.Assets
{
	public static partial class TextureEncoder
	{
		public static void ConvertToPNG(string source, string target, int maxSize = -1) => Convert(source, target, maxSize, 100);

		public static void ConvertToPNG(Stream source, string target, int maxSize = -1) => Convert(source, target, maxSize, 100);

		public static void ConvertToJPG(string source, string target, int maxSize = -1, int quality = 95) => Convert(source, target, maxSize, quality);

		public static void ConvertToJPG(Stream source, string target, int maxSize = -1, int quality = 95) => Convert(source, target, maxSize, quality);

		public static void ConvertToWEBP(string source, string target, int maxSize = -1, int quality = 95) => Convert(source, target, maxSize, quality);

		public static void ConvertToWEBP(Stream source, string target, int maxSize = -1, int quality = 95) => Convert(source, target, maxSize, quality);

		/// <summary>
		/// Writes the image again in its own format, pixels only, so none of the source's metadata
		/// (camera, location, comments) is carried over. False when the source can't be decoded or its
		/// format can't be written.
		/// </summary>
		public static bool ClearMetadata(string source, string target)
		{
			string extension = Path.GetExtension(source).TrimStart('.').ToLowerInvariant();
			if (extension is not ("png" or "jpg" or "jpeg" or "bmp" or "tga" or "webp"))
			{
				return false;
			}
			Bitmap2D bitmap;
			using (FileStream stream = File.OpenRead(source))
			{
				bitmap = Decode(stream, extension, -1);
			}
			if (bitmap == null)
			{
				return false;
			}
			using FileStream output = File.Create(target);
			Encode(bitmap, output, extension, 95, convertToSupported: true);
			return true;
		}

		private static void Convert(string source, string target, int maxSize, int quality)
		{
			using FileStream stream = File.OpenRead(source);
			Convert(stream, target, maxSize, quality);
		}

		/// <summary>
		/// Decodes the image (of any format the decoder reads, told by its first bytes), scales it
		/// down to fit maxSize when that is above zero, and writes it as the target's extension.
		/// </summary>
		private static void Convert(Stream source, string target, int maxSize, int quality)
		{
			Bitmap2D bitmap = Decode(source, null, maxSize);
			if (bitmap == null)
			{
				throw new InvalidDataException("Can't decode the image to convert to " + target);
			}
			Encode(bitmap, target, quality, convertToSupported: true);
		}

		/// <summary>The decoded image (its kind told by its data), or null when it can't be decoded.</summary>
		private static Bitmap2D Decode(Stream source, string extension, int maxSize)
		{
			Bitmap2D bitmap = TextureDecoder.Decode(source, extension, false, AlphaHandling.KeepOriginal, maxSize > 0 ? maxSize : int.MaxValue);
			return ReferenceEquals(bitmap, TextureDecoder.ERRORTEXTURE) ? null : bitmap;
		}
	}
}
