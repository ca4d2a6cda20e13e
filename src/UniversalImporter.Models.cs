using System.Threading.Tasks;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
	/// <summary>
	/// A model becomes the slots, meshes and (PBS) materials of its scene.
	/// </summary>
	static partial void ImportModelFile(ImportItem item, Slot slot, ref Task task)
	{
		task = ModelImporter.ImportModelAsync(item.filePath, slot, ModelImportSettings.PBS());
	}
}
