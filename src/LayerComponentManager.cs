/*
 * Collects layer components as they are assigned. On each update it writes their layer types, in
 * order, into one shared-memory block and then empties the list. Unlike the change-handling
 * managers, it sends no per-component state or index.
 */
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine;

public class LayerComponentManager : RenderableComponentManager<LayerComponent, LayerUpdate>
{
	private List<LayerComponent> addedLayers = new List<LayerComponent>();

	protected override bool HasAnyUpdates => addedLayers.Count > 0;

	public LayerComponentManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void RenderableAssigned(LayerComponent renderable)
	{
		addedLayers.Add(renderable);
	}

	protected override void FillUpdates(LayerUpdate update)
	{
		SharedMemoryBlockLease<LayerType> lease = RenderSystem.AllocateBlock<LayerType>(addedLayers.Count, headerContent: true, this);
		System.Span<LayerType> span = lease.AccessData();
		for (int i = 0; i < addedLayers.Count; i++)
		{
			// Entry i holds the layer type of the i-th assigned component.
			span[i] = addedLayers[i].LayerType;
		}
		update.layerAssignments = lease?.Descriptor ?? default(SharedMemoryBufferDescriptor<LayerType>);
		addedLayers.Clear();
	}
}
