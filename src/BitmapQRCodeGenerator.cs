using Elements.Assets;
using Elements.Core;
using QRCoder;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Draws QR codes into bitmaps, one pixel per module (the quiet zone included).
/// </summary>
public static class BitmapQRCodeGenerator
{
	/// <summary>
	/// Draws the payload's code into bitmap, replacing it with a new one when its size or format
	/// doesn't fit. Dark modules get dark, the rest light.
	/// </summary>
	public static void Generate(ref Bitmap2D bitmap, string payload, QRCodeGenerator.ECCLevel eccLevel, TextureFormat format, color dark, color light, IBackingBufferAllocator allocator = null)
	{
		using QRCodeGenerator generator = new QRCodeGenerator();
		using QRCodeData data = generator.CreateQrCode(payload ?? "", eccLevel);
		int size = data.ModuleMatrix.Count;
		if (bitmap == null || bitmap.Size != new int2(size, size) || bitmap.Format != format)
		{
			bitmap = new Bitmap2D(size, size, format, false, bitmap?.Profile ?? ColorProfile.sRGB, true, null, allocator);
		}
		for (int row = 0; row < size; row++)
		{
			for (int column = 0; column < size; column++)
			{
				// The code's first row is its top; the bitmap's rows count upwards.
				bitmap.SetPixel(column, size - 1 - row, data.ModuleMatrix[row][column] ? dark : light);
			}
		}
	}
}
