/*
 * Publishes a video stream through referenced members: a texture asset reference, an audio source
 * reference, an aspect ratio, a sink URL and an enabled-flag reference. SetSource sets the
 * texture, audio, enabled flag and aspect ratio together. SetSinkURL sets only the URL, so the two
 * can be called separately. InitializeSyncMembers creates the members, and GetSyncMember indexes
 * them after the inherited ones.
 */
using System;
using SkyFrost.Base;

namespace FenrefenEngine;

public class VideoStreamInterface : EntityInterface
{
    /// <summary>
    /// Points at an asset-reference field rather than holding a texture, so SetSource stores a
    /// texture provider into that field.
    /// </summary>
    public SyncRef<AssetRef<ITexture2D>> Texture;

    public SyncRef<SyncRef<IWorldAudioDataSource>> Audio;

    public SyncRef<IField<float>> AspectRatio;

    public SyncRef<IField<string>> StreamSinkURL;

    /// <summary>
    /// Like Audio, this is a reference to a reference field, so the enabled flag is stored as a
    /// link to another bool field, not as a copied value.
    /// </summary>
    public SyncRef<SyncRef<IField<bool>>> StreamEnabled;

    protected override string ItemTag => RecordTags.VideoStream;

    /// <summary>
    /// Calling this with only three arguments stores the default aspect ratio of 1, meaning a
    /// square frame.
    /// </summary>
    public void SetSource(IAssetProvider<ITexture2D> texture, IWorldAudioDataSource audio, IField<bool> enabled, float aspectRatio = 1f)
    {
        SyncFieldHelper.TrySetTarget(Texture, texture);
        SyncFieldHelper.TrySetTarget(Audio, audio);
        SyncFieldHelper.TrySetTarget(StreamEnabled, enabled);
        SyncFieldHelper.TrySetTarget(AspectRatio, aspectRatio);
    }

    public void SetSinkURL(string url)
    {
        SyncFieldHelper.TrySetTarget(StreamSinkURL, url);
    }

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Texture = new SyncRef<AssetRef<ITexture2D>>();
        Audio = new SyncRef<SyncRef<IWorldAudioDataSource>>();
        AspectRatio = new SyncRef<IField<float>>();
        StreamSinkURL = new SyncRef<IField<string>>();
        StreamEnabled = new SyncRef<SyncRef<IField<bool>>>();
    }

    public override ISyncMember GetSyncMember(int index)
    {
        // Positions 7 to 11 follow declaration order, so index 10 returns StreamSinkURL. Indices 0
        // to 6 are inherited, and anything past 11 throws ArgumentOutOfRangeException.
        return index switch
        {
            0 => persistent, 
            1 => updateOrder, 
            2 => EnabledField, 
            3 => ItemName, 
            4 => SpawningUser, 
            5 => SpawningUserID, 
            6 => IsInstance, 
            7 => Texture, 
            8 => Audio, 
            9 => AspectRatio, 
            10 => StreamSinkURL, 
            11 => StreamEnabled, 
            _ => throw new ArgumentOutOfRangeException(), 
        };
    }

    public static VideoStreamInterface __New()
    {
        return new VideoStreamInterface();
    }
}
