using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The canvas-side half of GraphicsChunk: which chunks need a new mesh, the local slot and
/// components that show a chunk, and the render order of its meshes among its child chunks.
/// </summary>
public partial class GraphicsChunk
{
	private bool _computeDirty = true;

	internal bool IsComputeDirty => _computeDirty;

	internal void MarkComputeDirty()
	{
		_computeDirty = true;
	}

	internal void ClearComputeDirty()
	{
		_computeDirty = false;
	}

	/// <summary>
	/// Makes the local slot of an enabled chunk under its parent's slot, places it at the committed
	/// offset and gives every render data in use its mesh components. Render data no longer in use
	/// lose theirs.
	/// </summary>
	internal void SetupSlot()
	{
		if (!IsEnabled)
		{
			Disable();
			return;
		}
		Slot parentSlot = ParentSlot;
		if (ChunkSlot == null || ChunkSlot.IsDestroyed)
		{
			ChunkSlot = parentSlot.AddLocalSlot(IsDebug ? "DebugChunk" : "Chunk");
		}
		else if (ChunkSlot.Parent != parentSlot)
		{
			ChunkSlot.SetParent(parentSlot, keepGlobalTransform: false);
		}
		ChunkSlot.ActiveSelf = true;
		ChunkSlot.LocalPosition = new float3(ComittedOffset.x, ComittedOffset.y, 0f);
		if (IsMask)
		{
			EnsureComponents(MaskRenderData);
			EnsureComponents(MaskClearRenderData);
		}
		for (int i = 0; i < _contentRenderData.Count; i++)
		{
			if (i < _usedContentRenderDataCount)
			{
				EnsureComponents(_contentRenderData[i]);
			}
			else if (_contentRenderData[i].MeshRenderer != null)
			{
				_contentRenderData[i].DestroyComponents();
			}
		}
	}

	private static void EnsureComponents(RenderData renderData)
	{
		if (renderData.MeshRenderer == null || renderData.MeshRenderer.IsRemoved)
		{
			renderData.SetupComponents();
		}
	}

	/// <summary>
	/// Gives the meshes of this chunk and its child chunks their render order. A mask writes its
	/// stencil first and clears it after everything inside; content drawn after a child chunk
	/// follows that child. The mask rect is in this chunk's coordinates.
	/// </summary>
	internal void Submit(ref int renderOffset, int maskDepth, Rect maskRect)
	{
		if (!IsEnabled || ChunkSlot == null)
		{
			return;
		}
		if (IsMask)
		{
			maskDepth++;
			MaskRenderData.SubmitChanges(renderOffset++, maskDepth, in maskRect);
			maskRect = maskDepth > 1 ? Intersect(maskRect, Root.LocalComputeRect) : Root.LocalComputeRect;
		}
		int childIndex = 0;
		for (int i = 0; i < _usedContentRenderDataCount; i++)
		{
			RenderData renderData = _contentRenderData[i];
			for (; childIndex < renderData.PrecedingChildrenChunkCount && childIndex < ChildrenChunks.Count; childIndex++)
			{
				SubmitChild(ChildrenChunks[childIndex], ref renderOffset, maskDepth, maskRect);
			}
			Root.Controller?.OnMainSubmitChanges(i, ref renderOffset, ref maskDepth, ref maskRect);
			renderData.SubmitChanges(renderOffset++, maskDepth, in maskRect);
		}
		for (; childIndex < ChildrenChunks.Count; childIndex++)
		{
			SubmitChild(ChildrenChunks[childIndex], ref renderOffset, maskDepth, maskRect);
		}
		if (IsMask)
		{
			MaskClearRenderData.SubmitChanges(renderOffset++, maskDepth, in maskRect);
		}
	}

	private static void SubmitChild(GraphicsChunk child, ref int renderOffset, int maskDepth, Rect maskRect)
	{
		float2 offset = -child.ComittedOffset;
		child.Submit(ref renderOffset, maskDepth, maskRect.Translate(in offset));
	}

	private static Rect Intersect(in Rect a, in Rect b)
	{
		float2 min = MathX.Max(a.ExtentMin, b.ExtentMin);
		float2 max = MathX.Max(min, MathX.Min(a.ExtentMax, b.ExtentMax));
		return new Rect(min, max - min);
	}
}
