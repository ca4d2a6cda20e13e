/*
 * Renderer point buffer asset; its update handling comes from RenderBufferBase, using the point
 * buffer manager.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class PointRenderBuffer : RenderBufferBase<PointRenderBuffer, PointRenderBufferUpload>
{
    protected override RenderAssetManager<PointRenderBuffer>? Manager => RenderSystem.PointBuffers;
}
