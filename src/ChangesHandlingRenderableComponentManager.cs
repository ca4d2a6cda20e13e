/*
 * Base class for renderable managers that send only changed components. A renderable is queued
 * when it is assigned or when RegisterChangedState is called, and FillUpdates turns the queue into
 * a shared-memory block of TState structs. For each queued renderable that is still renderable, it
 * calls AssignIndex and then FillState. A TUpdateData value from InitUpdateData is threaded
 * through every FillState call into FinalizeUpdate, where subclasses build extra buffers. The
 * queue is cleared at the end.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class ChangesHandlingRenderableComponentManager<TRenderable, TUpdate, TState, TUpdateData> : RenderableComponentManager<TRenderable, TUpdate>
	where TRenderable : ChangeHandlingRenderableComponent
	where TUpdate : RenderablesStateUpdate<TState>, new()
	where TState : unmanaged
	where TUpdateData : unmanaged
{
	/// <summary>
	/// A renderable registered twice before one update is queued twice; nothing here removes
	/// duplicates.
	/// </summary>
	private List<TRenderable> _changedStates = new List<TRenderable>();

	protected override bool HasAnyUpdates => _changedStates.Count > 0;

	protected IReadOnlyList<TRenderable> ChangedStates => _changedStates;

	protected ChangesHandlingRenderableComponentManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void FillUpdates(TUpdate update)
	{
		SharedMemoryBlockLease<TState> sharedMemoryBlockLease = base.RenderSystem.AllocateBlock<TState>(_changedStates.Count, headerContent: true, this);
		Span<TState> span = sharedMemoryBlockLease.AccessData();
		int stateCount = 0;
		TUpdateData updateData = InitUpdateData(update);
		for (int i = 0; i < _changedStates.Count; i++)
		{
			TRenderable renderable = _changedStates[i];
			if (renderable.IsRenderable)
			{
				// States are packed densely. stateCount only advances for renderables that still have a
				// valid index.
				ref TState reference = ref span[stateCount++];
				AssignIndex(ref reference, renderable.RenderableIndex);
				FillState(ref reference, renderable, ref updateData);
			}
		}
		// If some queued renderables were skipped, the block has unused slots, and the first of
		// them gets index -1 as an end marker. For example, 5 queued with 3 renderable leaves
		// slots 3 and 4 unused, and slot 3 gets -1.
		if (stateCount < span.Length)
		{
			AssignIndex(ref span[stateCount], -1);
		}
		update.states = sharedMemoryBlockLease?.Descriptor ?? default(SharedMemoryBufferDescriptor<TState>);
		FinalizeUpdate(update, span, ref updateData);
		_changedStates.Clear();
	}

	public void RegisterChangedState(TRenderable renderable)
	{
		_changedStates.Add(renderable);
	}

	protected override void RenderableAssigned(TRenderable renderable)
	{
		RegisterChangedState(renderable);
	}

	protected abstract TUpdateData InitUpdateData(TUpdate update);

	protected abstract void FinalizeUpdate(TUpdate update, Span<TState> statesData, ref TUpdateData updateData);

	protected abstract void AssignIndex(ref TState state, int index);

	protected abstract void FillState(ref TState state, TRenderable renderable, ref TUpdateData updateData);
}
