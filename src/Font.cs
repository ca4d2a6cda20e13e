/*
 * Turns a loaded font file into glyph atlases on demand. Text render trees pin their glyph sets
 * through PinGlyphs. Glyphs that are missing are queued on the current DynamicAtlas, and a single
 * delayed background pass packs, renders and uploads them, then completes the waiting pins. When
 * new glyphs cannot be packed, every pinned glyph is repacked into a fresh DynamicAtlas
 * generation. The old generation is invalidated and kept only as a bitmap copy source until its
 * pins are removed. _atlasVersion, _lock and the scheduled and running flags coordinate pinning
 * with render passes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Elements.Assets;
using Elements.Core;
using MimeDetective;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Represents a font asset.
/// </summary>
public partial class Font : Asset<FontVariantDescriptor>
{
    /// <summary>
    /// Cap for each dimension of one glyph atlas. Only when both dimensions reach it does
    /// PackGlyphs spill into another atlas instead of failing.
    /// </summary>
    public const int MAX_ATLAS_SIZE = 4096;

    /// <summary>
    /// One batch of glyphs requested by a single AddPin call, together with the source its caller
    /// awaits. The result is true only when the render pass finished without repacking or
    /// allocating new bitmaps. It is false when the generation was invalidated first.
    /// </summary>
    private readonly struct RenderTask
    {
        public readonly List<uint> glyphs;

        public readonly TaskCompletionSource<bool> finishedTask;

        public RenderTask(List<uint> glyphs, TaskCompletionSource<bool> finishedTask)
        {
            this.glyphs = glyphs;
            this.finishedTask = finishedTask;
        }
    }

    /// <summary>
    /// One generation of atlases for the font: the atlas pages, the pins that use them and the
    /// pending render requests. Once a repack replaces it, the generation is invalidated, accepts
    /// no more pins and serves only as a source of already rendered glyph bitmaps.
    /// </summary>
    private class DynamicAtlas
    {
        /// <summary>
        /// Volatile because pinning threads read it while a render pass invalidates the generation.
        /// </summary>
        private volatile bool _invalidated;

        public readonly Font Font;

        /// <summary>
        /// The backing array may be longer than AtlasCount; slots past it stay null.
        /// </summary>
        private GlyphAtlasManager[] _atlases;

        public bool Invalidated => _invalidated;

        public int AtlasCount { get; private set; }

        public GlyphAtlasManager GetAtlas(int index)
        {
            if (index < 0 || index >= AtlasCount)
                throw new ArgumentOutOfRangeException(nameof(index));

            return _atlases[index];
        }

        public void AddAtlas(GlyphAtlasManager manager)
        {
            // Capacity grows to the largest of the needed count, double the old length, and 4. The
            // first add gives 4 slots, and the fifth grows 4 to 8.
            int atlasCount = AtlasCount + 1;
            if (_atlases == null || atlasCount > _atlases.Length)
                _atlases = _atlases.EnsureExactSize(MathX.Max(atlasCount, (_atlases?.Length ?? 0) * 2, 4));

            _atlases[AtlasCount] = manager;
            AtlasCount = atlasCount;
        }

        public readonly ConcurrentDictionary<StringRenderTree, GlyphPin> Pins = new ConcurrentDictionary<StringRenderTree, GlyphPin>();

        public readonly ConcurrentQueue<RenderTask> GlyphsToRender = new ConcurrentQueue<RenderTask>();

        public DynamicAtlas(Font font)
        {
            this.Font = font;
        }

        public async ValueTask UpdateTextureProperties()
        {
            // Works on a snapshot of the array, so an AddAtlas that reallocates does not disturb
            // this pass; null slots past AtlasCount are skipped.
            var atlases = _atlases;
            if (atlases == null)
                return;
            
            var actions = new List<ValueTask>();
            
            foreach (var atlas in atlases)
                if (atlas != null) actions.Add(atlas.UpdateTextureProperties(Font.LODBias));
            
            // Every update is started before any is awaited, so they run concurrently.
            foreach (var action in actions) 
                await action.ConfigureAwait(false);
        }

        /// <summary>
        /// The order matters. The flag is set first so racing AddPin calls see it. Pin owners are
        /// then told through their callbacks. Last, every queued waiter is completed with false so
        /// none waits on a generation that will not render.
        /// </summary>
        public void Invalidate()
        {
            _invalidated = true;

            foreach (var pin in Pins)
                pin.Value.InvalidateCallback?.Invoke();

            while (GlyphsToRender.TryDequeue(out var task))
                task.finishedTask.SetResult(false);
        }

        public void Unload()
        {
            for (int i = 0; i < AtlasCount; i++)
                GetAtlas(i).Unload();
        }

        public bool RemovePin(StringRenderTree renderTree) => Pins.TryRemove(renderTree, out _);

        public async ValueTask<bool> AddPin(StringRenderTree renderTree, GlyphPin pin)
        {
            if (_invalidated)
                return false;

            Pins.TryAdd(renderTree, pin);
            // Checked again after TryAdd because Invalidate may have walked Pins between the two
            // steps, in which case this pin's callback would never fire; the pin is taken back
            // out.
            if (_invalidated)
            {
                Pins.TryRemove(renderTree, out _);
                return false;
            }

            // Check if all of the required glyphs already exist
            List<uint> newGlyphs = null;
            // A glyph counts as present if any page of this generation already holds its data. A
            // page without an atlas makes the method return false at once, leaving the pin
            // registered.
            foreach (uint glyph in pin.Glyphs)
            {
                bool alreadyAdded = false;
                for (int i = 0; i < AtlasCount; i++)
                {
                    var atlas = GetAtlas(i).Atlas;
                    if (atlas == null)
                        return false;

                    if (atlas.HasGlyphData(glyph))
                    {
                        alreadyAdded = true;
                        break;
                    }
                }

                if (!alreadyAdded)
                {
                    if (newGlyphs == null)
                        newGlyphs = Pool.BorrowList<uint>();
                    newGlyphs.Add(glyph);
                }
            }

            if (newGlyphs != null)
            {
                if (_invalidated)
                {
                    Pool.Return(ref newGlyphs);
                    return false;
                }

                var finishTask = new TaskCompletionSource<bool>();
                GlyphsToRender.Enqueue(new RenderTask(newGlyphs, finishTask));
                Font.ScheduleGlyphRender();
                // If invalidation happened after enqueueing, Invalidate may already have completed
                // this task with false, so the method returns false without awaiting.
                if (_invalidated)
                    return false;

                // Wait for the renderer to finish rendering the glyphs and atlases to update their textures
                return await finishTask.Task.ConfigureAwait(false);
            }

            return true;
        }

        public override string ToString() => 
            $"Dynamic Atlas. Pins: {Pins?.Count}, ToRender: {GlyphsToRender?.Count}, Invalidated: {_invalidated}, AtlasCount: {AtlasCount}, HashCode: {GetHashCode()}";
    }

    /// <summary>
    /// Parsed font file; null until loaded or set, and disposed on Unload.
    /// </summary>
    public FontX Data { get; private set; }

    public GlyphRenderMethod RenderMethod = GlyphRenderMethod.MSDF;

    /// <summary>
    /// Passed to new atlases and to MSDF rendering. Like Padding, GlyphEmSize and the mip settings,
    /// it is taken from the variant only on the first load.
    /// </summary>
    public int PixelRange = 4;

    public int Padding = 1;

    public int MaxFixedSize = 256;

    public float LODBias;

    /// <summary>
    /// New atlases receive max(512, GlyphEmSize), so 32 gives 512 and 1024 gives 1024.
    /// </summary>
    public int GlyphEmSize = 32;

    public bool MipMaps = true;

    public Filtering MipMapFiltering;

    /// <summary>
    /// Bumped when a render pass repacks or allocates new bitmaps. PinGlyphs compares it before and
    /// after pinning to detect that the atlas set it saw has changed.
    /// </summary>
    private int _atlasVersion;
    private ConcurrentDictionary<StringRenderTree, GlyphPin> _glyphPins = new ConcurrentDictionary<StringRenderTree, GlyphPin>();

    /// <summary>
    /// Replaced generations that still have pins. RenderGlyph copies bitmaps from them, and
    /// RenderGlyphs unloads each one once its pin count drops to zero. The bool value is unused.
    /// </summary>
    private ConcurrentDictionary<DynamicAtlas, bool> _invalidatedAtlases = new ConcurrentDictionary<DynamicAtlas, bool>();
    /// <summary>
    /// The generation that new pins go to; replaced only by a repack, a first load or SetFontData.
    /// </summary>
    private volatile DynamicAtlas currentDynamicAtlas;

    /// <summary>
    /// Both flags change only under _lock. Requests made while a pass is pending or running are
    /// folded into it or into one follow-up pass.
    /// </summary>
    private volatile bool _renderScheduled;
    private volatile bool _renderRunning;

    private object _lock = new object();

    /// <summary>
    /// Counts the number of text triangles that have pinned this FontAtlas to render its text
    /// </summary>
    public int CurrentActivePins => currentDynamicAtlas?.Pins?.Count ?? 0;

    public event Action OnAtlasesUpdated;

    /// <summary>
    /// Every generation's atlases are unloaded before the font data is disposed. Generations are
    /// not invalidated here, so no pin callbacks run.
    /// </summary>
    public override void Unload()
    {
        currentDynamicAtlas?.Unload();
        foreach (var dynAtlas in _invalidatedAtlases)
            dynAtlas.Key.Unload();
        currentDynamicAtlas = null;
        _invalidatedAtlases.Clear();

        Data?.Dispose();
        Data = null;
    }

    private bool _dataLoaded = false;

    /// <summary>
    /// Sets the font data directly, if the asset supports it
    /// </summary>
    /// <remarks>This only works for assets marked as dynamic</remarks>
    /// <param name="font">The new font data</param>
    /// <exception cref="InvalidOperationException">Thrown, if the asset isn't marked as dynamic</exception>
    /// <exception cref="NotImplementedException">Thrown, if you're trying to set/change the font data multiple times</exception>
    public void SetFontData(FontX font)
    {
        if (AssetType != AssetType.Dynamic)
            throw new InvalidOperationException("Cannot set font data for Font asset that's not marked as dynamic");

        // Assigning the same FontX again is allowed, but it still starts a new empty generation,
        // so existing pins are no longer on it.
        if (Data != null && Data != font)
            throw new NotImplementedException(
                "Changing the font data isn't supported at the moment");

        Data = font;
        currentDynamicAtlas = new DynamicAtlas(this);
    }

    protected override async Task LoadTargetVariant(FontVariantDescriptor variant)
    {
        // LODBias is the only variant setting applied on every load.
        LODBias = variant.LODBias;

        if (!_dataLoaded)
        {
            var tmpPath = await AssetManager.GatherAssetFile(AssetURL).ConfigureAwait(false);
            if (!File.Exists(tmpPath))
            {
                FailLoad("Could not gather asset file");
                return;
            }

            // By default select the file extension, Windows appears to not set the mime type correctly for all font files
            string ext = Path.GetExtension(AssetURL.LocalPath).Replace(".", "").ToLower();
            // The extension comes from the URL, with content-based detection as the fallback when
            // the URL has none.
            if (string.IsNullOrWhiteSpace(ext))
                ext = new FileInfo(tmpPath).GetFileType()?.Extension;

            try
            {
                Data = FontX.Load(tmpPath, ext);
            }
            catch (Exception e)
            {
                FailLoad($"Failed to load font file from {tmpPath}:\n" + e);
                return;
            }

            currentDynamicAtlas = new DynamicAtlas(this);

            _dataLoaded = true;

            GlyphEmSize = variant.GlyphEmSize;
            PixelRange = variant.PixelRange;
            Padding = variant.Padding;
            MipMaps = variant.MipMaps;
            MipMapFiltering = variant.MipMapFiltering;
        }
        else
        {
            // Later variants only push the new LODBias to atlases that already exist.
            await currentDynamicAtlas.UpdateTextureProperties().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Registers renderTree's glyph set on the current generation and waits until its glyphs are
    /// rendered, then appends that generation's atlas managers to pinnedAtlases. It retries when
    /// the wait reported false and _atlasVersion moved meanwhile. For example, a pass that
    /// allocates a page completes waiters with false and moves the version from 5 to 6, so the loop
    /// pins again and collects the new page. Without an invalidate callback, the first attempt is
    /// accepted.
    /// </summary>
    public async ValueTask<bool> PinGlyphs(StringRenderTree renderTree, Action invalidateCallback,
        List<GlyphAtlasManager> pinnedAtlases)
    {
        while (true)
        {
            int prevVersion = _atlasVersion;

            DynamicAtlas dynamicAtlas = currentDynamicAtlas;
            // Loops straight back, without awaiting, until a repack has swapped in a new
            // generation.
            if (dynamicAtlas.Invalidated)
                continue;

            GlyphPin pin = new GlyphPin(renderTree.ComputeGlyphSet(), invalidateCallback);
            bool atlasUpdated = await dynamicAtlas.AddPin(renderTree, pin).ConfigureAwait(false);

            // If this isn't controlled by the atlas manager, then we can't fail to pin as the lifetimes
            // are controlled completely manually. Trying to repin can cause issues and clear the mesh if
            // we aren't also requesting an update
            bool manualAtlasManaged = invalidateCallback is null;
            bool success = manualAtlasManaged || atlasUpdated || _atlasVersion == prevVersion;
            if (!success)
                continue;

            if (pinnedAtlases != null)
                for (int atlasIndex = 0; atlasIndex < dynamicAtlas.AtlasCount; atlasIndex++)
                    pinnedAtlases.Add(dynamicAtlas.GetAtlas(atlasIndex));
            return true;
        }
    }

    /// <summary>
    /// Removes the pin from the current generation and from every invalidated one. If an
    /// invalidated generation lost a pin, a pass is scheduled so its final step can unload
    /// generations left with no pins.
    /// </summary>
    public void RemovePin(StringRenderTree renderTree)
    {
        if (currentDynamicAtlas == null)
            return;

        currentDynamicAtlas.RemovePin(renderTree);

        bool removedFromInvalidatedAtlas = false;
        foreach (var dynAtlases in _invalidatedAtlases)
            removedFromInvalidatedAtlas |= dynAtlases.Key.RemovePin(renderTree);
        
        if (removedFromInvalidatedAtlas)
            ScheduleGlyphRender();
    }

    /// <summary>
    /// Only the first request sets the flag and, if no pass is running, starts one. A request made
    /// while a pass runs just leaves the flag set, so the finishing pass restarts.
    /// </summary>
    internal void ScheduleGlyphRender()
    {
        lock (_lock)
        {
            if (_renderScheduled) return;

            _renderScheduled = true;

            if (!_renderRunning)
                RunRenderGlyphs();
        }
    }

    private void RunRenderGlyphs()
    {
        // Runs as an engine task that waits 16 ms to collect further requests and then moves to a
        // background thread. Exceptions are logged instead of propagating.
        Engine.GlobalCoroutineManager.StartTask(async () =>
        {
            try
            {
                // Wait a bit to wait for additional async requests to batch together
                // Feels kinda hacky but we don't really have any other notification for when we're "done".
                await Task.Delay(16).ConfigureAwait(false);
                await default(ToBackground);
            
                await RenderGlyphs().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                UniLog.Error($"Exception in running RenderGlyphs():\n" + e, true);
            }
        });
    }

    private async Task RenderGlyphs()
    {
        // Clearing the scheduled flag at the start means requests arriving from now on trigger a
        // follow-up pass from the finally block.
        lock (_lock)
        {
            _renderScheduled = false;
            _renderRunning = true;
        }

        List<GlyphPackData> packData = Pool.BorrowList<GlyphPackData>();

        List<TaskCompletionSource<bool>> finishedTasks = Pool.BorrowList<TaskCompletionSource<bool>>();

        bool needsProcessing = false;
        try
        {
        var packed = Pool.BorrowHashSet<uint>();
        // Render what's currently in the pool
        var dynamicAtlas = currentDynamicAtlas;
        // Drains every queued task and deduplicates glyphs across tasks through packed. Glyphs
        // already in any page are skipped. Glyphs whose metrics have both width and height zero
        // get no slot. Each task's waiter is kept for completion at the end.
        while (dynamicAtlas.GlyphsToRender.TryDequeue(out var renderTask))
        {
            foreach (uint glyph in renderTask.glyphs)
            {
                if (packed.Add(glyph)) // Deduplicate items
                {
                    bool data = false;
                    for (int i = 0; i < dynamicAtlas.AtlasCount; i++)
                    {
                        var manager = dynamicAtlas.GetAtlas(i);
                        if (manager.Atlas.HasGlyphData(glyph))
                        {
                            data = true;
                            break;
                        }
                    }

                    if (!data)
                    {
                        var metrics = Data.GetGlyphMetrics(glyph);
                        if (metrics.width != 0 || metrics.height != 0)
                        {
                            var res = Data.GetDefaultGlyphResolution(glyph);
                            packData.Add(new GlyphPackData(glyph, ComputeGlyphSize(metrics, res)));
                        }
                    }
                }
            }

            finishedTasks.Add(renderTask.finishedTask);
        }

        // Render all new glyphs
        // Packing failed with room left only in an atlas that cannot grow, so every pinned glyph
        // is packed into a fresh generation.
        if (!PackGlyphs(dynamicAtlas, packData))
        {
            // The repack collects every glyph of every pin on the old generation, including those
            // already rendered. Zero-size glyphs are not filtered out here.
            packData.Clear();
            packed.Clear();

            // Need to completely re-pack the atlas
            foreach (var pins in dynamicAtlas.Pins)
            foreach (uint glyph in pins.Value.Glyphs)
                if (packed.Add(glyph))
                {
                    var metrics = Data.GetGlyphMetrics(glyph);
                    var res = Data.GetDefaultGlyphResolution(glyph);
                    packData.Add(new GlyphPackData(glyph, ComputeGlyphSize(metrics, res)));
                }

            // If even a fresh generation cannot hold them, the exception reaches the finally
            // block, which releases every waiter with false.
            var newAtlas = new DynamicAtlas(this);
            if (!PackGlyphs(newAtlas, packData))
                throw new Exception("Failed to re-pack all glyphs into a new dynamic atlas!");

            // The new generation is published and the version bumped before the old one is
            // invalidated. A PinGlyphs loop released by invalidation therefore finds the new
            // generation and sees the changed version.
            var prevAtlas = currentDynamicAtlas;
            currentDynamicAtlas = newAtlas;
            _atlasVersion++;

            prevAtlas.Invalidate();

            // The old generation is kept so RenderGlyph can copy its bitmaps instead of rendering
            // them again.
            _invalidatedAtlases.TryAdd(prevAtlas, true);

            needsProcessing = true;
        }

        Pool.Return(ref packed);

        // Pages created in this pass have no bitmap yet. Allocating one counts as needing
        // processing, so waiters get false and pin again to pick up the new page.
        for (int i = 0; i < currentDynamicAtlas.AtlasCount; i++)
        {
            var manager = currentDynamicAtlas.GetAtlas(i);
            if (!manager.Atlas.BitmapAllocated)
            {
                needsProcessing = true;
                manager.Atlas.AllocateBitmap(MipMaps);
            }
        }

        if (packData.Count > 0)
        {
            // Renders new glyphs in parallel with one worker fewer than the processor count, but
            // at least one: 8 processors give 7 workers, 1 gives 1.
            var actionBlock = new ActionBlock<uint>(RenderGlyph, new ExecutionDataflowBlockOptions()
            {
                MaxDegreeOfParallelism = MathX.Max(1, Engine.ProcessorCount - 1),
                EnsureOrdered = false
            });
            foreach (var data in packData)
                actionBlock.Post(data.glyphId);

            actionBlock.Complete();

            await actionBlock.Completion.ConfigureAwait(false);
        }

        // Texture uploads for every page of the current generation are all started, then awaited.
        List<ValueTask> textureUpdates = Pool.BorrowList<ValueTask>();
        for (int i = 0; i < currentDynamicAtlas.AtlasCount; i++)
        {
            var manager = currentDynamicAtlas.GetAtlas(i);
            textureUpdates.Add(manager.UpdateTexture(LODBias));
        }

        foreach (var action in textureUpdates)
            await action.ConfigureAwait(false);
        
        Pool.Return(ref textureUpdates);

        // Waiters get true only when this pass neither repacked nor allocated; otherwise the
        // version bump makes PinGlyphs retry.
        if (needsProcessing)
            _atlasVersion++;

            foreach (var task in finishedTasks)
                task.SetResult(!needsProcessing);
        }
        finally
        {
            // Waiters left unset by a failed pass are released with false.
            foreach (var task in finishedTasks)
                task.TrySetResult(false);
            Pool.Return(ref finishedTasks);

            // Listeners are notified only when the atlas set changed.
            if (needsProcessing) OnAtlasesUpdated?.Invoke();

            // Invalidated generations whose last pin has been removed are unloaded and dropped
            // here.
            foreach (var invalidatedAtlases in _invalidatedAtlases)
            {
                if (invalidatedAtlases.Key.Pins.Count == 0)
                {
                    invalidatedAtlases.Key.Unload();
                    _invalidatedAtlases.TryRemove(invalidatedAtlases.Key, out _);
                }
            }

            // The restart decision shares ScheduleGlyphRender's lock, so a request arriving during
            // the pass is not lost.
            lock (_lock)
            {
                _renderRunning = false;

                bool restart = false;
                if (_renderScheduled)
                    restart = true;
                
                if (restart)
                    RunRenderGlyphs();
            }
        }
    }

    /// <summary>
    /// Expands a glyph rectangle so x, y, width and height are all even while keeping the original
    /// edges inside. For example, x=3 with width 4 becomes x=2 with width 5, and then width 6,
    /// covering 2 to 8 instead of 3 to 7. The mip regeneration calls receive this region.
    /// </summary>
    private static IntRect ComputeRegion(Rect rect)
    {
        var region = rect.RoundToIntConservative();
        if ((region.x & 1) == 1)
        {
            region.x--;
            region.width += 1;
        }

        if ((region.y & 1) == 1)
        {
            region.y--;
            region.height += 1;
        }

        if ((region.width & 1) == 1)
            region.width += 1;

        if ((region.height & 1) == 1)
            region.height += 1;

        return region;

    }

    /// <summary>
    /// Finds the page of the current generation that holds glyphId's slot and marks it dirty. If an
    /// invalidated generation already has the glyph, its bitmap is copied and the mip region
    /// regenerated. Otherwise the glyph is rendered with RenderMethod. Exceptions are caught and
    /// logged per glyph, so one glyph's error does not fault the ActionBlock.
    /// </summary>
    private void RenderGlyph(uint glyphId)
    {
        try
        {
            for (int i = 0; i < currentDynamicAtlas.AtlasCount; i++)
            {
                var manager = currentDynamicAtlas.GetAtlas(i);

                var data = manager.Atlas.GetGlyphData(glyphId);
                if (data != null)
                {
                    manager.MarkDirty();

                    foreach (var dynAtlas in _invalidatedAtlases)
                    {
                        for (int j = 0; j < dynAtlas.Key.AtlasCount; j++)
                        {
                            var oldManager = dynAtlas.Key.GetAtlas(j);
                            var oldData = oldManager.Atlas.GetGlyphData(glyphId);
                            if (oldData != null)
                            {
                                manager.Atlas.CopyGlyphBitmapFrom(data, oldManager.Atlas, oldData);

                                if (manager.Atlas.Atlas.HasMipMaps)
                                    manager.Atlas.Atlas.GenerateMipMapForRegion(ComputeRegion(data.region), MipMapFiltering);

                                return;
                            }
                        }
                    }

                    switch (RenderMethod)
                    {
                        case GlyphRenderMethod.Raster:
                            Data.RenderGlyphRaster(glyphId, manager.Atlas.Atlas, data.region, data.rotated);
                            if (manager.Atlas.Atlas.HasMipMaps)
                                manager.Atlas.Atlas.GenerateMipMapForRegion(ComputeRegion(data.region), MipMapFiltering);

                            break;
                        case GlyphRenderMethod.MSDF:
                            Data.RenderGlyphMSDF(glyphId, manager.Atlas.Atlas, data.region, PixelRange, data.rotated);
                            if (manager.Atlas.Atlas.HasMipMaps)
                                manager.Atlas.Atlas.GenerateMipMapForRegion(ComputeRegion(data.region), MipMapFiltering);
                            break;
                        default:
                            throw new NotSupportedException("Unsupported render method: " + RenderMethod.ToString());
                    }

                    return;
                }
            }
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception rendering glyph {glyphId} for {Data?.Name}\n" + e, true);
        }
    }

    /// <summary>
    /// Packs packData in order from the first page, using Pack's return value as the index of the
    /// first glyph not yet placed. A page is created when the index reaches AtlasCount. When a page
    /// leaves glyphs over, packing moves to the next page only if that page is at full size or has
    /// no bitmap. Otherwise it returns false, which RenderGlyphs answers with a full repack.
    /// </summary>
    private bool PackGlyphs(DynamicAtlas dynamicAtlas, List<GlyphPackData> packData)
    {
        int startIndex = 0;
        int atlasIndex = 0;
        while (startIndex < packData.Count)
        {
            if (dynamicAtlas.AtlasCount == atlasIndex)
            {
                var renderSystem = this.Engine.RenderSystem;
                IBackingBufferAllocator backingAllocator = renderSystem.HasRenderer ? renderSystem : null;
                var atlas = new GlyphAtlas(Data, this.RenderMethod, backingAllocator, Padding, PixelRange,
                    MathX.Max(512, GlyphEmSize), MAX_ATLAS_SIZE);
                dynamicAtlas.AddAtlas(new GlyphAtlasManager(this, atlas));
            }

            var manager = dynamicAtlas.GetAtlas(atlasIndex);

            bool createNewAtlas = IsFullSize(manager.Atlas) || !manager.Atlas.BitmapAllocated;

            startIndex = manager.Atlas.Pack(packData, startIndex, createNewAtlas);
            if (startIndex < packData.Count)
            {
                if (createNewAtlas)
                    atlasIndex++;
                else
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// True only when both pack dimensions equal MAX_ATLAS_SIZE; 4096 by 2048 is not full.
    /// </summary>
    private bool IsFullSize(GlyphAtlas atlas) =>
        (atlas.CurrentPackSize == MAX_ATLAS_SIZE).All();
}
