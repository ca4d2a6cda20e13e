using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Reads out a cubemap's face size, format, memory use (all faces and mip levels) and the variant
/// loaded, for inspectors to show.
/// </summary>
[Category(new string[] { "Assets/Utility" })]
public class CubemapAssetMetadata : Component
{
	public readonly AssetRef<Cubemap> Cubemap;

	public readonly RawOutput<int> Size;

	public readonly RawOutput<TextureFormat> Format;

	public readonly RawOutput<long> MemoryBytes;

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
		Size.Value = cubemap?.Size.x ?? (-1);
		Format.Value = cubemap?.Format ?? TextureFormat.Unknown;
		long bytes = 0L;
		if (cubemap != null && cubemap.Format != TextureFormat.Unknown)
		{
			for (int level = 0; level < MathX.Max(cubemap.MipMapCount, 1); level++)
			{
				long size = MathX.Max(cubemap.Size.x >> level, 1);
				bytes += size * size * cubemap.Format.GetBitsPerPixel() / 8 * 6;
			}
		}
		MemoryBytes.Value = bytes;
		FormattedMemoryBytes.Value = UnitFormatting.FormatBytes(bytes, 2);
		ActualLoadedVariant.Value = cubemap?.ActualLoadedVariant;
	}
}
