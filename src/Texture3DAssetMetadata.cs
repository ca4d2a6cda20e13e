using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Shows a 3D texture's size, format, color profile, the memory its voxels take (without mip
/// maps) and the variant loaded. Sizes read -1 while there is no texture.
/// </summary>
[Category(new string[] { "Assets/Utility" })]
public class Texture3DAssetMetadata : Component
{
	public readonly AssetRef<Texture3D> Texture;

	public readonly RawOutput<int> Width;

	public readonly RawOutput<int> Height;

	public readonly RawOutput<int> Depth;

	public readonly RawOutput<TextureFormat> Format;

	public readonly RawOutput<ColorProfile> Profile;

	public readonly RawOutput<string> FormattedMemoryBytes;

	public readonly RawOutput<string> ActualLoadedVariant;

	protected override void OnAwake()
	{
		base.OnAwake();
		Texture.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		Texture3D texture = Texture.Asset;
		int3 size = texture?.Size ?? new int3(-1, -1, -1);
		Width.Value = size.x;
		Height.Value = size.y;
		Depth.Value = size.z;
		Format.Value = texture?.Format ?? default(TextureFormat);
		Profile.Value = texture?.Profile ?? default(ColorProfile);
		FormattedMemoryBytes.Value = texture == null ? null : UnitFormatting.FormatBytes((double)size.x * size.y * size.z * texture.Format.GetBitsPerPixel() / 8.0);
		ActualLoadedVariant.Value = texture?.ActualLoadedVariant;
	}
}
