/*
 * Delegate receiving a render texture, its format and the readback bytes as a span, which is a ref
 * struct and so cannot be stored in a field.
 */
using System;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine
{
	public delegate void RenderTextureReadbackHandler(RenderTexture texture, TextureFormat format, Span<byte> data);
}
