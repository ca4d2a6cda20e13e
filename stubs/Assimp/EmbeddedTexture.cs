// Stand-in for Assimp's EmbeddedTexture: image data stored inside a model file.
using System;

namespace Assimp;

public class EmbeddedTexture
{
	public string Filename { get; }

	/// <summary>
	/// The data is a whole image file (PNG, JPEG, ...) rather than raw texels.
	/// </summary>
	public bool IsCompressed => CompressedData != null;

	/// <summary>
	/// The image file's extension, lowercase without the dot, e.g. "png".
	/// </summary>
	public string CompressedFormatHint { get; }

	public byte[] CompressedData { get; }

	public EmbeddedTexture(string formatHint, byte[] compressedData, string filename)
	{
		ArgumentNullException.ThrowIfNull(compressedData);
		CompressedFormatHint = formatHint;
		CompressedData = compressedData;
		Filename = filename ?? "";
	}
}
