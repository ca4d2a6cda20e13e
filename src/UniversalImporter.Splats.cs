using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
	/// <summary>
	/// A splat file becomes a splat renderer, unmirrored.
	/// </summary>
	static partial void ImportSplatFile(ImportItem item, Slot slot, ref Task task)
	{
		task = GaussianSplatImporter.ImportSplatAsync(item.filePath, slot, new int3(1, 1, 1), encodeAsSPZ: false);
	}
}
