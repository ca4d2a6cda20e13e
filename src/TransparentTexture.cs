/*
 * Generates a small texture of one color. Awake sets a 4x4 size and a clear color; each update
 * copies Color into _color and then fills the whole bitmap with it.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A texture of one color, fully transparent unless told otherwise.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class TransparentTexture : ProceduralTexture
{
	public readonly Sync<colorX> Color;

	private colorX _color;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = new int2(4, 4);
		Color.Value = colorX.Clear;
	}

	protected override void PrepareAssetUpdateData()
	{
		// Copied here so that UpdateTextureData fills with the color captured at this step, even
		// if Color changes in between.
		_color = Color.Value;
	}

	protected override void ClearTextureData()
	{
	}

	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		// The color is converted to the bitmap's own color profile before every pixel is set.
		tex2D.Clear(_color.ToProfile(tex2D.Profile));
	}
}
