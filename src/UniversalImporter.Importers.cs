using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
	/// <summary>
	/// An image becomes a textured quad of its aspect, a model the slots, meshes and materials of
	/// its scene (PBS materials) and a splat a splat renderer.
	/// </summary>
	static partial void ImportWithImporter(AssetClass assetClass, ImportItem item, Slot slot, ref Task task)
	{
		switch (assetClass)
		{
		case AssetClass.Texture:
			task = ImportImage(item, slot);
			break;
		case AssetClass.Mesh:
			task = ModelImporter.ImportModelAsync(item.filePath, slot, ModelImportSettings.PBS());
			break;
		case AssetClass.GaussianSplat:
			task = GaussianSplatImporter.ImportSplatAsync(item.filePath, slot, new int3(1, 1, 1), encodeAsSPZ: false);
			break;
		}
	}

	private static async Task ImportImage(ImportItem item, Slot slot)
	{
		Result result = await ImageImporter.ImportImage(item, slot);
		if (!result.IsSuccess)
		{
			UniLog.Warning($"Importing image {item.filePath} failed: {result.Message}");
		}
	}
}
