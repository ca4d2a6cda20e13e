/*
 * Holds the synced voice settings for each avatar voice mode and fills them with preset values.
 * VoiceModeConfig sets base defaults in its own OnAwake. AvatarAudioConfiguration then applies a
 * preset to each of its Normal, Shout and Broadcast members when it wakes. Callers look up a
 * mode's settings through TryGetConfig.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class VoiceModeConfig : SyncObject
{
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Volume;
    public readonly Sync<float> MinDistance;
    public readonly Sync<float> MaxDistance;
    public readonly Sync<Awwdio.AudioRolloffCurve> RollOffMode;
    public readonly Sync<AudioDistanceSpace> DistanceSpace;
    public readonly Sync<float> MinScale;
    public readonly Sync<float> MaxScale;
    public readonly Sync<bool> Spatialize;
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> SpatialBlend;
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Doppler;
    public readonly Sync<bool> IgnoreAudioEffects;
    public readonly Sync<bool> AllowLocallyIgnoringAudioEffects;

    /// <summary>
    /// Sets the base defaults. Doppler and IgnoreAudioEffects keep their type defaults here, and
    /// MinScale starts at 0 while every preset sets it to 1.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        Volume.Value = 1.0f;
        
        MinDistance.Value = 1.0f;
        MaxDistance.Value = 500f;
        RollOffMode.Value = Awwdio.AudioRolloffCurve.Linear;
        DistanceSpace.Value = AudioDistanceSpace.Local;

        MinScale.Value = 0;
        MaxScale.Value = float.PositiveInfinity;

        Spatialize.Value = true;
        SpatialBlend.Value = 1;

        AllowLocallyIgnoringAudioEffects.Value = true;
    }

    /// <summary>
    /// Whisper lowers the volume to 0.75 and narrows the falloff window to between 1.125 and 1.25,
    /// using exponential rolloff in global distance space.
    /// </summary>
    public void PresetWhisper()
    {
        Volume.Value = 0.75f;
        
        MinDistance.Value = 1.125f;
        MaxDistance.Value = 1.25f;
        RollOffMode.Value = Awwdio.AudioRolloffCurve.Exponential;
        DistanceSpace.Value = AudioDistanceSpace.Global;
        
        MinScale.Value = 1;
        MaxScale.Value = float.PositiveInfinity;
        
        Spatialize.Value = true;
        SpatialBlend.Value = 1;
        Doppler.Value = 0;
    }

    public void PresetNormal()
    {
        Volume.Value= 1.0f;
        
        MinDistance.Value = 1.0f;
        MaxDistance.Value = 500f;
        RollOffMode.Value = Awwdio.AudioRolloffCurve.Linear;
        DistanceSpace.Value = AudioDistanceSpace.Local;

        MinScale.Value = 1;
        MaxScale.Value = float.PositiveInfinity;

        Spatialize.Value = true;
        SpatialBlend.Value = 1;
        Doppler.Value = 0;
    }

    public void PresetShout()
    {
        Volume.Value= 1.0f;
        
        MinDistance.Value = 1.0f;
        MaxDistance.Value = 100f;
        RollOffMode.Value = Awwdio.AudioRolloffCurve.Exponential;
        DistanceSpace.Value = AudioDistanceSpace.Local;

        MinScale.Value = 1;
        MaxScale.Value = float.PositiveInfinity;

        Spatialize.Value = true;
        SpatialBlend.Value = 1;

        Doppler.Value = 0;
    }

    /// <summary>
    /// Broadcast sets both distances to 100000, turns Spatialize off and sets SpatialBlend to 0.
    /// </summary>
    public void PresetBroadcast()
    {
        Volume.Value= 1.0f;
        
        MinDistance.Value = 100000f;
        MaxDistance.Value = 100000f;
        RollOffMode.Value = Awwdio.AudioRolloffCurve.Exponential;
        DistanceSpace.Value = AudioDistanceSpace.Global;


        MinScale.Value = 1;
        MaxScale.Value = float.PositiveInfinity;

        Spatialize.Value = false;
        SpatialBlend.Value = 0;

        Doppler.Value = 0;
    }
}

[Category("Users/Common Avatar System/Audio")]
public class AvatarAudioConfiguration : UserRootComponent
{
    public readonly VoiceModeConfig Normal;
    public readonly VoiceModeConfig Shout;
    public readonly VoiceModeConfig Broadcast;

    /// <summary>
    /// Returns the synced config for the three handled modes and null for any other VoiceMode
    /// value, so callers must check the result before using it.
    /// </summary>
    public VoiceModeConfig? TryGetConfig(VoiceMode mode) => mode switch
    {
        VoiceMode.Normal => Normal,
        VoiceMode.Shout => Shout,
        VoiceMode.Broadcast => Broadcast,
        _ => null,
    };

    /// <summary>
    /// Applies each mode's preset to its member config: Normal gets 1 to 500 with linear rolloff,
    /// Shout gets 1 to 100 with exponential rolloff, and Broadcast is non-spatial.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        Normal.PresetNormal();
        Shout.PresetShout();
        Broadcast.PresetBroadcast();
    }
}
