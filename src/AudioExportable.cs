/*
 * Exports a referenced static audio clip by copying its cached source file into the target folder,
 * keeping the file's own format. ExportName and ExportRoots come from the clip's slot, and there
 * is one export type. Export resolves the local file through GetTargetAudioPath, then picks an
 * extension and copies.
 */
using Elements.Core;
using Elements.Data;
using MimeDetective;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new[] { "Assets/Export" })]
public class AudioExportable : Component, IExportable
{
    public string ExportName => Audio.Target?.FindNearestParent<Slot>()?.Name;

    public readonly AssetRef<AudioClip> Audio;

    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (Audio.Target != null) yield return Audio.Target.GetSlot();
        }
    }

    public int ExportTypeCount => 1;

    public async Task<bool> Export(string folder, string name, int exportType)
    {
        // A null path, from a non-static clip or an asset that was not gathered, makes File.Exists
        // false, so these cases end in the exception below.
        string sourceFile = await GetTargetAudioPath().ConfigureAwait(false);
        if (!File.Exists(sourceFile)) throw new InvalidOperationException("Source audio file does not exist"); 

        await default(ToBackground);
        string extension = Path.GetExtension(sourceFile);
        // When the cached file has no extension, the type is detected from the file's contents
        // instead.
        if (string.IsNullOrWhiteSpace(extension))
        {
            extension = new FileInfo(sourceFile).GetFileType()?.Extension;
            // Sometimes Mime Detective returns multiple extensions, e.g. both opus and oga
            if (extension != null && extension.Contains(","))
                extension = extension.Split(',')[0];
        }

        // The extension typed in the name is replaced by the source one, and a null extension
        // leaves the name with none. File.Copy is called without overwrite, so an existing target
        // file throws.
        var targetPath = Path.Combine(folder, Path.ChangeExtension(name, extension));
        File.Copy(sourceFile, targetPath);
        File.SetAttributes(targetPath, FileAttributes.None);
        return true;
    }

    public LocaleString GetExportDescription(int index)
    {
        if (index != 0) throw new ArgumentOutOfRangeException(nameof(index));
        return "Export.AudioExportable.OriginalFormat".AsLocaleKey();
    }

    async Task<string> GetTargetAudioPath()
    {
        var target = Audio.Target as StaticAudioClip;
        if (target == null)
            return null;

        string path = await Engine.AssetManager.GatherAssetFile(target.URL, 100f).ConfigureAwait(false);
        if (path == null)
            return null;

        if (!File.Exists(path))
            return null;

        return path;
    }

    // Null makes the dialog strip the extension from the typed name, since the real one is only
    // known at export time.
    public string GetExportExtension(int index) => null;
}
