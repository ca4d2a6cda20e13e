using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class ITexture2DAssetMetadata: Component
{
	public readonly AssetRef<ITexture2D> Texture;

	public readonly RawOutput<int2> Size;

	public readonly RawOutput<int> Width;

	public readonly RawOutput<int> Height;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Listen to asset updates so texture changes reach this component.
		Texture.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Sizes read -1 while there is no texture, which sets them apart from a real empty one.
		int2 size = Texture.Asset?.Size ?? new int2(-1, -1);
		Size.Value = size;
		Width.Value = size.x;
		Height.Value = size.y;
	}
}
