/*
 * Attaches asset provider components to a slot, reusing one already on that slot whose URL and
 * other compared settings match. The texture, cubemap and sprite helpers return null for a null
 * URL unless evenNull is set; a null URL is never looked up, so it always gets a new component.
 * The mesh, audio clip and font helpers always return null for a null URL. PlayOneShot builds a
 * slot carrying an audio output, clip player and stopped-playable cleaner, and starts playback.
 */
using System;
using Elements.Core;

using Renderite.Shared;

namespace FenrefenEngine;

public static class SlotAssets
{
    /// <summary>
    /// Applies the single wrapMode to both U and V.
    /// </summary>
    public static StaticTexture2D AttachTexture(this Slot slot, Uri url, bool getExisting = true, bool uncompressed = false, bool directLoad = false, bool evenNull = false, TextureWrapMode wrapMode = TextureWrapMode.Repeat, int? maxSize = null)
    {
        return slot.AttachTexture(url, getExisting, uncompressed, directLoad, evenNull, wrapMode, wrapMode, maxSize);
    }

    /// <summary>
    /// A match needs equal URL, Uncompressed and both wrap modes; directLoad and maxSize are not
    /// compared, so an existing texture keeps its DirectLoad.
    /// </summary>
    public static StaticTexture2D AttachTexture(this Slot slot, Uri url, bool getExisting, bool uncompressed, bool directLoad, bool evenNull, TextureWrapMode wrapU, TextureWrapMode wrapV, int? maxSize = null)
    {
        if (url == null && !evenNull)
        {
            return null;
        }

        StaticTexture2D staticTexture2D = null;
        if (getExisting && url != null)
        {
            staticTexture2D = slot.GetComponent<StaticTexture2D>((StaticTexture2D t) => t.URL.Value == url && t.Uncompressed.Value == uncompressed && t.WrapModeU.Value == wrapU && t.WrapModeV.Value == wrapV);
        }

        if (staticTexture2D == null)
        {
            staticTexture2D = slot.AttachComponent<StaticTexture2D>();
            staticTexture2D.URL.Value = url;
            staticTexture2D.Uncompressed.Value = uncompressed;
            staticTexture2D.DirectLoad.Value = directLoad;
            staticTexture2D.WrapModeU.Value = wrapU;
            staticTexture2D.WrapModeV.Value = wrapV;
            staticTexture2D.MaxSize.Value = maxSize;
        }
        else if (staticTexture2D.MaxSize.Value < maxSize)
        {
            staticTexture2D.MaxSize.Value = maxSize;
        }

        return staticTexture2D;
    }

    public static StaticCubemap AttachCubemap(this Slot slot, Uri url, bool getExisting = true, bool evenNull = false)
    {
        if (url == null && !evenNull)
        {
            return null;
        }

        StaticCubemap staticCubemap = null;
        if (getExisting && url != null)
        {
            staticCubemap = slot.GetComponent<StaticCubemap>((StaticCubemap t) => t.URL.Value == url);
        }

        if (staticCubemap == null)
        {
            staticCubemap = slot.AttachComponent<StaticCubemap>();
            staticCubemap.URL.Value = url;
        }

        return staticCubemap;
    }

    /// <summary>
    /// The existing sprite is matched only by its StaticTexture2D URL; uncompressed is not
    /// compared.
    /// </summary>
    public static SpriteProvider AttachSprite(this Slot slot, Uri url, bool uncompressed = false, bool evenNull = false, bool getExisting = true, int? maxSize = null)
    {
        if (url == null && !evenNull)
        {
            return null;
        }

        SpriteProvider spriteProvider;
        if (getExisting && url != null)
        {
            spriteProvider = slot.GetComponent<SpriteProvider>((SpriteProvider s) => (s.Texture.Target as StaticTexture2D)?.URL.Value == url);
            if (spriteProvider != null)
            {
                if (maxSize.HasValue)
                {
                    // The match predicate only accepts providers whose texture is a
                    // StaticTexture2D, so this cast holds.
                    StaticTexture2D staticTexture = (StaticTexture2D)spriteProvider.Texture.Target;
                    // The cap is raised only when one is already set and is below the request, so
                    // an uncapped texture stays uncapped.
                    if (staticTexture.MaxSize.Value.HasValue && (staticTexture.MaxSize.Value ?? 0) < (maxSize ?? 0))
                    {
                        staticTexture.MaxSize.Value = maxSize;
                    }
                }

                return spriteProvider;
            }
        }

        // The texture is found or created with Repeat wrapping, then switched to Clamp through
        // WrapMode.
        StaticTexture2D texture = slot.AttachTexture(url, getExisting, uncompressed, directLoad: false, evenNull, TextureWrapMode.Repeat, maxSize);
        texture.WrapMode = TextureWrapMode.Clamp;
        spriteProvider = slot.AttachComponent<SpriteProvider>();
        spriteProvider.Texture.Target = texture;
        return spriteProvider;
    }

    /// <summary>
    /// Always attaches a new provider; no existing one is reused.
    /// </summary>
    public static SpriteProvider AttachSprite(this Slot slot, IAssetProvider<ITexture2D> texture)
    {
        SpriteProvider spriteProvider = slot.AttachComponent<SpriteProvider>();
        spriteProvider.Texture.Target = texture;
        return spriteProvider;
    }

    /// <summary>
    /// The mesh, audio clip and font helpers share this shape: null URL gives null, and a match is
    /// by URL alone.
    /// </summary>
    public static StaticMesh AttachStaticMesh(this Slot slot, Uri url, bool getExisting = true)
    {
        if (url == null)
        {
            return null;
        }

        StaticMesh staticMesh = null;
        if (getExisting)
        {
            staticMesh = slot.GetComponent<StaticMesh>((StaticMesh m) => m.URL.Value == url);
        }

        if (staticMesh == null)
        {
            staticMesh = slot.AttachComponent<StaticMesh>();
            staticMesh.URL.Value = url;
        }

        return staticMesh;
    }

    public static StaticAudioClip AttachAudioClip(this Slot slot, Uri url, bool getExisting = true)
    {
        if (url == null)
        {
            return null;
        }

        StaticAudioClip staticAudioClip = null;
        if (getExisting)
        {
            staticAudioClip = slot.GetComponent<StaticAudioClip>((StaticAudioClip a) => a.URL.Value == url);
        }

        if (staticAudioClip == null)
        {
            staticAudioClip = slot.AttachComponent<StaticAudioClip>();
            staticAudioClip.URL.Value = url;
        }

        return staticAudioClip;
    }

    public static StaticFont AttachFont(this Slot slot, Uri url, bool getExisting = true)
    {
        if (url == null)
        {
            return null;
        }

        StaticFont staticFont = null;
        if (getExisting)
        {
            staticFont = slot.GetComponent<StaticFont>((StaticFont t) => t.URL.Value == url);
        }

        if (staticFont == null)
        {
            staticFont = slot.AttachComponent<StaticFont>();
            staticFont.URL.Value = url;
        }

        return staticFont;
    }

    /// <summary>
    /// Plays at the slot's current global position; parent chooses between this slot and the world
    /// root as the new slot's parent.
    /// </summary>
    public static AudioOutput PlayOneShot(this Slot slot, IAssetProvider<AudioClip> clip, float volume = 1f, bool spatialize = true, bool? global = null, float speed = 1f, bool parent = true, AudioDistanceSpace distanceSpace = AudioDistanceSpace.Local, bool localUserOnly = false)
    {
        return slot.World.PlayOneShot(slot.GlobalPosition, clip, volume, spatialize, global, speed, parent ? slot : null, distanceSpace, localUserOnly);
    }

    /// <summary>
    /// Creates a slot named OneShotAudio (a local slot when localUserOnly) under parentUnder or the
    /// root, and wires the player into the output and the cleaner. SpatialBlend is 1 when
    /// spatialized and 0 otherwise.
    /// </summary>
    public static AudioOutput PlayOneShot(this World world, float3 position, IAssetProvider<AudioClip> clip, float volume = 1f, bool spatialize = true, bool? global = null, float speed = 1f, Slot parentUnder = null, AudioDistanceSpace distanceSpace = AudioDistanceSpace.Local, bool localUserOnly = false)
    {
        Slot slot = parentUnder ?? world.RootSlot;
        Slot audioSlot = (localUserOnly ? slot.AddLocalSlot("OneShotAudio") : slot.AddSlot("OneShotAudio"));
        audioSlot.GlobalPosition = position;
        AudioOutput audioOutput = audioSlot.AttachComponent<AudioOutput>();
        AudioClipPlayer audioClipPlayer = audioSlot.AttachComponent<AudioClipPlayer>();
        StoppedPlayableCleaner stoppedPlayableCleaner = audioSlot.AttachComponent<StoppedPlayableCleaner>();
        if (localUserOnly)
        {
            // The output is enabled for the local user, while the override's default of false
            // turns it off for everyone else.
            var valueOverride = ValueUserOverride.OverrideForUser(audioOutput.EnabledField, world.LocalUser, true);
            valueOverride.Default.Value = false;
        }

        audioClipPlayer.Clip.Target = clip;
        audioOutput.Source.Target = audioClipPlayer;
        audioOutput.AudioTypeGroup.Value = AudioTypeGroup.SoundEffect;
        audioOutput.DistanceSpace.Value = distanceSpace;
        audioOutput.SpatialBlend.Value = ((!spatialize) ? 0f : 1f);
        audioOutput.Spatialize.Value = spatialize;
        audioOutput.Global.Value = global;
        audioOutput.Volume.Value = volume;
        stoppedPlayableCleaner.Playable.Target = audioClipPlayer;
        // The cleaner watches the player with a half-second grace period.
        stoppedPlayableCleaner.GracePeriod.Value = 0.5f;
        audioClipPlayer.Speed = speed;
        // Play is called only after the clip, output and cleaner are wired.
        audioClipPlayer.Play();
        return audioOutput;
    }
}
