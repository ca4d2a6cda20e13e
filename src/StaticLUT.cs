using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A color lookup table stored as an image: a 2D texture read exactly as stored, with no
/// compression, mipmaps or resizing, clamped at its edges and filtered between entries.
/// </summary>
[Category(new string[] { "Assets" })]
public class StaticLUT : StaticTexture2D
{
	protected override void OnAwake()
	{
		base.OnAwake();
		MipMaps.Value = false;
		PowerOfTwoAlignThreshold.Value = 0f;
		Uncompressed.Value = true;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
		FilterMode.Value = TextureFilterMode.Bilinear;
	}
}
