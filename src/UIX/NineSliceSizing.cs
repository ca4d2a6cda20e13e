namespace FenrefenEngine.UIX;

/// <summary>
/// How the borders of a nine-sliced sprite are sized: a fixed size in canvas units taken from the
/// sprite's border values, or the size of the border in texture pixels.
/// </summary>
public enum NineSliceSizing
{
	FixedSize,
	TextureSize
}
