/*
 * A renderable component that draws a point render buffer as billboards with a material. It
 * reports being added, removed or changed to the render's billboard buffer manager, which it
 * reaches through Manager.
 */
using Renderite.Shared;
using System;

namespace FenrefenEngine;

[Category("Rendering")]
public class BillboardRenderBufferRenderer : ChangeHandlingRenderableComponent
{
    public readonly AssetRef<PointRenderBuffer> Buffer;

    public readonly AssetRef<Material> Material;

    public readonly Sync<BillboardAlignment> Alignment;

    public readonly Sync<MotionVectorMode> MotionVectorMode;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> MinBillboardScreenSize;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> MaxBillboardScreenSize;

    public BillboardBufferRendererManager Manager => Render.BillboardBufferRenderers;

    public override void InitRenderableState()
    {
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // Only the upper screen-size limit gets a default here, 0.9 within its 0 to 1 range.
        MaxBillboardScreenSize.Value = 0.9f;
    }

    protected override void RegisterAddedOrRemoved()
    {
        Manager.RenderableAddedOrRemoved(this);
    }

    protected override void RegisterChanged()
    {
        Manager.RegisterChangedState(this);
    }
}
