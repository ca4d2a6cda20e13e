/*
 * Loads an asset's document file into a DocumentX. LoadTargetVariant gathers the file and tracks
 * download progress. It then passes the file to LoadFromFile, and a missing file or a load
 * exception becomes a failed load. Unload disposes and clears Data.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Assets;
using SkyFrost.Base;

namespace FenrefenEngine;

public class Document : Asset<FenrefenEngine.Assets.DocumentVariantDescriptor>
{
    public DocumentX Data { get; private set; }

    /// <summary>
    /// Catches any exception, logs it and returns false, leaving Data unchanged on failure.
    /// </summary>
    private bool LoadFromFile(string file)
    {
        try
        {
            Data = new DocumentX(file);
            return true;
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception trying to load document file {file}\n{ex}");
            return false;
        }
    }

    public override void Unload()
    {
        Data?.Dispose();
        Data = null;
    }

    protected override async Task LoadTargetVariant(FenrefenEngine.Assets.DocumentVariantDescriptor variant)
    {
        GatherResult gatherResult = await AssetManager.GatherAsset(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
        gatherResult.gatherJob?.ProgressUpdated += delegate(float progress)
        {
            DownloadProgress = progress;
        };
        string file = await gatherResult.GetFile().ConfigureAwait(continueOnCapturedContext: false);
        // The gathered path is checked for existence before parsing, since the gather can yield a
        // path with no file behind it.
        if (!File.Exists(file))
        {
            FailLoad("Could not gather asset file");
        }
        else if (!LoadFromFile(file))
        {
            FailLoad("Failed to load document file " + file);
        }
    }
}
