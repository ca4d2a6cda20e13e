/*
 * Exports the string value of a referenced source as a single text file named after the source's
 * nearest slot. One export type is offered, and only while the value is non-null. Export reads the
 * text and extension on the calling context, then writes the file on a background thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Export")]
public class TextExportable : Component, IExportable
{
    public readonly SyncRef<IValue<string>> TextSource;
    public readonly Sync<string> Extension;
    public readonly Sync<string> Description;

    public string ExportName => TextSource.Target?.FindNearestParent<Slot>()?.Name;
    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (TextSource.Target != null) yield return TextSource.Target.FindNearestParent<Slot>();
        }
    }
    /// <summary>
    /// 0 when no source is set or its value is null, which hides the export.
    /// </summary>
    public int ExportTypeCount => TextSource.Target?.Value != null ? 1 : 0;

    protected override void OnAwake()
    {
        Extension.Value = "txt";
        Description.Value = "Plain Text File";
    }

    public async Task<bool> Export(string folder, string name, int exportType)
    {
        // Only type 0 exists, matching the count above.
        if (exportType != 0) throw new ArgumentOutOfRangeException(nameof(exportType));

        var text = TextSource.Target?.Value ?? "";
        var ext = Extension.Value ?? "";

        await default(ToBackground);
        // With name "notes" and extension "txt" the file is notes.txt; a name "a.b" becomes a.txt.
        File.WriteAllText(Path.Combine(folder, Path.ChangeExtension(name, ext)), text);

        return true;
    }

    public LocaleString GetExportDescription(int index) => Description.Value;
    public string GetExportExtension(int index) => ".txt";
}
