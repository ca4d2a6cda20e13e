/*
 * Keeps a dense list of renderable components, indexed by each one's RenderableIndex, and turns
 * queued additions and removals into shared-memory update blocks. RenderableAddedOrRemoved queues
 * components and raises the size estimates. GenerateUpdate allocates blocks of those sizes,
 * applies removals before additions, resets the estimates and then lets the subclass fill its own
 * data through FillUpdates. RenderableAssigned and RenderableCleared let subclasses track
 * components as they enter and leave the list.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

/// <summary>
/// Manages a list of renderables, their indexes and shared memory changes and their removal
/// </summary>
public abstract class RenderableComponentManager<TRenderable, TUpdate> where TRenderable : RenderableComponent where TUpdate : RenderablesUpdate, new()
{
	public Engine Engine => World.Engine;
	public World World => Manager.World;
	public RenderSystem RenderSystem => Engine.RenderSystem;
	public RenderManager Manager { get; private set; }

	public int EstimatedAdditionCount { get; private set; }
	public int EstimatedRemovalCount { get; private set; }

	private List<TRenderable> renderables = new List<TRenderable>();
	private List<TRenderable> _renderablesToAddOrRemove = new List<TRenderable>();
	protected abstract bool HasAnyUpdates { get; }

	public RenderableComponentManager(RenderManager manager)
	{
		Manager = manager;
	}

	public TUpdate? GenerateUpdate()
	{
		// Returns null when nothing is queued and the subclass reports no updates.
		if (EstimatedAdditionCount <= 0 && EstimatedRemovalCount <= 0 && !HasAnyUpdates)
			return null;

		try
		{
			var update = new TUpdate();

			var removals = RenderSystem.AllocateBlock<int>(EstimatedRemovalCount, true, this);
			var additions = RenderSystem.AllocateBlock<int>(EstimatedAdditionCount, true, this);

			// The estimates are reset only after the lists are filled, so if filling throws, the
			// catch logs them as they were.
			FillAdditionsAndRemovals(removals.AccessData(), additions.AccessData());
			EstimatedAdditionCount = 0;
			EstimatedRemovalCount = 0;

			update.removals = removals?.Descriptor ?? default;
			update.additions = additions?.Descriptor ?? default;

			FillUpdates(update);
			return update;
		}
		catch (Exception)
		{
			UniLog.Error($"[{RenderSystem.FrameIndex}] Exception generating render update on {GetType().FullName}. " +
				$"EstimatedRemovalCount: {EstimatedRemovalCount}, EstimatedAdditionCount: {EstimatedAdditionCount}");
			throw;
		}
	}

	/// <summary>
	/// Indices shift when components are removed, so an index is valid only until the next removal
	/// pass.
	/// </summary>
	protected TRenderable this[int renderableIndex] => renderables[renderableIndex];

	private void FillAdditionsAndRemovals(Span<int> removals, Span<int> additions)
	{
		// Process removals first to minimize array index conflicts when assigning updates
		int removalIndex = 0;
		// Removal indices must be applied in order. With [A, B, C], removing A records 0 and moves
		// C to 0, so removing C next also records 0.
		for (int i = 0; i < _renderablesToAddOrRemove.Count; i++)
		{
			var renderable = _renderablesToAddOrRemove[i];
			if (!renderable.IsRenderable && renderable.IsRenderableAllocated)
			{
				// Throws rather than overrun when more removals qualify than were estimated.
				if (removalIndex == removals.Length)
					throw new ArgumentOutOfRangeException($"Removals buffer is not big enough! " +
						$"Size: {removals.Length}. Index: {removalIndex}, ToAdd/Remove: {_renderablesToAddOrRemove.Count}");

				removals[removalIndex++] = renderable.RenderableIndex;
				RemoveRenderable(renderable);
			}
		}

		if (removalIndex < removals.Length)
		{
			removals[removalIndex] = -1;
		}

		int additionsIndex = 0;
		for (int i = 0; i < _renderablesToAddOrRemove.Count; i++)
		{
			var renderable = _renderablesToAddOrRemove[i];
			if (renderable.IsRenderable && !renderable.IsRenderableAllocated)
			{
				if (additionsIndex == additions.Length)
					throw new ArgumentOutOfRangeException($"Additions buffer is not big enough! " +
						$"Size: {additions.Length}. Index: {additionsIndex}, ToAdd/Remove: {_renderablesToAddOrRemove.Count}");

				AssignRenderable(renderable);
				// Additions are appended after all removals, so the nth one gets index (list count
				// after removals) + n; the value sent is the slot's transform index.
				additions[additionsIndex++] = renderable.Slot.RenderTransformIndex;
			}
		}
		if (additionsIndex < additions.Length)
		{
			additions[additionsIndex] = -1;
		}

		_renderablesToAddOrRemove.Clear();
	}

	private void AssignRenderable(TRenderable renderable)
	{
		// A component can't be added before its slot has a render transform.
		if (renderable.Slot.RenderTransformIndex < 0) throw new InvalidOperationException("Renderable slot does not have a valid transform index. Renderable:\n" + renderable?.ToString());
		renderable.RenderableIndex = renderables.Count;
		renderables.Add(renderable);
		// InitRenderableState runs before the subclass hook, with RenderableIndex already set.
		renderable.InitRenderableState();
		RenderableAssigned(renderable);
	}

	private void RemoveRenderable(TRenderable renderable)
	{
		int index = renderable.RenderableIndex;
		int lastIndex = renderables.Count - 1;
		var lastRenderable = renderables[lastIndex];
		// The last component fills the gap and takes its index, which keeps the list dense; when
		// the removed component is itself last, it overwrites itself before RemoveAt.
		renderables[index] = lastRenderable;
		lastRenderable.RenderableIndex = index;
		renderables.RemoveAt(lastIndex);
		// The hook runs while the removed component still holds its old index.
		RenderableCleared(renderable);
		renderable.RenderableIndex = -1;
	}

	public void RenderableAddedOrRemoved(TRenderable renderable)
	{
		_renderablesToAddOrRemove.Add(renderable);
		// The estimate uses the allocation state at queue time; the actual operation is decided
		// from the component's state when the queue is processed.
		if (!renderable.IsRenderableAllocated)
		{
			EstimatedAdditionCount++;
		}
		else
		{
			EstimatedRemovalCount++;
		}
	}

	protected abstract void RenderableAssigned(TRenderable renderable);
	protected abstract void FillUpdates(TUpdate update);

	protected virtual void RenderableCleared(TRenderable renderable) { }
}
