/*
 * Splits a canvas's UI drawing into chunks, each owning a slot with mesh renderers and materials
 * for one RectTransform subtree. Chunks link into a parent/child tree by walking up RectTransform
 * parents. ComputeGraphics runs the root's geometry pass on a background thread, which writes into
 * content RenderData segments handed out by CurrentRenderData; each EncounteredNestedChunk call
 * starts a new segment. Mask chunks first build a stencil-writing mesh that a MaskClear RenderData
 * draws again through the same provider. UploadMesh then pushes the used meshes, and SubmitChanges
 * applies sorting order, stencil and rect-clip settings to the materials.
 */
using Elements.Assets;
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace FenrefenEngine.UIX;

/// <summary>
/// A chunk of UIX rendering. DO NOT reference and modify this manually!
/// </summary>
public partial class GraphicsChunk
{
    /// <summary>
    /// Selects a RenderData's stencil role. MaskWrite marks the mask's area in the stencil buffer.
    /// Content and Debug draw only where every bit up to the current depth is set. MaskClear zeroes
    /// this depth's bit afterwards.
    /// </summary>
    public enum RenderType
    {
        MaskWrite,
        Content,
        MaskClear,
        Debug
    }
    public World World { get; private set; }

    public Canvas Canvas { get; private set; }

    public RectTransform Root { get; private set; }

    public bool IsEnabled { get; private set; }

    public bool IsMask { get; private set; }
    public bool IsDebug { get; private set; }

    public Slot ChunkSlot { get; private set; }

    public RenderData MaskRenderData { get; private set; }
    public RenderData MaskClearRenderData { get; private set; }
    
    public bool IsRoot { get; private set; }
    public GraphicsChunk ParentChunk { get; private set; }

    /// <summary>
    /// Root chunks have no parent chunk, so their slot goes under the canvas's compute root slot.
    /// </summary>
    public Slot ParentSlot => ParentChunk?.ChunkSlot ?? Canvas.ComputeRootSlot;

    /// <summary>
    /// Each child adds itself here in RegisterInHierarchy, ClearHiearchy empties it, and
    /// SortChildren orders it by the root RectTransform's ReferenceID.
    /// </summary>
    public List<GraphicsChunk> ChildrenChunks = [];

    public float2 ComputeOffset { get; internal set; }

    public float2 ComittedOffset { get; internal set; }

    /// <summary>
    /// The render data that geometry goes to during the current pass. Null means the next
    /// CurrentRenderData read opens a new content segment.
    /// </summary>
    private RenderData _currentRenderData = null;
    /// <summary>
    /// Content segments are kept across computes so their meshes and components are reused. Only
    /// the first _usedContentRenderDataCount entries belong to the last compute.
    /// </summary>
    private SlimList<RenderData> _contentRenderData;

    /// <summary>
    /// Counts the nested chunks met so far in this pass; each new segment records it as
    /// PrecedingChildrenChunkCount.
    /// </summary>
    private int _currentChildrenChunkCount;
    private int _usedContentRenderDataCount;
    private int _lastUsedContentRenderDataCount;
    
    /// <summary>
    /// Non-null while a compute is pending. It is volatile because the calling thread sets it and
    /// the background thread clears it.
    /// </summary>
    private volatile TaskCompletionSource<bool> _graphicsComputationTask;
    /// <summary>
    /// The delegate is cached once, so every ComputeGraphics call passes the same instance to
    /// RunInBackground.
    /// </summary>
    private Action _computeGraphicsTask;

    public GraphicsChunk(Canvas canvas, RectTransform root, bool isDebugChunk = false)
    {
        World = canvas.CachedWorld;
        Canvas = canvas;
        Root = root;

        // Debug chunks neither build mask data nor register with the root transform.
        if (isDebugChunk)
        {
            IsDebug = true;
        }
        else
        {
            if (root.IsMask)
            {
                IsMask = true;
                MaskRenderData = new RenderData(this, RenderType.MaskWrite);
                // The MaskClear data gets no mesh of its own. Passing MaskRenderData makes it draw
                // the same geometry and follow that data's material assignments.
                MaskClearRenderData = new RenderData(this, RenderType.MaskClear, MaskRenderData);
            }
            root.RegisterGraphicsChunk(this);
        }
        _computeGraphicsTask = ComputeGraphicsTask;
    }

    /// <summary>
    /// With no mask and exactly one content segment, returns that segment's task directly and skips
    /// the async state machine of WaitForAllUploads.
    /// </summary>
    public Task WaitForLastUpload()
    {
        if (!IsMask && _contentRenderData.Count == 1)
        {
            return _contentRenderData[0].WaitForLastUpload();
        }

        return WaitForAllUploads();
    }

    /// <summary>
    /// Awaits the mask upload first, then each allocated content segment in turn, not only the used
    /// ones.
    /// </summary>
    private async Task WaitForAllUploads()
    {
        if (IsMask)
        {
            await MaskRenderData.WaitForLastUpload().ConfigureAwait(false);
        }

        foreach (RenderData c in _contentRenderData)
        {
            await c.WaitForLastUpload().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Resets the tree links before a rebuild. IsRoot has to be cleared here because
    /// FindParentChunk only ever sets it to true.
    /// </summary>
    public void ClearHiearchy()
    {
        IsEnabled = false;
        IsRoot = false;
        ParentChunk = null;
        ChildrenChunks.Clear();
    }

    /// <summary>
    /// After ClearHiearchy, a chunk under a disabled rect ends with no parent and IsRoot false, so
    /// it is neither linked nor treated as a root.
    /// </summary>
    public void RegisterInHierarchy()
    {
        ParentChunk = FindParentChunk();
        ParentChunk?.ChildrenChunks.Add(this);
    }

    /// <summary>
    /// Ordering by ReferenceID gives a child order that does not depend on the order in which
    /// chunks registered.
    /// </summary>
    public void SortChildren()
    {
        ChildrenChunks.Sort((a, b) => a.Root.ReferenceID.CompareTo(b.Root.ReferenceID));
    }

    /// <summary>
    /// Walks RectParent upwards. A disabled root or a disabled ancestor returns null without
    /// setting IsRoot, which cuts off the whole subtree. The first ancestor that owns a chunk
    /// becomes the parent. Reaching the top without finding one marks this chunk as a root.
    /// </summary>
    private GraphicsChunk FindParentChunk()
    {
        if (Root.IsRectDisabled) return null;

        for (RectTransform parentTransform = Root.RectParent; parentTransform != null; parentTransform = parentTransform.RectParent)
        {
            if (parentTransform.IsRectDisabled) return null;
            if (parentTransform.GraphicsChunk != null) return parentTransform.GraphicsChunk;
        }

        IsRoot = true;
        return null;   
    }

    /// <summary>
    /// Clears the enabled flag and deactivates the chunk's slot if one has been created. Child
    /// chunks are left as they are.
    /// </summary>
    public void Disable()
    {
        IsEnabled = false;
        if (ChunkSlot != null)
            ChunkSlot.ActiveSelf = false;
    }

    /// <summary>
    /// Enables this chunk and, recursively, its children. A disabled root rect stops the recursion,
    /// so that whole subtree stays unmarked.
    /// </summary>
    public void MarkEnabled()
    {
        if (Root.IsRectDisabled) return;
        IsEnabled = true;

        foreach (GraphicsChunk c in ChildrenChunks)
            c.MarkEnabled();
    }

    /// <summary>
    /// Once Root is null, ComputeGraphics throws on this chunk.
    /// </summary>
    public void Unregister()
    {
        Root.UnregisterGraphicsChunk(this);
        Root = null;
    }

    /// <summary>
    /// Destroys the chunk's slot only while the world exists and the slot is still alive. It then
    /// drops every reference, so any later ComputeGraphics throws.
    /// </summary>
    public void RemoveComponents()
    {
        if (!World.IsDisposed && ChunkSlot != null && !ChunkSlot.IsDestroyed)
        {
            // A missing or destroyed canvas slot selects the parameterless Destroy; otherwise the
            // canvas slot is passed along.
            if (Canvas?.Slot?.IsDestroyed ?? true)
                ChunkSlot.Destroy();
            else
                ChunkSlot.Destroy(Canvas.Slot);
        }
        World = null;
        Canvas = null;
        Root = null;
        ChunkSlot = null;
    }

    /// <summary>
    /// Only one compute may be pending per chunk. The returned task completes when the background
    /// pass ends, or faults with the pass's exception.
    /// </summary>
    public Task ComputeGraphics()
    {
        if (this.World == null)
            throw new InvalidOperationException("The World is null, cannot compute!");
        if (this.Root == null)
            throw new InvalidOperationException("The Root is null, cannot compute!");
        if (_graphicsComputationTask != null)
            throw new InvalidOperationException("Another computation task is already running!");

        _graphicsComputationTask = new TaskCompletionSource<bool>();
        // The task is read before scheduling because the background work clears the field when it
        // ends, and it can end before this method returns.
        Task<bool> computationTask = _graphicsComputationTask.Task;

        World.RunInBackground(_computeGraphicsTask);
        return computationTask;
    }

    private void ComputeGraphicsTask()
    {
        try
        {
            // The mask pass runs first with _currentRenderData pinned to MaskRenderData. Every
            // CurrentRenderData read in that pass then returns the mask data, and no content
            // segment is opened.
            if (IsMask)
            {
                MaskRenderData.PrepareCompute(0);
                _currentRenderData = MaskRenderData;
                Root.ComputeGraphics(this, 0, computingMask: true);
            }

            // Resetting the counters makes the content pass reuse segments from index 0. Each
            // segment's PrepareCompute runs when CurrentRenderData first hands it out.
            _currentRenderData = null;
            _usedContentRenderDataCount = 0;
            _currentChildrenChunkCount = 0;

            // Debug chunks draw through ComputeDebugGraphics, starting at a zero offset, instead
            // of the normal geometry pass.
            if (IsDebug)
                Root.ComputeDebugGraphics(this, float2.Zero);
            else
                Root.ComputeGraphics(this, 0, computingMask: false);

            // The field is cleared before SetResult because continuations can run inline inside
            // SetResult. If one of them calls ComputeGraphics again, it must not find a compute
            // still pending.
            TaskCompletionSource<bool> completionSource = _graphicsComputationTask;
            _graphicsComputationTask = null;
            completionSource.SetResult(true);
        }
        catch (Exception ex)
        {
            // A failed compute is handed to the waiting canvas, and the chunk can compute again.
            TaskCompletionSource<bool> failedSource = _graphicsComputationTask;
            _graphicsComputationTask = null;
            failedSource?.TrySetException(ex);
        }
    }

    /// <summary>
    /// The MaskClear data has no mesh and draws from the mask's provider, so it is not uploaded
    /// here. Each RenderData throws if its previous upload is still running.
    /// </summary>
    public void UploadMesh(bool highPriority)
    {
        MaskRenderData?.UploadMesh(highPriority);
        for (int i = 0; i < _usedContentRenderDataCount; i++)
        {
            _contentRenderData[i].UploadMesh(highPriority);
        }
    }

    public override string ToString()
    {
        return ToString(false);
    }

    public string ToString(bool wholeHierarchy)
    {
        // The pooled builder is returned once the text has been copied out.
        var sb = Pool.BorrowStringBuilder();
        if (wholeHierarchy)
            ChunkHierarchyToString(sb);
        else
            SelfInfoToString(sb);
        var str = sb.ToString();
        Pool.Return(ref sb);
        return str;
    }

    /// <summary>
    /// Lists this chunk, then its direct children one level deeper; grandchildren are not visited.
    /// </summary>
    public void ChunkHierarchyToString(StringBuilder str, int indent = 0)
    {
        SelfInfoToString(str, indent);
        indent++;
        foreach (var chunks in ChildrenChunks)
        {
            chunks.SelfInfoToString(str, indent);
        }
    }

    public void SelfInfoToString(StringBuilder str, int indent = 0)
    {
        // Writes two dashes per indent level, so indent 1 gives "--". The hash code identifies the
        // chunk in the output.
        for (var i = 0; i < indent * 2; i++)
        {
            str.Append('-');
        }
        str.AppendLine($"Chunk: {GetHashCode()}, IsEnabled: {IsEnabled}, Root.Removed: {Root?.IsRemoved}, IsRectDisabled: {Root?.IsRectDisabled}, Children: {ChildrenChunks.Count}, IsMask: {IsMask}, Content Render Data: {_usedContentRenderDataCount}, Root:\n{Root}");
    }

    /// <summary>
    /// Holds one mesh and its renderer for a chunk. Triangles are grouped into submeshes by
    /// MaterialKey, and each key maps to a material in the renderer's slots. Data built with
    /// meshData has neither a mesh nor requested materials. It renders the source data's provider
    /// and keeps its materials in step through the three callbacks that source invokes.
    /// </summary>
    public class RenderData
    {
        public GraphicsChunk Chunk { get; private set; }

        public MeshX Mesh { get; private set; }

        public RenderType RenderType { get; private set; }

        public LocalMeshProvider MeshProvider { get; private set; }
        public MeshRenderer MeshRenderer { get; private set; }

        /// <summary>
        /// Holds the submeshes requested per key in the current compute. The lists are pooled and
        /// returned in PrepareCompute.
        /// </summary>
        private Dictionary<MaterialKey, List<TriangleSubmesh>> requestedMaterials;
        /// <summary>
        /// Maps each key to the material applied to the renderer slots and the submesh indexes it
        /// filled last time. The next submit compares against these, so only slots that moved are
        /// rewritten.
        /// </summary>
        private Dictionary<MaterialKey, AssignedMaterial> assignedMaterials;

        /// <summary>
        /// Set by a companion RenderData built over this one. SubmitChanges invokes them so the
        /// companion's renderer matches this one's material count and assignments.
        /// </summary>
        internal Action<int> MaterialCountSet;
        internal Action<MaterialKey, RawValueList<int>> MaterialAssigned;
        internal Action<MaterialKey> MaterialRemoved;

        int currentMaskDepth;
        /// <summary>
        /// Nullable, so the first SubmitChanges always treats mask visibility as changed.
        /// </summary>
        bool? currentMaskVisible;
        Rect currentRect;
        /// <summary>
        /// Set when a material is cloned. It forces the next SubmitChanges to write stencil and
        /// rect settings to the new clone, even if depth and rect are unchanged.
        /// </summary>
        bool materialSetupDirty;

        public int PrecedingChildrenChunkCount { get; private set; }
        
        /// <summary>
        /// The source data whose provider and material events this companion follows; null when
        /// this data owns its mesh.
        /// </summary>
        private RenderData meshData;
        /// <summary>
        /// Holds the last provider update task. UploadMesh refuses to start another while it is
        /// still running.
        /// </summary>
        private Task _runningMeshUploadTask;
        /// <summary>
        /// Counts the submeshes handed out in the current compute; UploadMesh removes any beyond
        /// this count.
        /// </summary>
        private int _submeshCount;

        public Task WaitForLastUpload()
        {
            return _runningMeshUploadTask ?? Task.CompletedTask;
        }
        
        public RenderData(GraphicsChunk chunk, RenderType renderType, RenderData meshData = null)
        {
            Chunk = chunk;
            RenderType = renderType;

            if (meshData is null)
            {
                Mesh = new MeshX();
                Mesh.Profile = Renderite.Shared.ColorProfile.Linear;
                Mesh.HasUV0s = true;
                Mesh.HasColors = true;

                requestedMaterials = new();
            }
            else
            {
                // Plain assignment replaces any earlier handlers, so each source drives at most
                // one companion.
                this.meshData = meshData;
                meshData.MaterialCountSet = OnMaterialCountSet;
                meshData.MaterialAssigned = OnMaterialAssigned;
                meshData.MaterialRemoved = OnMaterialRemoved;
            }
            assignedMaterials = new();
        }

        /// <summary>
        /// Only valid on data that owns a mesh, since Mesh and requestedMaterials are null
        /// otherwise. The mesh's existing submesh objects are kept for GetSubmesh to reuse.
        /// </summary>
        internal void PrepareCompute(int precedingChildrenChunkCount)
        {
            this.PrecedingChildrenChunkCount = precedingChildrenChunkCount;
            Mesh.ClearVerticesAndIndicies();

            _submeshCount = 0;
            foreach (var usage in requestedMaterials.Values)
            {
                var list = usage;
                Pool.Return(ref list);
            }
            requestedMaterials.Clear();
        }

        /// <summary>
        /// Requires ChunkSlot to exist. A companion must run this after its source, because it
        /// takes the source's MeshProvider as its mesh.
        /// </summary>
        internal void SetupComponents()
        {
            if (Mesh is not null)
                MeshProvider = Chunk.ChunkSlot.AttachComponent<LocalMeshProvider>();
            MeshRenderer = Chunk.ChunkSlot.AttachComponent<MeshRenderer>();
            // if we have a custom meshdata, we're most likely sharing a provider with it
            MeshRenderer.Mesh.Target = MeshProvider ?? meshData.MeshProvider;
        }

        internal void DestroyComponents()
        {
            // The null-conditional calls and the reset to null let this run again without touching
            // already destroyed components.
            MeshProvider?.Destroy();
            MeshRenderer?.Destroy();

            MeshProvider = null;
            MeshRenderer = null;
        }

        /// <summary>
        /// maskDepth 0 means no active mask. The order is sorting order, then material slots for
        /// data that owns a mesh, then stencil settings when something changed, then the clip rect
        /// for content.
        /// </summary>
        internal void SubmitChanges(int renderOffset, int maskDepth, in Rect maskRect)
        {
            // Write rendering order
            MeshRenderer.SortingOrder.Value = renderOffset;

            // Update materials
            bool hasMask = maskDepth > 0;
            bool prevHasMask = currentMaskDepth > 0;
            bool maskDepthChanged = maskDepth != currentMaskDepth;
            bool maskVisibleChanged = Chunk.Root.IsMaskVisible != currentMaskVisible;
            currentMaskDepth = maskDepth;
            currentMaskVisible = Chunk.Root.IsMaskVisible;

            if (meshData is null)
            {
                MeshRenderer.Materials.EnsureExactCount(_submeshCount);
                // Tells the companion, if any, to size its renderer's material slots to match this
                // renderer.
                MaterialCountSet?.Invoke(MeshRenderer.Materials.Count);

                // The renderer is switched off when the last compute requested no submeshes.
                MeshRenderer.Enabled = _submeshCount > 0;

                // Entering or leaving a mask switches GetMaterialMap between cloned and shared
                // materials. Every assignment is therefore dropped and the companion told, and
                // UpdateMaterials below rebuilds them all.
                if (hasMask != prevHasMask)
                {
                    foreach (var pair in assignedMaterials)
                    {
                        var key = pair.Key;
                        var mat = pair.Value;
                        RemoveMaterial(mat.map);
                        MaterialRemoved?.Invoke(key);
                    }
                    assignedMaterials.Clear();
                }

                UpdateMaterials();
            }

            if (maskDepth > 0)
            {
                // Stencil settings are rewritten only when the depth or visibility changed or a
                // clone was made. Otherwise the materials keep their earlier values.
                if (maskDepthChanged || (hasMask && maskVisibleChanged) || materialSetupDirty)
                {
                    foreach (var pair in assignedMaterials)
                    {
                        UpdateMaterialMasking(pair.Value.map.material, maskDepth);
                    }
                }
            }

            // Only content materials clip to the mask rect. A new rect or a new clone triggers the
            // write, and the rect is remembered for the next comparison.
            if ((RenderType == RenderType.Content) && hasMask)
            {
                if ((maskRect != currentRect) || materialSetupDirty)
                {
                    foreach (var pair in assignedMaterials)
                    {
                        UpdateMaterialRectClip(pair.Value.map.material, maskRect);
                    }
                }
                currentRect = maskRect;
            }

            materialSetupDirty = false;
        }

        private void UpdateMaterialRectClip(IAssetProvider<Material> material, Rect rect)
        {
            // Materials that are not UIX materials are left untouched, here and in
            // UpdateMaterialMasking.
            var uixMaterial = material as IUIX_Material;
            if (uixMaterial is null) return;

            uixMaterial.Rect.Value = rect;
        }

        private void UpdateMaterialMasking(IAssetProvider<Material> material, int maskDepth)
        {
            var uixMaterial = material as IUIX_Material;
            if (uixMaterial is null) return;

            // For example, GetMask(3) is 0b111: one bit for each mask depth up to and including
            // this one.
            byte thisMask = GetMask(maskDepth);

            uixMaterial.RenderQueue.Value = 3000;

            switch(RenderType)
            {
                case RenderType.MaskWrite:
                    // Only write color when the mask is visible
                    uixMaterial.ColorMask.Value = !Chunk.Root.IsMaskVisible ? ColorMask.None : ColorMask.RGBA;
                    // Only write stencil when we're at our current level
                    uixMaterial.StencilComparison.Value = maskDepth == 1 ? StencilComparison.Always : StencilComparison.Equal;
                    // At depth 2 the reference is 0b11 and the read mask 0b01, so a pixel passes
                    // only where the parent's bit is set, and Replace writes 0b11 there. At depth
                    // 1 the test always passes and writes 0b1.
                    uixMaterial.StencilOperation.Value = StencilOperation.Replace;
                    uixMaterial.StencilID.Value = thisMask;

                    // Read from the last mask, write to this one
                    uixMaterial.StencilReadMask.Value = GetMask(maskDepth - 1);
                    uixMaterial.StencilWriteMask.Value = thisMask;

                    uixMaterial.RectClip.Value = false;
                    break;

                case RenderType.Content:
                case RenderType.Debug:
                    // Keep the stencil and don't write color outside of our current stencil.
                    uixMaterial.ColorMask.Value = ColorMask.RGBA;
                    // At depth 2, content draws only where the stored value has both bits set,
                    // meaning inside this mask and its parent. Write mask 0 leaves the stencil
                    // unchanged.
                    uixMaterial.StencilComparison.Value = StencilComparison.Equal;
                    uixMaterial.StencilOperation.Value = StencilOperation.Keep;
                    uixMaterial.StencilID.Value = thisMask;
                    uixMaterial.StencilReadMask.Value = thisMask;
                    uixMaterial.StencilWriteMask.Value = 0;

                    // Enable rect clipping
                    uixMaterial.RectClip.Value = true;
                    break;

                case RenderType.MaskClear:
                    // Clear the stencil bit for this mask.
                    // Shouldn't write color as the mask would've written a color over exactly this area before.
                    uixMaterial.ColorMask.Value = ColorMask.None;
                    uixMaterial.StencilOperation.Value = StencilOperation.Zero;
                    uixMaterial.StencilComparison.Value = StencilComparison.Equal;
                    uixMaterial.StencilID.Value = thisMask;
                    uixMaterial.StencilReadMask.Value = thisMask;
                    // At depth 2 the write mask is 0b10, so Zero clears only this mask's bit and
                    // the parent's bit 0b01 stays set.
                    uixMaterial.StencilWriteMask.Value = (byte)(1 << (maskDepth - 1));

                    // Should be fully redundant.
                    uixMaterial.RectClip.Value = false;
                    break;
            }
        }

        /// <summary>
        /// Returns the low depth bits set: depth 0 gives 0, depth 1 gives 0b1 and depth 8 gives
        /// 0xFF.
        /// </summary>
        static byte GetMask(int depth)
        {
            return (byte)(0b1111_1111 >>> (8 - depth));
        }

        internal void UploadMesh(bool highPriority)
        {
            if (_runningMeshUploadTask is not null && !_runningMeshUploadTask.IsCompleted)
            {
                throw new Exception("Last mesh upload is still running, cannot submit new!");
            }

            // An empty mesh skips the upload and leaves the previous task in place for
            // WaitForLastUpload.
            if (Mesh.VertexCount == 0)
            {
                return;
            }

            if (MeshProvider is null)
            {
                throw new Exception($"MeshProvider is null! RenderType: {RenderType}, Mesh: {Mesh}Mesh Renderer:\n{MeshRenderer}");
            }

            // Drops submeshes left from an earlier compute that used more of them. The highest
            // index goes first, so the indexes already handed out stay valid.
            while (Mesh.SubmeshCount > _submeshCount)
                Mesh.RemoveSubmesh(Mesh.SubmeshCount - 1);

            MeshProvider.HighPriorityIntegration.Value = highPriority;
            MeshProvider.Mesh = Mesh;
            MeshProvider.LocalManualUpdate = true;
            // The task is kept so WaitForLastUpload and the next UploadMesh can see whether it
            // finished.
            _runningMeshUploadTask = MeshProvider.Update();
        }

        private void UpdateMaterials()
        {
            // updated is here in case count changes and the dictionary is temporarily the wrong size 
            int updated = 0;
            // One pooled index list is reused for every key. It is cleared per key, and
            // UpdateMaterial copies it when it needs to keep it.
            var indexes = Pool.BorrowRawValueList<int>();
            foreach (var pair in requestedMaterials)
            {
                indexes.Clear();
                foreach (var submesh in pair.Value)
                {
                    indexes.Add(submesh.Index);
                }
                var key = pair.Key;
                UpdateMaterial(key, indexes, out var changed, out var usedExisting);

                if (usedExisting)
                {
                    updated++;
                }

                if (changed)
                {
                    MaterialAssigned?.Invoke(pair.Key, indexes);
                }
            }
            Pool.Return(ref indexes);

            // we can't determine prior to this step if any materials need removing,
            // so if a count mismatch is found, check which materials need to be removed.
            if (updated != assignedMaterials.Count)
            {
                // Example: assigned {A, B} and requested {A, C}. A counts as existing (updated 1)
                // and C is added (count 3), so 1 ≠ 3 starts this scan, which removes B. The scan
                // is skipped only when every assigned key was reused and none was added. Keys are
                // removed after the loop because the dictionary cannot change while being
                // enumerated.
                var keysToRemove = Pool.BorrowList<MaterialKey>();

                foreach (var pair in assignedMaterials)
                {
                    if (!requestedMaterials.ContainsKey(pair.Key))
                    {
                        keysToRemove.Add(pair.Key);
                        var map = pair.Value;
                        RemoveMaterial(map.map);
                        MaterialRemoved?.Invoke(pair.Key);
                        var indexesToRemove = pair.Value.indexes;
                        Pool.Return(ref indexesToRemove);
                    }
                }

                foreach (var key in keysToRemove)
                {
                    assignedMaterials.Remove(key);
                }
                Pool.Return(ref keysToRemove);
            }
        }

        /// <summary>
        /// For a known key, rewrites only the slots whose index differs from last time and reports
        /// whether any did. For a new key, builds the material map, copies the indexes into its own
        /// pooled list and fills all its slots. usedExisting tells UpdateMaterials whether the key
        /// was already assigned.
        /// </summary>
        private void UpdateMaterial(in MaterialKey key, RawValueList<int> indexes, out bool changed, out bool usedExisting)
        {
            if (assignedMaterials.TryGetValue(key, out var assigned))
            {
                usedExisting = true;
                changed = false;
                // prepare to match count
                if (assigned.indexes.Count > indexes.Count)
                {
                    assigned.indexes.Count = indexes.Count;
                }
                // if we don't have enough for the count, fill it with invalid indexes
                while (assigned.indexes.Count < indexes.Count)
                {
                    // -1 is never a submesh index, so every added position compares unequal below
                    // and gets written.
                    assigned.indexes.Add(-1);
                }

                // finally, check indexes
                for (var i = 0; i < indexes.Count; i++)
                {
                    var index = indexes[i];
                    if (index != assigned.indexes[i])
                    {
                        changed = true;
                        assigned.indexes[i] = index;
                        MeshRenderer.Materials[index] = assigned.map.FilteredMaterial;
                        // if the old or new material map expects a specific property block, change it.
                        // otherwise, leave the property block alone, any materials using this key would've
                        // also gone through GetMaterialMap and be set to the correct property block
                        if (assigned.map.FilteredPropertyBlock is not null || MeshRenderer.MaterialPropertyBlocks.Count > 0)
                        {
                            // The property block list is sized to the material list first, so the
                            // index is in range.
                            MeshRenderer.MaterialPropertyBlocks.EnsureExactCount(MeshRenderer.Materials.Count);

                            MeshRenderer.MaterialPropertyBlocks[index] = assigned.map.FilteredPropertyBlock;
                        }
                    }
                }
            }
            else
            {
                changed = true;
                usedExisting = false;
                // GetMaterialMap may clone here, which marks the material setup dirty.
                var map = GetMaterialMap(key);

                var indexesCopy = Pool.BorrowRawValueList<int>();
                if (indexesCopy.Capacity < indexes.Count)
                    indexesCopy.Capacity = indexes.Count;
                indexesCopy.Count = indexes.Count;
                Array.Copy(indexes.Elements, indexesCopy.Elements, indexes.Count);

                // apply new material to indexes
                for (int i = 0; i < indexes.Count; i++)
                {
                    var index = indexes[i];
                    MeshRenderer.Materials[index] = map.FilteredMaterial;
                    if (map.FilteredPropertyBlock is not null || MeshRenderer.MaterialPropertyBlocks.Count > 0)
                    {
                        MeshRenderer.MaterialPropertyBlocks.EnsureExactCount(MeshRenderer.Materials.Count);
                        MeshRenderer.MaterialPropertyBlocks[index] = map.FilteredPropertyBlock;
                    }
                }

                // The copy belongs to this assignment and goes back to the pool when
                // UpdateMaterials removes the key.
                assignedMaterials.Add(key, new AssignedMaterial(indexesCopy, map));
            }
        }

        private void RemoveMaterial(in MaterialMap map)
        {
            // Destroys the material's slot only when it is a direct child of the chunk slot, which
            // is where CloneMaterial puts clones. Shared base materials elsewhere are left alone.
            Remove(map.material?.TryGetSlot());
        }

        private void Remove(Slot slot)
        {
            if (slot is null) return;
            if (slot.Parent == Chunk.ChunkSlot)
                slot.Destroy();
        }

        private MaterialMap GetMaterialMap(in MaterialKey key)
        {
            var map = GetBaseMaterial(key);

            // If active masks, always clone
            if (currentMaskDepth > 0 || Chunk.IsMask)
            {
                // Under a mask, or in a mask chunk, UIX materials are cloned, so stencil and clip
                // values can be set per chunk without changing the shared material. The base map's
                // property block is kept.
                if (map.FilteredMaterial is IUIX_Material uiMaterial)
                {
                    map = new MaterialMap(CloneMaterial(uiMaterial), map.propertyBlock);
                }
            }

            return map;
        }

        public UI_UnlitMaterial GetDefaultUIMaterial()
        {
            // Front culling leaves back faces visible, so it picks a back-sided material. Back
            // culling picks a front-sided one, and any other value a double-sided one. Each is
            // looked up in the world by a fixed name, and the delegate sets its sidedness.
            switch (this.Chunk.Canvas.DefaultCulling.Value)
            {
                case Culling.Front:
                    return this.Chunk.Canvas.World.GetLocalRegisteredComponent("UI_DefaultMaterial_Back", delegate (UI_UnlitMaterial m)
                    {
                        m.Sidedness.Value = Sidedness.Back;
                    });
                case Culling.Back:
                    return this.Chunk.Canvas.World.GetLocalRegisteredComponent("UI_DefaultMaterial_Front", delegate (UI_UnlitMaterial m)
                    {
                        m.Sidedness.Value = Sidedness.Front;
                    });
                default:
                    return this.Chunk.Canvas.World.GetLocalRegisteredComponent("UI_DefaultMaterial_Dual", delegate (UI_UnlitMaterial m)
                    {
                        m.Sidedness.Value = Sidedness.Double;
                    });
            }
        }

        public T AttachPropertyBlock<T>() where T : Component, IAssetProvider<MaterialPropertyBlock>, new()
        {
            // Each call adds a new "PropertyBlock" slot under the chunk slot.
            var slot = Chunk.ChunkSlot.AddSlot("PropertyBlock");
            return slot.AttachComponent<T>();
        }

        private IAssetProvider<Material> CloneMaterial(IUIX_Material uixMaterial)
        {
            materialSetupDirty = true;
            // Sets up the clone on a new child of the chunk slot, so RemoveMaterial can later
            // destroy it.
            var cloneSlot = Chunk.ChunkSlot.AddSlot("UIX_Material");
            var provider = (MaterialProvider)uixMaterial;
            var component = cloneSlot.DuplicateComponent(provider);

            for (var i = 0; i < component.SyncMemberCount; i++)
            {
                // Remove shaders and leave it default, not all shaders want the same UIX properties
                var syncMemb = component.GetSyncMember(i);
                // Members are paired by index, which relies on the duplicate having the same
                // member layout as the original.
                var origMemb = provider.GetSyncMember(i);
                if (syncMemb is AssetRef<Shader> refer)
                {
                    refer.Target = null;
                }
                else if (syncMemb.IsDrivable)
                {
                    // if connected to driven stencil fields, don't bother with copying drives
                    if (
                        origMemb == uixMaterial.StencilComparison ||
                        origMemb == uixMaterial.StencilOperation ||
                        origMemb == uixMaterial.StencilID ||
                        origMemb == uixMaterial.StencilWriteMask ||
                        origMemb == uixMaterial.StencilReadMask ||
                        origMemb == uixMaterial.ColorMask ||
                        origMemb == uixMaterial.Rect ||
                        origMemb == uixMaterial.RectClip ||
                        origMemb == uixMaterial.RenderQueue
                    )
                        continue;
                    // Other drivable members are driven from the original's matching member. The
                    // stencil, color mask, rect, clip and queue members are skipped above because
                    // UpdateMaterialMasking and UpdateMaterialRectClip write them.
                    if (syncMemb is ISyncRef syncRef)
                        syncRef.DriveFromRef(origMemb as ISyncRef);
                    else if (syncMemb is IField field)
                        field.DriveFrom(origMemb as IField);
                }
            }

            return component;
        }

        private MaterialMap GetBaseMaterial(in MaterialKey key)
        {
            var baseMaterial = key.baseMaterial;
            // A removed base material is treated as absent.
            if (baseMaterial is not null && baseMaterial.IsRemoved)
            {
                baseMaterial = null;
            }
            if (key.mapper is not null)
            {
                // The last argument tells the mapper whether the default material was used in
                // place of a missing base.
                return key.mapper(this, baseMaterial ?? GetDefaultUIMaterial(), key.key, baseMaterial is null);
            }
            else if (baseMaterial is not null)
            {
                return new MaterialMap(baseMaterial);
            }
            else
            {
                return new MaterialMap(GetDefaultUIMaterial());
            }
        }

        /// <summary>
        /// These companion callbacks keep this renderer's slot count matching the source, apply the
        /// source's assignments through this data's own UpdateMaterial, and drop keys the source
        /// removed. On a mask chunk, the companion therefore clones its own materials and keeps its
        /// own stencil state.
        /// </summary>
        private void OnMaterialCountSet(int count)
        {
            MeshRenderer.Materials.EnsureExactCount(count);
        }

        private void OnMaterialAssigned(MaterialKey key, RawValueList<int> indexes)
        {
            UpdateMaterial(key, indexes, out _, out _);
        }

        private void OnMaterialRemoved(MaterialKey key)
        {
            var assigned = assignedMaterials[key];
            RemoveMaterial(assigned.map);
            assignedMaterials.Remove(key);
        }

        /// <summary>
        /// The highest submesh index handed out since BeginNewSegment, or -1 if none.
        /// </summary>
        public int CurrentMaxSubmeshIndex { get; private set; }
        public int MinimumSubmeshIndex { get; private set; }

        public void BeginNewSegment(int minSubmeshIndex)
        {
            MinimumSubmeshIndex = minSubmeshIndex;
            CurrentMaxSubmeshIndex = -1;
        }

        public void FinishSegment(ref int minSubmeshIndex)
        {
            // Example: one segment uses key A at submesh 0 and key B at 1, so the minimum becomes
            // 1. In the next segment B's submesh 1 is reused, but A gets a new submesh 2 because 0
            // is below the minimum. A segment that used nothing leaves the minimum unchanged.
            minSubmeshIndex = MathX.Max(minSubmeshIndex, CurrentMaxSubmeshIndex);
        }

        public TriangleSubmesh GetSubmesh(IAssetProvider<Material> material)
        {
            // Keys that compare equal share submeshes in the current compute.
            var key = new MaterialKey(material, null, null);
            return GetSubmesh(key);
        }

        public TriangleSubmesh GetSubmesh(IAssetProvider<Material> material, UI_MaterialMapper mapper)
        {
            var key = new MaterialKey(material, null, mapper);
            return GetSubmesh(key);
        }

        public TriangleSubmesh GetSubmesh(IAssetProvider<Material> material, object key, UI_MaterialMapper mapper)
        {
            var mkey = new MaterialKey(material, key, mapper);
            return GetSubmesh(mkey);
        }

        /// <summary>
        /// A key's submeshes are listed in creation order, so this returns the first one at or
        /// above the minimum index. If none qualifies, it takes the next submesh slot and adds a
        /// submesh to the mesh only when no earlier compute left one there.
        /// </summary>
        public TriangleSubmesh GetSubmesh(in MaterialKey key)
        {
            if (!requestedMaterials.TryGetValue(key, out var list))
            {
                list = Pool.BorrowList<TriangleSubmesh>();
                requestedMaterials.Add(key, list);
            }
            for (int i = 0; i < list.Count; i++)
            {
                var submesh = list[i];
                if (submesh.Index >= MinimumSubmeshIndex)
                {
                    CurrentMaxSubmeshIndex = MathX.Max(submesh.Index, CurrentMaxSubmeshIndex);
                    return submesh;
                }
            }

            _submeshCount++;
            TriangleSubmesh newSubmesh;
            if (_submeshCount > Mesh.SubmeshCount)
            {
                newSubmesh = Mesh.AddSubmesh<TriangleSubmesh>();
            }
            else
            {
                // Reuses the submesh an earlier compute left at this index.
                newSubmesh = Mesh.TryGetSubmesh<TriangleSubmesh>(_submeshCount - 1);
            }
            list.Add(newSubmesh);
            CurrentMaxSubmeshIndex = MathX.Max(newSubmesh.Index, CurrentMaxSubmeshIndex);
            return newSubmesh;
        }
    }

    /// <summary>
    /// Returns the pinned data while one is set. Otherwise it opens the next content segment, grows
    /// the list only when every stored segment is in use, and prepares the segment with the number
    /// of nested chunks seen so far. For example, geometry, then a nested chunk, then more geometry
    /// yields two segments with preceding counts 0 and 1.
    /// </summary>
    public RenderData CurrentRenderData
    {
        get
        {
            if (_currentRenderData != null) return _currentRenderData;

            _usedContentRenderDataCount++;
            if (_contentRenderData.Count < _usedContentRenderDataCount)
                _contentRenderData.Add(new RenderData(this, IsDebug ? RenderType.Debug : RenderType.Content));
            _currentRenderData = _contentRenderData[_usedContentRenderDataCount - 1];
            _currentRenderData.PrepareCompute(_currentChildrenChunkCount);
            return _currentRenderData;
        }
    }

    public int UsedContentRenderDataCount
    {
        get
        {
            return _usedContentRenderDataCount;
        }
    }

    /// <summary>
    /// Unpins the current data, so geometry drawn after the nested chunk goes to a separate
    /// RenderData.
    /// </summary>
    public void EncounteredNestedChunk()
    {
        _currentRenderData = null;
        _currentChildrenChunkCount++;
    }
}
