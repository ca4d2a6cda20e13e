/*
 * Exports a slot hierarchy as a 3D model file in one of nine formats, passing the work to
 * ModelExporter.ExportModel with an optional component filter. An export type is an index into the
 * formats table, shared by the description, the extension and the export path.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Export" })]
public class ModelExportable : Component, IExportable
{
    static string[] formats = { "DAE", "OBJ", "PLY", "FBX", "STL", "X", "GLTF", "ASSBIN", "ASSXML" };

    public readonly SyncRef<Slot> Root;
    public readonly SyncRefList<Component> OnlyComponents;

    public string ExportName => Root.Target?.Name;

    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (Root.Target != null) yield return Root.Target;
        }
    }

    public int ExportTypeCount => formats.Length;

    public LocaleString GetExportDescription(int index)
    {
        // There is no range check here, so an index outside the table throws from the array
        // access.
        return formats[index];
    }

    public async Task<bool> Export(string folder, string name, int exportType)
    {
        if (exportType < 0 || exportType >= formats.Length) throw new ArgumentOutOfRangeException(nameof(exportType));
        // The lowercase format is appended to the name, so "chair" with type 1 gives "chair.obj".
        string filePath = Path.Combine(folder, name + "." + formats[exportType].ToLower());

        HashSet<Component> filterRenderers = null;

        // An empty list passes null instead of a predicate, and null entries are skipped.
        if (OnlyComponents.Count > 0)
        {
            filterRenderers = new HashSet<Component>();

            foreach (var r in OnlyComponents)
            {
                if (r != null)
                    filterRenderers.Add(r);
            }
        }

        // Without a Root target, the component's own slot is exported.
        return await ModelExporter.ExportModel(Root.Target ?? Slot, filePath, filterRenderers != null ? r => (filterRenderers.Contains(r)) : null);
    }

    public string GetExportExtension(int index)
    {
        return formats[index].ToLower();
    }
}
