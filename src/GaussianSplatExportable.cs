/*
 * Exports a referenced Gaussian splat's loaded cloud data as either a PLY or an SPZ file. The same
 * index selects the format in Export, the description key and the file extension, so index 0 is
 * PLY and index 1 is SPZ throughout.
 */
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new[] { "Assets/Export" })]
public class GaussianSplatExportable : Component, IExportable
{
    public string ExportName => Splat.Target?.TryGetSlot()?.Name;

    public readonly AssetRef<GaussianSplat> Splat;

    public int ExportTypeCount => 2;

    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (Splat.Target != null)
                yield return Splat.Target.GetSlot();
        }
    }

    public async Task<bool> Export(string folder, string name, int exportType)
    {
        if (exportType < 0 || exportType >= ExportTypeCount) throw new System.ArgumentOutOfRangeException(nameof(exportType));
        GaussianCloud cloud = Splat.Asset?.Data;
        // Without loaded asset data there is nothing to write, so the export reports failure.
        if (cloud is null) return false;
        await default(ToBackground);
        // The name is used unchanged, and no extension is added here.
        string path = Path.Combine(folder, name);
        switch (exportType)
        {
            case 0:
                cloud.WriteToPLY(path);
                break;
            case 1:
                cloud.WriteToSPZ(path);
                break;
            default:
                return false;
        }
        return true;
    }

    public LocaleString GetExportDescription(int index)
    {
        return index switch
        {
            0 => "Export.GaussianSplatExportable.PLY".AsLocaleKey(),
            1 => "Export.GaussianSplatExportable.SPZ".AsLocaleKey(),
            _ => throw new System.ArgumentOutOfRangeException(nameof(index)),
        };
    }

    public string GetExportExtension(int index)
    {
        // These extensions include the leading dot, unlike the ones from ModelExportable.
        return index switch
        {
            0 => ".ply",
            1 => ".spz",
            _ => throw new System.ArgumentOutOfRangeException(nameof(index)),
        };
    }
}
