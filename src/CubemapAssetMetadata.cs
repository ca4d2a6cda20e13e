using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Shows a cubemap's face size, format, the memory its six faces take (without mip maps) and the
/// variant loaded. The size reads -1 while there is no cubemap.
/// </summary>
[Category(new string[] { "Assets/Utility" })]
public class CubemapAssetMetadata : Component
{
	public readonly AssetRef<Cubemap> Cubemap;

	public readonly RawOutput<int> Size;

	public readonly RawOutput<TextureFormat> Format;

	public readonly RawOutput<string> FormattedMemoryBytes;

	public readonly RawOutput<string> ActualLoadedVariant;

	protected override void OnAwake()
	{
		base.OnAwake();
		Cubemap.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		Cubemap cubemap = Cubemap.Asset;
		int size = cubemap?.Size.x ?? -1;
		Size.Value = size;
		Format.Value = cubemap?.Format ?? default(TextureFormat);
		FormattedMemoryBytes.Value = cubemap == null ? null : UnitFormatting.FormatBytes(6.0 * size * size * cubemap.Format.GetBitsPerPixel() / 8.0);
		ActualLoadedVariant.Value = cubemap?.ActualLoadedVariant;
	}
}
