/*
 * Exposes a display capture as a renderer texture. Update sends the display index to the renderer
 * and stores a callback. The renderer's reply reaches HandlePropertiesUpdate, which increments
 * Version, stores the reported Size and runs that callback. Without a renderer the callback runs
 * at once and Size stays unchanged.
 */
using System;
using Renderite.Shared;
using SkyFrost.Base;
using Elements.Core;

namespace FenrefenEngine;

public class DesktopTexture : DynamicRendererAsset<DesktopTexture>, ITexture2D, ITexture, IRendererAsset, IAsset
{
    /// <summary>
    /// Holds only one pending callback, so a second Update before the reply replaces the first.
    /// </summary>
    private Action onUpdated;

    public int2 Size { get; private set; }

    /// <summary>
    /// Always reports no alpha.
    /// </summary>
    public bool HasAlpha => false;

    protected override RenderAssetManager<DesktopTexture> Manager => base.RenderSystem.DesktopTextures;

    public void Update(int index, Action onUpdated)
    {
        if (Manager == null)
        {
            onUpdated();
            return;
        }
        SetDesktopTextureProperties setDesktopTextureProperties = new SetDesktopTextureProperties();
        setDesktopTextureProperties.assetId = base.AssetId;
        setDesktopTextureProperties.displayIndex = index;
        this.onUpdated = onUpdated;
        base.RenderSystem.SendAssetUpdate(setDesktopTextureProperties);
    }

    public void HandlePropertiesUpdate(DesktopTexturePropertiesUpdate update)
    {
        // Version is incremented before Size changes and before the callback runs.
        Version++;
        Size = update.size;
        onUpdated();
    }

    public override void Unload()
    {
        // Base unloading runs first, then the renderer is told to release the texture.
        base.Unload();
        UnloadDesktopTexture unloadDesktopTexture = new UnloadDesktopTexture();
        unloadDesktopTexture.assetId = base.AssetId;
        base.RenderSystem.SendAssetUpdate(unloadDesktopTexture);
    }
}
