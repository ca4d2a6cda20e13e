/*
 * Render target sized and configured through the renderer. Update records the size and sends the
 * format, storing a callback that HandleResult takes atomically, bumps Version and runs; without a
 * renderer the callback runs at once. Readback goes through the manager, or returns default data
 * without a renderer.
 */
using Elements.Core;
using Renderite.Shared;
using System;
using System.Threading;

namespace FenrefenEngine;

public class RenderTexture : DynamicRendererAsset<RenderTexture>, ITexture2D, ITexture, IRendererAsset, IAsset
{
    private int2 _lastSize;
    private Action? _onUpdated;

    /// <summary>
    /// This is the last requested size, set before the renderer confirms it.
    /// </summary>
    public int2 Size => _lastSize;
    public bool HasAlpha => true;

    protected override RenderTextureManager? Manager => RenderSystem.RenderTextures;

    public void Readback(TextureFormat format, RenderTextureReadbackHandler callback)
    {
        if (RenderSystem.HasRenderer)
        {
            Manager.ScheduleReadback(
                asset: this,
                format: format,
                callback: callback);
        }
        else
        {
            callback(this, format, default);
        }
    }

    public void Update(int2 size, int depth, TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV, Action onUpdated)
    {
        _lastSize = size;

        if (RenderSystem.HasRenderer)
        {
            SetRenderTextureFormat format = new()
            {
                assetId = AssetId,
                size = size,
                depth = depth,
                filterMode = filterMode,
                anisoLevel = anisoLevel,
                wrapU = wrapU,
                wrapV = wrapV
            };
            _onUpdated = onUpdated;
            RenderSystem.SendAssetUpdate(format);
        }
        else
        {
            onUpdated();
        }
    }

    public void HandleResult(RenderTextureResult result)
    {
        // The atomic swap lets a stored callback run at most once, even against a concurrent
        // Unload clearing it.
        Action? onUpdated = Interlocked.Exchange(ref _onUpdated, null);
        Version++;
        onUpdated?.Invoke();
    }

    public override void Unload()
    {
        // With the callback dropped, a result arriving after unload invokes nothing.
        _onUpdated = null;

        if (Manager is not null)
        {
            RenderSystem.SendAssetUpdate(new UnloadRenderTexture()
            {
                assetId = AssetId,
            });
        }

        base.Unload();
    }
}
