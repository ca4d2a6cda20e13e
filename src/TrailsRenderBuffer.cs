/*
 * Renderer trails buffer asset; its update handling comes from RenderBufferBase, using the trail
 * buffer manager.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class TrailsRenderBuffer : RenderBufferBase<TrailsRenderBuffer, TrailRenderBufferUpload>
{
    protected override RenderAssetManager<TrailsRenderBuffer>? Manager => RenderSystem.TrailBuffers;
}
