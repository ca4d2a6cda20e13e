using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Defines a component that dynamically generates an animation containing text subtitles from a specified subtitle
/// file.
/// </summary>
/// <remarks>The DynamicSubtitleProvider asynchronously loads subtitle data from the file referenced by the
/// AssetURL property and imports it into an animation animx. The animation is updated whenever the source data
/// changes, making this component suitable for scenarios where subtitles need to be displayed in sync with media
/// playback. If the subtitle file cannot be loaded, the resulting animation will be empty.</remarks>
[Category(new string[] { "Assets/Procedural Animations" })]
public class DynamicSubtitleProvider : ProceduralAnimation
{
    /// <summary>
    /// Hosts the URL link to a subtitle file.
    /// </summary>
    public readonly Sync<Uri> AssetURL;

    /// <summary>
    /// Determines whether the animation should be updated asynchronously.
    /// </summary>
    protected override bool UseAsyncUpdate
    {
        get { return true; }
    }

    // Nothing is cached outside animx, so there is nothing extra to release.
    protected override void ClearAnimationData()
    {

    }
    protected override void GenerateErrorIndication()
    {

    }
    // The previous contents are cleared first, so a missing URL, missing file or failed import
    // leaves an empty animation of zero duration.
    protected override async Task UpdateAnimationDataAsync(AnimX animx)
    {
        animx.Clear();
        animx.GlobalDuration = 0f;
        string path = null;
        Uri uri = AssetURL.Value;
        if (uri != null)
        {
            path = await Engine.AssetManager.GatherAssetFile(uri).ConfigureAwait(continueOnCapturedContext: false);
        }
        // A null path is possible when no URL is set; File.Exists returns false for null, so no
        // separate check is needed.
        if (File.Exists(path))
        {
            try
            {
                using FileStream stream = File.OpenRead(path);
                SubtitleImporter.Import(stream, animx, "Subtitle", "Text");
                // Marks the data as changed so that the next upload reports the change.
                instanceChanged = true;
            }
            catch (Exception ex)
            {
                UniLog.Error("Exception importing subtitles:\n" + ex, true);
                // Partial import results are discarded so the animation stays empty rather than
                // half filled.
                animx.Clear();
            }
        }
    }
}
