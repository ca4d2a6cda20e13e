using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents an abstract base for procedural audio clips that generate audio data dynamically according to defined
/// rules or algorithms.
/// </summary>
/// <remarks>Derived classes implement specific procedural audio techniques by overriding the methods for
/// clearing and updating audio data. This class also provides the ability to bake the generated audio into a static
/// clip through the inspector UI, enabling exporting procedural audio to a static audio asset. Procedural audio
/// clips are typically used for real-time sound synthesis or generation where the audio data changes dynamically at
/// runtime.</remarks>
public abstract class ProceduralAudioClip : ProceduralAssetProvider<AudioClip>
{
    /// <summary>
    /// Defines the channel configuration used for constructing the target clip during <see cref="UpdateAudioData(AudioX)"/> and
    /// the comparison against the <see cref="AudioClip"/>'s current channel configuration.
    /// </summary>
    protected abstract ChannelConfiguration Channels { get; }

    protected override void AssetCreated(AudioClip asset)
    {

    }

    /// <summary>
    /// Defines the sample rate of the clip to be set during <see cref="UpdateAudioData(AudioX)"/> and against it's
    /// <see cref="AudioClip"/>'s asset asset's current sample rate.
    /// </summary>
    protected virtual int SampleRate => Engine.AudioSystem.SampleRate;

    /// <summary>
    /// Has a reference to the procedural audio.
    /// </summary>
    protected AudioX clip
    {
        get;
        private set;
    }

    /// <summary>
    /// Prepares the audio data with the user-defined settings
    /// </summary>
    private void PrepareAudioClip()
    {
        // A new AudioX is built only when none exists or the channel layout or sample rate
        // changed; otherwise the buffer is reused.
        if (clip == null || clip.Channels != Channels || clip.SampleRate != SampleRate)
        {
            // Drop the old clip before allocating the new one
            clip = null;
            clip = new AudioX(Channels, SampleRate);
        }
    }

    protected override void UploadAssetData(AssetIntegrated integratedCallback)
    {
        // Reference comparison: uploading the same AudioX again reports no change.
        if (Asset.Data != clip)
        {
            Asset.SetFromClip(clip);
            integratedCallback(true);
        }
        else
        {
            integratedCallback(false);
        }
    }

    protected override void UpdateAssetData(AudioClip asset)
    {
        PrepareAudioClip();

        // This should not happen but checking here nonetheless in case it ever does in the future
        if (clip != null)
            UpdateAudioData(clip);
    }

    protected sealed override async ValueTask UpdateAssetDataAsync(AudioClip asset)
    {
        PrepareAudioClip();

        // This should not happen but checking here nonetheless in case it ever does in the future
        if (clip != null)
            await UpdateAudioDataAsync(clip).ConfigureAwait(false);
    }

    protected override void ClearAsset()
    {
        clip = null;
        ClearAudioData();
    }

    /// <summary>
    /// Fills the passed audio clip with the procedural clip's sample data
    /// </summary>
    /// <param name="clip">The audio clip to fill.</param>
    protected virtual void UpdateAudioData(AudioX clip) => throw new NotImplementedException("Derived class must override this method");

    /// <summary>
    /// Fills the passed audio clip with the procedural clip's sample data asynchronously.
    /// </summary>
    /// <param name="clip">The audio clip to fill.</param>
    protected virtual Task UpdateAudioDataAsync(AudioX clip) => throw new NotImplementedException("Derived class must override this method");

    /// <summary>
    /// Informs derived classes that the audio data has been cleared and that they must clean up any resources they hold.
    /// </summary>
    protected abstract void ClearAudioData();

    public override void BuildInspectorUI(UIBuilder ui)
    {
        base.BuildInspectorUI(ui);
        ui.Button("Inspector.Audio.BakeAudio".AsLocaleKey(), OnBakeAudio);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnBakeAudio(IButton button, ButtonEventData eventData)
    {
        // Disabling the button stops a second bake from starting while this one runs.
        button.Enabled = false;
        BakeClip();
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void BakeClip()
    {
        StartTask(BakeClipAsync);
    }

    private async Task BakeClipAsync()
    {
        object bakeLock = new object();
        // The read lock keeps the asset data from changing while it is saved off the world thread.
        await Asset.RequestReadLock(bakeLock);

        StaticAudioClip generated;
        await default(ToBackground);

        Uri url;
        try
        {
            url = await Engine.LocalDB.SaveAssetAsync(Asset.Data).ConfigureAwait(false);
        }
        finally
        {
            // Released in finally so a failed save does not leave the asset locked.
            Asset.ReleaseReadLock(bakeLock);
        }

        // Components may only be attached on the world thread, so execution returns there first.
        await default(ToWorld);
        generated = Slot.AttachComponent<StaticAudioClip>();
        generated.URL.Value = url;

        // Redirect references to the static audio clip, then destroy this component
        World.ReplaceReferenceTargets(this, generated);
        // References are moved to the static clip before this component is destroyed, so none are
        // left dangling.
        Destroy();
    }

    protected override void GenerateErrorIndication()
    {
        // Set each sample in a random range of -5% - 5%
        RandomXGenerator random = new RandomXGenerator();
        // Unseeded, so the noise differs on every call.
        for (int i = 0; i < clip.RawSamples.Length; i++)
            clip.RawSamples[i] = random.Range(-0.05f, 0.05f);
    }
}
