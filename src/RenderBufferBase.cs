/*
 * Base for dynamic renderer buffers that allows one update in flight at a time. UpdateBuffers
 * stamps the asset id, sends the data and stores the callback; HandleBuffersConsumed clears and
 * runs it. Without a manager the callback runs immediately.
 */
using Renderite.Shared;
using System;

namespace FenrefenEngine;

public abstract class RenderBufferBase<A, D> : DynamicRendererAsset<A> where A : RenderBufferBase<A, D> where D : RenderBufferUpload
{
    public void UpdateBuffers(D data, Action<A> onBuffersConsumed)
    {
        if (Manager == null)
        {
            onBuffersConsumed(this as A);
            return;
        }
        if (this.onBuffersConsumed != null)
        {
            // Throws while an earlier update still waits for HandleBuffersConsumed.
            throw new InvalidOperationException("Cannot update buffers while there's active update running");
        }
        this.onBuffersConsumed = onBuffersConsumed;
        data.assetId = AssetId;
        RenderSystem.SendAssetUpdate(data);
    }

    public void HandleBuffersConsumed()
    {
        if (onBuffersConsumed == null)
        {
            throw new InvalidOperationException("There's currently no buffer operation waiting");
        }
        Action<A> action = onBuffersConsumed;
        // Cleared before running so the callback can start the next update.
        onBuffersConsumed = null;
        action(this as A);
    }

    private Action<A> onBuffersConsumed;

    public override void Unload()
    {
    }
}
