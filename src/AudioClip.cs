/*
 * Opens an audio asset's file as an AudioX decoder and keeps it with a playback rate ratio against
 * the engine's audio output. LoadTargetVariant gathers the file and reports download progress. It
 * then opens the file from disk or from an in-memory copy, depending on the variant's load mode,
 * and may decode and resample it before handing it to SetFromClip, which sets Data and BaseRate.
 * GetOriginalAudioData builds a fresh AudioX from the gathered file when the asset has a URL and
 * otherwise returns Data, and Unload disposes and clears Data.
 */
using System;
using System.IO;
using System.Runtime;
using System.Threading.Tasks;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class AudioClip : Asset<AudioClipVariantDescriptor>
{
    public AudioX Data { get; private set; }

    /// <summary>
    /// Ratio of the clip's sample rate to the audio system's output rate: a 44100 Hz clip on 48000
    /// Hz output gives 0.91875, and a clip resampled with Conform gives 1.0.
    /// </summary>
    public double BaseRate { get; private set; }

    public async Task<AudioX> GetOriginalAudioData()
    {
        // With a URL a new AudioX is created from the gathered file instead of reusing Data, so
        // the caller gets its own instance; Data is the fallback only for assets without a URL.
        if (AssetURL != null)
        {
            await default(ToBackground);
            string file = await AssetManager.GatherAssetFile(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
            // Moves back to a background context after the gather so the AudioX construction below
            // runs off the caller's context.
            await default(ToBackground);
            if (file == null)
            {
                return null;
            }
            return new AudioX(file);
        }
        if (Data != null)
        {
            return Data;
        }
        return null;
    }

    public void SetFromClip(AudioX clip)
    {
        Data = clip;
        // Requires a non-null clip, since its SampleRate is read right after assignment.
        BaseRate = (double)Data.SampleRate / (double)base.Engine.AudioSystem.SampleRate;
    }

    protected override async Task LoadTargetVariant(AudioClipVariantDescriptor variant)
    {
        GatherResult gatherResult = await AssetManager.GatherAsset(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
        // The progress handler is attached only when the gather produced a job; otherwise
        // DownloadProgress is not updated here.
        gatherResult.gatherJob?.ProgressUpdated += delegate(float progress)
        {
            DownloadProgress = progress;
        };
        string filePath = await gatherResult.GetFile().ConfigureAwait(continueOnCapturedContext: false);
        if (!File.Exists(filePath))
        {
            FailLoad("Could not gather asset");
            return;
        }
        try
        {
            AudioLoadMode loadMode = variant.LoadMode;
            // StreamFromMemory reads the whole file into a MemoryStream and passes the extension
            // so the format can still be identified; every other mode opens the file path
            // directly.
            AudioX audioX = ((loadMode != AudioLoadMode.StreamFromMemory) ? new AudioX(filePath) : new AudioX(new MemoryStream(File.ReadAllBytes(filePath)), Path.GetExtension(filePath)));
            // Automatic fully decodes only clips with a Duration of at most 10.0: a 4.5 clip is
            // decoded, a 30.0 clip is left undecoded.
            if (loadMode == AudioLoadMode.FullyDecode || (loadMode == AudioLoadMode.Automatic && audioX.Duration <= 10.0))
            {
                audioX.FullyDecode();
                // Resampling happens only on fully decoded clips; other clips keep their native
                // rate and rely on BaseRate.
                if (variant.SampleRateMode == SampleRateMode.Conform)
                {
                    audioX.Resample(base.Engine.AudioSystem.SampleRate);
                }
            }
            SetFromClip(audioX);
        }
        catch (Exception ex)
        {
            // Any exception from opening, decoding or resampling is logged with the path and URL
            // and turned into a failed load instead of propagating.
            UniLog.Warning($"Couldn't load audio file {filePath} ({AssetURL}):\n{DebugManager.PreprocessException(ex)}");
            FailLoad("Could not load audio file");
        }
    }

    public override void Unload()
    {
        // Data is null when loading failed or never ran.
        Data?.Dispose();
        Data = null;
    }
}
