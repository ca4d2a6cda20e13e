/*
 * Renders a slot from a chosen viewpoint into an image asset saved to the local database, and can
 * wrap that asset in a texture component. The size-based overload works out a camera pose and clip
 * range. The settings-based overload renders the slot alone against a transparent background and
 * crops the bitmap. When cropping leaves an empty image, it renders again with the full skybox
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static partial class SlotRenderer
{
    public static void GetRenderPoint(this Slot slot, out float3 globalPosition, out floatQ globalRotation, int2 size,
        float3 sourcePosition, float fov = 60f)
    {
        // Uses the same camera pose as the overload that also yields near and far clip distances,
        // and discards those two outputs.
        GetRenderPoint(slot, out globalPosition, out globalRotation, out _, out _, size, sourcePosition, fov);
    }

    public static async Task<Uri> RenderToAsset(this Slot slot, int2 size, float3 sourcePosition, float fov = 60f,
        string format = "png", int quality = 80, List<Slot> excludeObjects = null)
    {
        GetRenderPoint(slot, out var globalPosition, out var globalRotation, out var nearClip, out var farClip, size,
            sourcePosition, fov);
        var renderTask = new RenderTask(globalPosition, globalRotation);
        renderTask.parameters.fov = fov;
        renderTask.parameters.resolution = size;
        // The computed clip range is widened: near is halved, and far becomes near plus three
        // times far. With near 2 and far 4, the render uses 1 and 14.
        renderTask.parameters.nearClip = nearClip * 0.5f;
        renderTask.parameters.farClip = nearClip + farClip * 3f;
        renderTask.excludeObjects = excludeObjects;
        return await slot.RenderToAsset(renderTask, format, quality);
    }

    public static async Task<Uri> RenderToAsset(this Slot slot, RenderTask renderSettings, string format = "png",
        int quality = 80)
    {
        var world = slot.World;
        // Only the slot itself is rendered, with post-processing off and a fully transparent clear
        // colour, so PostProcess can crop to the pixels the object covers.
        renderSettings.parameters.textureFormat = TextureFormat.RGBA32;
        renderSettings.customPostProcess = PostProcess;
        renderSettings.renderObjects = new List<Slot>();
        renderSettings.renderObjects.Add(slot);
        renderSettings.parameters.postProcessing = false;
        renderSettings.parameters.clearMode = CameraClearMode.Color;
        renderSettings.ClearColor = colorX.Clear;
        // The render runs as a task started on the world's coroutine manager, and its bitmap is
        // awaited here.
        var bitmap = await world.Coroutines.StartTask(async () =>
        {
            return await world.Render.RenderToBitmap(renderSettings).ConfigureAwait(false);
        }).ConfigureAwait(false);
        // A zero-sized bitmap means cropping left nothing. The second pass drops the crop and the
        // render-object restriction and clears to the skybox, so the surrounding scene is
        // captured. The excludeObjects list set by the caller still applies.
        if (bitmap.Size.x == 0 || bitmap.Size.y == 0)
        {
            renderSettings.customPostProcess = null;
            renderSettings.parameters.clearMode = CameraClearMode.Skybox;
            renderSettings.renderObjects = null;
            bitmap = await world.Coroutines.StartTask(async () =>
            {
                return await world.Render.RenderToBitmap(renderSettings).ConfigureAwait(false);
            }).ConfigureAwait(false);
            return await slot.Engine.LocalDB.SaveAssetAsync(bitmap, format, quality: quality).ConfigureAwait(false);
        }

        return await slot.Engine.LocalDB.SaveAssetAsync(bitmap, format, quality: quality).ConfigureAwait(false);
    }

    public static Bitmap2D PostProcess(Bitmap2D bitmap)
    {
        // Crops away transparent borders. An entirely transparent image trims to zero size, so the
        // untrimmed bitmap is then cropped by the colour found in its corners.
        Bitmap2D result = bitmap.TrimTransparent();
        if (result.Size.x == 0 || result.Size.y == 0)
            result = bitmap.TrimByCornerColor();
        return result;
    }

    public static async Task<StaticTexture2D> RenderToStaticTexture(this Slot slot, Slot texSlot, int2 size,
        float3 sourcePosition, float fov = 60f, string format = "png", int quality = 80)
    {
        // When no target slot is given, a new slot named Object Render is created under the
        // world's assets slot to hold the texture.
        if (texSlot == null) texSlot = slot.World.AssetsSlot.AddSlot("Object Render");
        var uri = await RenderToAsset(slot, size, sourcePosition, fov, format, quality);

        return await texSlot.StartTask<StaticTexture2D>(async () =>
        {
            // Execution moves back onto the world before the component is attached, because the
            // awaits above may resume elsewhere.
            await default(ToWorld);
            var tex = texSlot.AttachComponent<StaticTexture2D>();
            tex.URL.Value = uri;
            return tex;
        });
    }
}
