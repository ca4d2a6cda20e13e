/*
 * Renders particle trails through a renderer module whose per-instance data reads trail spans and
 * the buffer layout from the native trails module. SetupVisuals attaches a local trail buffer
 * provider and a buffer renderer to the data's root, links them, and applies the material and
 * display settings. UpdateVisuals builds an upload message that describes the native raw buffer
 * and hands it to the buffer asset, which reports completion through OnSubmitted. If there is no
 * asset or no renderer, completion is reported at once instead.
 */
using System;
using Elements.Core;
using PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public abstract class TrailRendererModule<M> : ParticleSystemRendererModule<M, TrailRendererModule<M>.TrailsRenderData> where M : ParticleModule, ITrailsModule, new()
{
    /// <summary>
    /// Per-instance state holds the attached buffer provider and renderer, plus views into the
    /// native module's trail data.
    /// </summary>
    public class TrailsRenderData : ModuleRenderData
    {
        public LocalTrailRenderBufferProvider buffer;
        public TrailsRenderBufferRenderer renderer;

        /// <summary>
        /// Trails is sliced to TrailCount, while the position, color and size spans are returned
        /// whole.
        /// </summary>
        public Span<TrailOffset> Trails => ((ITrailsModule)base.ModuleManager.NativeModule).Trails.Slice(0, ((ITrailsModule)base.ModuleManager.NativeModule).TrailCount);

        public Span<float3> TrailPositions => ((ITrailsModule)base.ModuleManager.NativeModule).TrailPositions;

        public Span<color> TrailColors => ((ITrailsModule)base.ModuleManager.NativeModule).TrailColors;

        public Span<float> TrailSizes => ((ITrailsModule)base.ModuleManager.NativeModule).TrailSizes;

        public TrailRenderBufferUpload GenerateUploadMessage()
        {
            TrailRenderBufferUpload result = new TrailRenderBufferUpload();
            // The message describes the native raw buffer by its descriptor, its counts and the
            // offset of each section.
            result.buffer = ((ITrailsModule)base.ModuleManager.NativeModule).RawData.Descriptor;
            result.trailsCount = ((ITrailsModule)base.ModuleManager.NativeModule).TrailCount;
            result.trailPointCount = ((ITrailsModule)base.ModuleManager.NativeModule).TrailPointCount;
            result.trailsOffset = ((ITrailsModule)base.ModuleManager.NativeModule).TrailsOffset;
            result.positionsOffset = ((ITrailsModule)base.ModuleManager.NativeModule).PositionsOffset;
            result.colorsOffset = ((ITrailsModule)base.ModuleManager.NativeModule).ColorsOffset;
            result.sizesOffset = ((ITrailsModule)base.ModuleManager.NativeModule).SizesOffset;
            return result;
        }

        public void OnSubmitted(TrailsRenderBuffer buffer)
        {
            // The buffer argument is not used; completion is reported through onSubmitted with the
            // owning module.
            onSubmitted(Owner);
        }
    }

    public readonly AssetRef<Material> Material;

    public readonly Sync<TrailTextureMode> TextureMode;

    public readonly Sync<MotionVectorMode> MotionVectorMode;

    public readonly Sync<bool> GenerateLightingData;

    protected override void OnAwake()
    {
        base.OnAwake();
        // The defaults are stretched texturing and object motion vectors, and GenerateLightingData
        // keeps its bool default.
        TextureMode.Value = TrailTextureMode.Stretch;
        MotionVectorMode.Value = Renderite.Shared.MotionVectorMode.Object;
    }

    protected override void UpdateRenderer(TrailsRenderData data)
    {
        // Copies this module's material and settings onto the attached renderer.
        data.renderer.Material.Target = Material.Target;
        data.renderer.GenerateLightingData.Value = GenerateLightingData.Value;
        data.renderer.TextureMode.Value = TextureMode.Value;
        data.renderer.MotionVectorMode.Value = MotionVectorMode.Value;
    }

    protected override void SetupVisuals(TrailsRenderData data)
    {
        base.SetupVisuals(data);
        // Both components are attached before the renderer's Buffer is pointed at the provider,
        // and UpdateRenderer runs only after they are linked.
        data.buffer = data.root.AttachComponent<LocalTrailRenderBufferProvider>(runOnAttachBehavior: true);
        data.renderer = data.root.AttachComponent<TrailsRenderBufferRenderer>(runOnAttachBehavior: true);
        data.renderer.Buffer.Target = data.buffer;
        UpdateRenderer(data);
    }

    protected override void UpdateVisuals(TrailsRenderData data)
    {
        if (data == null)
        {
            throw new ArgumentNullException("data");
        }

        TrailsRenderBuffer asset = data.buffer.Asset;
        // With no asset or no renderer there is nothing to upload, so completion is reported
        // immediately.
        if (asset == null || !base.Engine.RenderSystem.HasRenderer)
        {
            data.onSubmitted(this);
        }
        else
        {
            // data.OnSubmitted is passed as the callback that reports completion after the buffers
            // are updated.
            asset.UpdateBuffers(data.GenerateUploadMessage(), data.OnSubmitted);
        }
    }
}
