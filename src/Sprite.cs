/*
 * Sprite asset holding a texture provider, rectangle, borders and sizing values; unloading only
 * drops the texture reference.
 */
using Elements.Core;

namespace FenrefenEngine;

public class Sprite : DynamicAsset
{
	public IAssetProvider<ITexture2D>? Texture;
	public Rect Rect;
	public float4 Borders;
	public float Scale;
	public float FixedSize;

	public override void Unload()
	{
		Texture = null;
	}
}
