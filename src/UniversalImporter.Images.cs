using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
	/// <summary>
	/// An image becomes a textured quad of its aspect.
	/// </summary>
	static partial void ImportImageFile(ImportItem item, Slot slot, ref Task task)
	{
		task = ImportImage(item, slot);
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
