/*
 * Exports a referenced static binary asset by copying its gathered local file to the target folder
 * under the given name. The offered name is a FileMetadata filename when such a component is on
 * the asset's slot. That component's IsProcessing flag is raised while the copy runs.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new[] { "Assets/Export" })]
public class BinaryExportable : Component, IExportable
{
    public readonly AssetRef<Binary> Binary;

    public string ExportName
    {
        get
        {
            var binary = Binary.Target;
            var metadataComponent = binary?.TryGetSlot()?.GetComponent<FileMetadata>();
            if (metadataComponent != null) return metadataComponent.Filename.Value;
            return Binary.Target?.TryGetSlot()?.Name;
        }
    }

    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (Binary.Target != null) yield return Binary.Target.GetSlot();
        }
    }

    public int ExportTypeCount => 1;

    public async Task<bool> Export(string folder, string name, int exportType)
    {
        if (exportType < 0 || exportType >= ExportTypeCount) throw new ArgumentOutOfRangeException(nameof(exportType));

        // Only StaticBinary assets carry a URL to gather, so any other kind reports failure
        // without touching files.
        if (!(Binary.Target is StaticBinary target))
            return false;

        var metadataComponent = Binary.Target?.TryGetSlot()?.GetComponent<FileMetadata>();
        if (metadataComponent != null) metadataComponent.IsProcessing.Value = true;

        // The URL is read before the background switch, so the later work uses only this local
        // value.
        Uri url = target.URL.Value;
        await default(ToBackground);

        string path = await Engine.AssetManager.GatherAssetFile(url, 100f).ConfigureAwait(false);
        if (path != null)
        {
            string filePath = Path.Combine(folder, name);
            // The name is used as given and an existing file is replaced. Normal clears attributes
            // such as read-only on the copy.
            File.Copy(path, filePath, overwrite: true);
            File.SetAttributes(filePath, FileAttributes.Normal);
        }
        await default(ToWorld);

        if (metadataComponent != null) metadataComponent.IsProcessing.Value = false;

        // Success means the asset file could be gathered and copied.
        return path != null;
    }

    public LocaleString GetExportDescription(int index)
    {
        return ExportName;
    }

    public string GetExportExtension(int index)
    {
        return ".bin";
    }
}
